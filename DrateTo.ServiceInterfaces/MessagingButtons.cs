namespace DrateTo.ServiceInterfaces
{
    //
    // Zusammenfassung:
    //     Defines the buttons that is displayed to the user in a application popup message
    //     dialog.
    public enum MessagingButtons
    {
        //
        // Zusammenfassung:
        //     The message dialog will display one button labeled 'OK' to dismiss the dialog.
        OK,
        //
        // Zusammenfassung:
        //     The message dialog will display two buttons labeled 'OK' and 'Cancel'.
        OKCancel,
        //
        // Zusammenfassung:
        //     The message dialog will display two buttons labeled 'Yes' and 'No'.
        YesNo
    }
}

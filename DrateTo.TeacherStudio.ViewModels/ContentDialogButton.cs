namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// The button of a content dialog that is the default one, i.e. runs on Enter.
    /// </summary>
    public enum ContentDialogButton
    {
        Primary
    }
}

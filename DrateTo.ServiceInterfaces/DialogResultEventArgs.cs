using System;

namespace DrateTo.ServiceInterfaces
{
    /// <summary>
    /// Tells which button closed a content dialog.
    /// </summary>
    public class DialogResultEventArgs : EventArgs
    {
        public DialogResultEventArgs(DialogResult dialogResult)
        {
            DialogResult = dialogResult;
        }

        public DialogResult DialogResult { get; }
    }
}

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Carries the redirect address that continues a OneNote sign-in in the browser.
    /// </summary>
    public class ContinueOneNoteLoginMessage : MessageBase
    {
        public ContinueOneNoteLoginMessage(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; private set; }
    }
}

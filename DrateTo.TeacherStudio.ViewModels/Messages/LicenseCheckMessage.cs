/*
 * Message carrying whether a licence check succeeded; the flag stays settable after construction.
 */
namespace DrateTo.TeacherStudio.ViewModels.Messages
{
    public class LicenseCheckMessage : MessageBase
    {
        public LicenseCheckMessage(bool isSuccessfull)
        {
            IsSuccessfull = isSuccessfull;
        }

        public bool IsSuccessfull { get; set; }
    }
}

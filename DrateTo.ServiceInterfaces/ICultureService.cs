/*
 * Reads and sets the program's language by two-letter ISO code.
 */
namespace DrateTo.ServiceInterfaces
{
    public interface ICultureService
    {
        bool IsGerman();
        void SetLanguage(string twoLetterLanguageIsoString);
        string TwoLetterISOLanguageName();
    }
}

/*
 * Exposes two shared resource objects, one through a static property and one through an instance
 * property, and changes the language of both in one call.
 */
namespace DrateTo.TeacherStudio.Localization
{
    public class LocalizedStrings
    {
        static Resources _localizedResources = Resources.Instance;
        static ResourcesInstance _localizedResourcesInstance = new ResourcesInstance();

        public static ResourcesInstance LocalizedResourcesInstance { get { return _localizedResourcesInstance; } }
        /// <summary>
        /// Every LocalizedStrings object returns the same static field here, so all instances share
        /// one resources object.
        /// </summary>
        public Resources LocalizedResources { get { return _localizedResources; } }

        /// <summary>
        /// Assigns the same language to both objects so they never disagree.
        /// </summary>
        public static void SetLanguage(string language)
        {
            _localizedResources.Language = language;
            _localizedResourcesInstance.Language = language;
        }

        public LocalizedStrings()
        { }
    }
}

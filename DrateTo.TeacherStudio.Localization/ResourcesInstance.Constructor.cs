/*
 * Declares an empty public parameterless constructor for the partial ResourcesInstance class.
 */
namespace DrateTo.TeacherStudio.Localization
{
    public partial class ResourcesInstance
    {
        public ResourcesInstance()
        {

        }
    }
}

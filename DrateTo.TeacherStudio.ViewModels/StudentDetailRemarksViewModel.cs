namespace DrateTo.TeacherStudio.ViewModels
{
}

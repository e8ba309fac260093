/*
 * Kinds of checklist, with Unknown as the zero default value.
 */
namespace DrateTo.TeacherStudio.ViewModels;

public enum ChecklistType
{
    Unknown = 0,
    Attendance = 1,
    Checklist = 2,
    Todo = 3
}

/*
 * Declares message types based on MessageBase: three carry no data, and the fourth carries a
 * Course passed to its constructor.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class ContactInfoDeletedMessage : MessageBase { }
    public class ReloadCourseMasterDetailMessage : MessageBase { }
    public class ReloadStudentMasterDetailMessage : MessageBase { }
    public class StudentDetailSelectedCourseChangedMessage : MessageBase {
        public StudentDetailSelectedCourseChangedMessage(Course course)
        {
            Course = course;
        }
        public Course Course
        {
            get;
            // The private setter fixes the course once the message is constructed.
            private set;
        }
     }
}

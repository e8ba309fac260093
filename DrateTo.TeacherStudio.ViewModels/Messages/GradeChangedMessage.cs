/*
 * Bundles a grade's course, grading criterion, appointment and change for receivers; the
 * constructor sets all four, and the private setters keep them fixed afterwards.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Sent when a grade of a lesson was added or changed.
    /// </summary>
    public class GradeChangedMessage : MessageBase
    {
        /// <summary>
        /// Arguments are stored as given, without null checks, so receivers should allow for null
        /// values.
        /// </summary>
        public GradeChangedMessage(Course course, GradingCriteria gradingCriteria, Appointment appointment, GradeChange change)
        {
            Course = course;
            GradingCriteria = gradingCriteria;
            Appointment = appointment;
            Change = change;
        }

        public Course Course { get; private set; }

        public GradingCriteria GradingCriteria { get; private set; }

        public Appointment Appointment { get; private set; }

        public GradeChange Change { get; private set; }
    }
}

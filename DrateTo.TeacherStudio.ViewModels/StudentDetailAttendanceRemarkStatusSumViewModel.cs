using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// A data model for a sum of remarks with the same status.
    /// </summary>
    public class StudentDetailAttendanceRemarkStatusSumViewModel : ObservableObject
    {
        /// <summary>
        /// Remarks to summarize
        /// </summary>
        private StudentRemarkStatusAggregate _remarkStatus;

        /// <summary>
        /// Init constructor with dependency injection
        /// </summary>
        public StudentDetailAttendanceRemarkStatusSumViewModel()
        {
        }

        /// <summary>
        /// Initializes the view model with the remark status to summarize
        /// </summary>
        public void Init(StudentRemarkStatusAggregate remarkStatus)
        {
            // Must be called before binding, because every property reads the aggregate directly
            // and would fail while it is null.
            _remarkStatus = remarkStatus;
        }

        /// <summary>
        /// Whether this status has an icon to display
        /// </summary>
        public bool HasIcon => _remarkStatus.HasIcon;

        /// <summary>
        /// Title of the underlying remark status
        /// </summary>
        public string Title => _remarkStatus.Title;

        /// <summary>
        /// Sum of remarks
        /// </summary>
        public int Sum => _remarkStatus.Sum;

        /// <summary>
        /// Icon of the underlying remark status
        /// </summary>
        public string? Icon => _remarkStatus.Icon;
    }
}

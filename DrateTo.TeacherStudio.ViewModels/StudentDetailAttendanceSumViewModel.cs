using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// A data model for a sum of student attendances.
    /// Used to show attendance statuuses in student detail view.
    /// </summary>
    public class StudentDetailAttendanceSumViewModel : ObservableObject
    {
        /// <summary>
        /// Factory for model view model object creation in dependency to the current dependency injection request scope
        /// </summary>
        private readonly IRequestScopeFactory _requestScopeFactory;

        /// <summary>
        /// Attendance status aggregate
        /// </summary>
        private StudentAttendanceSumAggregate _studentAttendanceSum;

        /// <summary>
        /// Remark status sums
        /// </summary>
        private ObservableCollection<StudentDetailAttendanceRemarkStatusSumViewModel> _remarkStatuusSums = new ObservableCollection<StudentDetailAttendanceRemarkStatusSumViewModel>();

        /// <summary>
        /// Init constructor with dependency injection
        /// </summary>
        /// <param name="requestScopeFactory">Factory for model view model object creation in dependency to the current dependency injection request scope</param>
        public StudentDetailAttendanceSumViewModel(
            IRequestScopeFactory requestScopeFactory)
        {
            _requestScopeFactory = requestScopeFactory;
        }

        /// <summary>
        /// Initializes the view model with the attendance sums
        /// </summary>
        /// <param name="studentAttendanceSum">Attendance status aggregate</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Init(StudentAttendanceSumAggregate studentAttendanceSum)
        {
            // The remark sums are rebuilt on every Init and assigned through the field, so a view
            // that is already bound does not get a change notification.
            _studentAttendanceSum = studentAttendanceSum ?? throw new ArgumentNullException(nameof(studentAttendanceSum));
            // Each remark status gets its own child view model from the factory, which keeps the
            // order of RemarksStatuus.
            _remarkStatuusSums = new ObservableCollection<StudentDetailAttendanceRemarkStatusSumViewModel>(
                _studentAttendanceSum.RemarksStatuus.Select(
                    remarkStatus => _requestScopeFactory.CreateStudentDetailAttendanceRemarkStatusSum(remarkStatus)
                )
            );
        }

        /// <summary>
        /// Count of missing lessons with excuse
        /// </summary>
        public int MissingWithExcuseCount => _studentAttendanceSum.MissingWithExcuseCount;

        /// <summary>
        /// Sum of missing WITHOUT excuse 
        /// </summary>
        public int MissingNoExcuseCount => _studentAttendanceSum.MissingNoExcuseCount;

        /// <summary>
        /// Sum of late lessons WITHOUT excuse
        /// </summary>
        public int LateCount => _studentAttendanceSum.LateCount;

        /// <summary>
        /// Sum of late lessons WITH excuse
        /// </summary>
        public int LateExcusedCount => _studentAttendanceSum.LateExcusedCount;

        /// <summary>
        /// Sum of no homeworks 
        /// </summary>
        public int NoHomeworkCount => _studentAttendanceSum.NoHomeworkCount;

        /// <summary>
        /// Sum of missing materials
        /// </summary>
        public int NoMaterialCount => _studentAttendanceSum.NoMaterialCount;

        /// <summary>
        /// Sums of remarks with the same status
        /// </summary>
        public ObservableCollection<StudentDetailAttendanceRemarkStatusSumViewModel> RemarkStatuusSums { 
            get => _remarkStatuusSums; 
            set { SetProperty(ref _remarkStatuusSums, value); }
        }
    }
}

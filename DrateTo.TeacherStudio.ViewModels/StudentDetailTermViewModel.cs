/*
 * Shows one term of a student's course. Init stores the student-course aggregate and the course,
 * resolves the course aggregate used for the term title, and computes the attendance totals. The
 * grades, attendance-sum and lessons child view models are created on first access through the
 * request scope factory and then cached. Two commands, each behind a dialog, edit the term remarks
 * and remove the student from the course. A removal broadcasts ReloadStudentMasterDetailMessage.
 * The chart toggle is kept in the settings service, not in this object.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentDetailTermViewModel : ObservableRecipient
    {
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly IAttendancesDataService _attendancesDataService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IContentDialogService _contentDialogService;
        private readonly IDataService _dataService;
        private readonly ICourseDataService _courseDataService;
        private readonly ICommandService _commandService;
        private StudentCourseAggregate _studentCourse;
        private Course _course;
        private StudentDetailGradesViewModel _grades;
        private StudentDetailAttendanceSumViewModel _attendanceSum;
        private StudentDetailLessonsViewModel _lessons;
        private StudentAttendanceSumAggregate _studentAttendanceSumAggregate;
        private CourseAggregate _courseAggregate;
        private bool _showChart;
        private ObservableCollection<MenuItemViewModel> _menuItems;
        private RelayCommand _editRemarksCommand;
        private RelayCommand _removeStudentFromCourseCommand;

        public StudentDetailTermViewModel(IRequestScopeFactory requestScopeFactory, IAttendancesDataService attendancesDataService, ITeacherStudioSettingsService settingsService, IContentDialogService contentDialogService, IDataService dataService, ICourseDataService courseDataService, ICommandService commandService)
        {
            _requestScopeFactory = requestScopeFactory;
            _attendancesDataService = attendancesDataService;
            _settingsService = settingsService;
            _contentDialogService = contentDialogService;
            _dataService = dataService;
            _courseDataService = courseDataService;
            _commandService = commandService;
        }

        /// <summary>
        /// Throws on a null argument. Init must precede reading Title, AttendanceSum or the
        /// commands, because they depend on the values set here.
        /// </summary>
        public void Init(StudentCourseAggregate studentCourse, Course course)
        {
            _studentCourse = studentCourse ?? throw new ArgumentNullException(nameof(studentCourse));
            _course = course ?? throw new ArgumentNullException(nameof(course));
            // Looks up the course aggregate by the course id. Title later reads its TermTitle.
            _courseAggregate = _studentCourse.GetCourse(_course.id);
            _studentAttendanceSumAggregate = _attendancesDataService.GetStudentAttendanceSumAggregate(_course, _studentCourse);
        }

        public ObservableCollection<MenuItemViewModel> MenuItems => _menuItems ?? (_menuItems = new ObservableCollection<MenuItemViewModel>()
        {
            new MenuItemViewModel(Resources.RemoveStudentFromCourse, RemoveStudentFromCourseCommand)
        });

        /// <summary>
        /// Each child is created once and cached, so a later Init does not refresh children that
        /// were already read.
        /// </summary>
        public StudentDetailGradesViewModel Grades => _grades ?? (_grades = _requestScopeFactory.CreateStudentDetailGrades(_studentCourse, _course?.id));

        public StudentDetailAttendanceSumViewModel AttendanceSum => _attendanceSum ?? (_attendanceSum = _requestScopeFactory.CreateStudentDetailAttendanceSum(_studentAttendanceSumAggregate));

        public StudentDetailLessonsViewModel Lessons => _lessons ?? (_lessons = _requestScopeFactory.CreateStudentDetailLessons(_studentCourse, _course));

        public bool ShowChart
        {
            // Reads the stored setting on every get, so the value is shared with anything else
            // that uses the settings service.
            get { return _settingsService.ShowChart; }
            set
            {
                // The old stored value is copied first so SetProperty compares against it. For
                // example, with false stored and true incoming, the setting becomes true and a
                // notification is raised; setting true again writes nothing and raises nothing.
                _showChart = _settingsService.ShowChart;
                if (_settingsService.ShowChart != value)
                {
                    _settingsService.ShowChart = value;
                }
                // _showChart mirrors the stored setting, so bindings are notified whenever the value differs.
                SetProperty(ref _showChart, value);
            }
        }

        public string Title => _courseAggregate.TermTitle;

        /// <summary>
        /// Queried from the data service on every read, so a notification for Remarks makes
        /// bindings fetch the current text.
        /// </summary>
        public string Remarks => _dataService.GetTermRemarks(_course, _studentCourse.Student);

        /// <summary>
        /// Gets the EditRemarksCommand command. 
        /// </summary>
        public RelayCommand EditRemarksCommand => _editRemarksCommand ?? (_editRemarksCommand = new RelayCommand(() => EditRemarksCommandExecute()));

        /// <summary>
        /// As an async void handler, any exception from the dialog or the command service is not
        /// returned to the RelayCommand.
        /// </summary>
        private async void EditRemarksCommandExecute()
        {
            // Null remarks are passed as an empty string to prefill the dialog.
            var (dialogResult, resultText) = await _contentDialogService.ShowInputTextDialog(Resources.EditRemark, Resources.RemarkWatermark, Resources.Save, Resources.Cancel, true, Remarks ?? string.Empty);
            if (dialogResult == DialogResult.Primary)
            {
                // The service returns the updated student, which replaces the one on the aggregate
                // so later reads, including Remarks, use it.
                _studentCourse.Student = await _commandService.ChangeCourseRemarks(_course.id, _studentCourse.Student.id, resultText);
                this.OnPropertyChanged(nameof(Remarks));
            }
        }

        /// <summary>
        /// Gets the RemoveStudentFromCourseCommand command. 
        /// </summary>
        public RelayCommand RemoveStudentFromCourseCommand => _removeStudentFromCourseCommand ?? (_removeStudentFromCourseCommand = new RelayCommand(() => RemoveStudentFromCourseCommandExecute()));

        private async void RemoveStudentFromCourseCommandExecute()
        {
            // Builds a label such as "Math - Term 1" from the course title and its term title,
            // which the confirmation message shows together with the student's full name.
            string title = _course.title + " - " + _courseDataService.GetTermTitle(_course);
            var result = await _contentDialogService.ShowConfirmationDialog(
                Resources.RemoveStudentFromCourseHeader,
                string.Format(Resources.RemoveStundentFromCourse, _studentCourse.Student.FullName(), title),
                Resources.Remove,
                Resources.Cancel);
            if (result == DialogResult.Primary)
            {
                // The reload message goes out only after LeaveCourse has completed and only when
                // the user confirmed.
                await _commandService.LeaveCourse(_course.id, _studentCourse.Student.id);
                Messenger.Send(new ReloadStudentMasterDetailMessage());
            }
        }
    }
}

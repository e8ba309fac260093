using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// A data view model for a grade or bunch of grades.
    /// Data-bound to StudentDetailGradeTemplate
    /// </summary>
    public class StudentDetailGradeViewModel : ObservableObject
    {
        /// <summary>
        /// Factory for model view model object creation in dependency to the current dependency injection request scope
        /// </summary>
        private readonly IRequestScopeFactory _requestScopeFactory;

        /// <summary>
        /// Service for platform dependend access to UI side-effects
        /// </summary>
        private readonly IPlatformService _platformService;

        /// <summary>
        /// Service for showing complex UI windows as content dialogs
        /// </summary>
        private readonly IContentDialogService _contentDialogService;

        /// <summary>
        /// Service for showing complex UI windows as flyouts
        /// </summary>
        private readonly IFlyoutService _flyoutService;

        /// <summary>
        /// Calculation service for calculating grading trees
        /// </summary>
        private readonly IGradeCalculationService _gradeCalculationService;

        /// <summary>
        /// Data Service for managing grading trees
        /// </summary>
        private readonly IGradingDataService _gradingDataService;

        /// <summary>
        /// Service for accessing application data
        /// </summary>
        private readonly IDataService _dataService;

        /// <summary>
        /// Service for navigating between views
        /// </summary>
        private readonly INavigationService _navigationService;

        /// <summary>
        /// Parent of this grade. May be null if this is the root grade.
        /// </summary>
        private StudentDetailGradeViewModel _parent;

        /// <summary>
        /// Course of this grade
        /// </summary>
        private CourseAggregate _course;

        /// <summary>
        /// Grading record aggregate for this grade
        /// </summary>
        private GradingCriteriaRecordAggregate _gradingNode;

        /// <summary>
        /// Child grades
        /// </summary>
        private ObservableCollection<StudentDetailGradeViewModel> _grades;

        /// <summary>
        /// The student
        /// </summary>
        private Student _student;

        /// <summary>
        /// Init constructor with dependency injection.
        /// </summary>
        /// <param name="requestScopeFactory">Factory for model view model object creation</param>
        /// <param name="platformService">Service for platform dependend access to UI side-effects</param>
        /// <param name="contentDialogService">Service for showing content dialogs</param>
        /// <param name="flyoutService">Service for showing flyouts</param>
        /// <param name="gradeCalculationService">Calculation service for calculating grading trees</param>
        /// <param name="gradingDataService">Data Service for managing grading trees</param>
        /// <param name="dataService">Service for accessing application data</param>
        /// <param name="navigationService">Service for navigating between views</param>
        public StudentDetailGradeViewModel(
            IRequestScopeFactory requestScopeFactory,
            IPlatformService platformService,
            IContentDialogService contentDialogService,
            IFlyoutService flyoutService,
            IGradeCalculationService gradeCalculationService,
            IGradingDataService gradingDataService,
            IDataService dataService,
            INavigationService navigationService)
        {
            _platformService = platformService;
            _contentDialogService = contentDialogService;
            _flyoutService = flyoutService;
            _gradeCalculationService = gradeCalculationService;
            _gradingDataService = gradingDataService;
            _dataService = dataService;
            _navigationService = navigationService;
            _requestScopeFactory = requestScopeFactory;
        }

        /// <summary>
        /// Initialize grade with references to its parent and grading tree.
        /// </summary>
        /// <param name="parent">Parent of this grade. May be null if this is the root grade.</param>
        /// <param name="student">The student this grade belongs to</param>
        /// <param name="course">Course this grade belongs to</param>
        /// <param name="gradingRoot">Root of the grading tree</param>
        /// <exception cref="ArgumentNullException"></exception>
        public void Init(StudentDetailGradeViewModel parent, Student student, CourseAggregate course, GradingCriteriaRecordAggregate gradingRoot)
        {
            _parent = parent;
            // The parent may be null for the root, but student, node and course must not be,
            // because the child creation and data calls below use them.
            _student = student ?? throw new ArgumentNullException(nameof(student));
            _gradingNode = gradingRoot ?? throw new ArgumentNullException(nameof(gradingRoot));
            _course = course ?? throw new ArgumentNullException(nameof(course));
            // Children are created before this node's record is updated, so each child finishes
            // its own Init, including any recalculation, first.
            Grades = new ObservableCollection<StudentDetailGradeViewModel>(
                _gradingNode.Children.Select(aggregate => _requestScopeFactory.CreateStudentDetailGrade(this, student, course, aggregate))
            );

            // Update the grading record of this node
            _gradingNode = _gradingDataService.UdateGradingNodeGradingRecord(_course.RunningCourse, _student, _gradingNode);
            // Recalculate in case any update occurred
            if (_gradingNode.IsFinalGrade)
            {
                Recalculate();
            }
        }

        /// <summary>
        /// Computed grading node of this grade
        /// </summary>
        public GradingCriteriaRecordAggregate GradingNode => _gradingNode;

        /// <summary>
        /// Course of this grade
        /// </summary>
        public CourseAggregate Course => _course;

        /// <summary>
        /// Whether this grade is a category
        /// </summary>
        public bool IsCategory => _gradingNode.IsCategory;

        /// <summary>
        /// Whether this grade is a grade
        /// </summary>
        public bool IsGrade => !_gradingNode.IsCategory;

        /// <summary>
        /// Whether this node is a final grade.
        /// Useful for hiding grade descriptions
        /// </summary>
        public bool IsNotFinalGrade => !_gradingNode.IsFinalGrade;

        /// <summary>
        /// Child grades recursively nested in a ObservableCollection
        /// </summary>
        public ObservableCollection<StudentDetailGradeViewModel> Grades
        {
            get => _grades;
            set { SetProperty(ref _grades, value); }
        }

        /// <summary>
        /// Human-readable grade title
        /// </summary>
        public string DisplayName => _gradingNode.GradingCriteria.title;

        /// <summary>
        /// Human-readable date in DD.MM.YY format
        /// </summary>
        public string? Date =>
            _gradingNode.Appointment != null
                ? _gradingNode.Appointment.firstDay.ToString("dd.MM.yy")
                : _gradingNode.GradingRecord?.date.ToString("dd.MM.yy");

        /// <summary>
        /// Whether this gradings date line should be shown at all.
        /// Category grades have no appointments and corresponding records attached. They are only rudimentary grade categories
        /// </summary>
        public bool HasDate => !_gradingNode.IsCategory;

        /// <summary>
        /// Human-readable description for grade
        /// </summary>
        public string Description
        {
            get
            {
                string description = _gradingNode.GradingCriteria.description ?? "";
                if (!string.IsNullOrEmpty(_gradingNode.GradingRecord?.remark))
                {
                    if (!string.IsNullOrEmpty(description))
                    {
                        description += " - ";
                    }
                    description += _gradingNode.GradingRecord.remark;
                }
                return description;
            }
        }

        /// <summary>
        /// Whether this grade has a description
        /// </summary>
        public bool HasDescription => !string.IsNullOrEmpty(Description);

        /// <summary>
        /// Whether this grade has no description. For data binding binding double negation is not possible.
        /// </summary>
        public bool HasNoDescription => !HasDescription;

        /// <summary>
        /// Human-readable grade
        /// Either rounded grade or result of neighbor voting
        /// </summary>
        public string DisplayGrade => _gradingNode.DisplayGrade;

        /// <summary>
        /// Human-readable exact grade with one decimal after dot
        /// </summary>
        public string DisplayExactGrade => _gradingNode.DisplayExactGrade;

        /// <summary>
        /// Human-readable grade weight
        /// </summary>
        public string DisplayWeight => _gradingNode.DisplayWeight;

        /// <summary>
        /// Whether this grade node is the first child being a category.
        /// Is used to expand it on loading.
        /// </summary>
        public bool ExpandOnLoad => _gradingNode.Children.Count > 0 && _gradingNode.Children.First().IsCategory;

        /// <summary>
        /// Course color
        /// </summary>
        public string Color => _course.Color;

        /// <summary>
        /// Whether this grade has been overwritten manuelly or is a automatically computed average of multiple grades.
        /// </summary>
        public bool IsOverwritten
        {
            get
            {
                // Only a category that has its own record with a grade counts as overwritten;
                // plain grades always return false here even when they have a grade.
                if (_gradingNode.GradingCriteria.isCategory && _gradingNode.GradingRecord != null)
                {
                    return _gradingNode.GradingRecord.grade != null;
                }
                return false;
            }
        }

        /// <summary>
        /// Grade color.
        /// #5C5B58 for automatically computed averages of multiple grades.
        /// Course color for manual grades.
        /// </summary>
        public string GradeColor => IsOverwritten ? Color : "#5C5B58";

        /// <summary>
        /// Backed field for Choose/Overwrite grade command
        /// </summary>
        private RelayCommand _changeGradeCommand;

        /// <summary>
        /// Bound Change grade/Overwrite grade Command
        /// </summary>
        public RelayCommand ChangeGradeCommand => _changeGradeCommand ?? (_changeGradeCommand = new RelayCommand(ChangeGradeCommandExecute));

        /// <summary>
        /// Overwrite grade/Choose grade bound command execution
        /// </summary>
        private async void ChangeGradeCommandExecute()
        {
            // Categories get the overwrite dialog; single grades go through the appointment-based
            // chooser instead.
            if (IsCategory)
            {
                GradeViewModel grade = _requestScopeFactory.CreateGrade(_course.RunningCourse, _student, _gradingNode.GradingCriteria);
                await ShowOverwriteGradeDialog(grade);
                // The record is reloaded after the dialog closes so the overwrite just entered, or
                // removed, becomes part of the calculation.
                _gradingNode = _gradingDataService.UdateGradingNodeGradingRecord(_course.RunningCourse, _student, _gradingNode);
                Recalculate();
            }
            else
            {
                Attendance? attendance = null;
                // A grade may have no appointment; attendance is then left null and the chooser is
                // opened without one.
                Appointment? appointment = GetAppointment();
                if (appointment != null)
                {
                    attendance = _dataService.GetAttendance(_course.RunningCourse, _student, appointment, true);
                }
                StudentInCourseAppointmentGradeViewModel grade = _requestScopeFactory.CreateStudentInCourseAppointmentGrade(
                    _course.RunningCourse,
                    appointment,
                    _student,
                    attendance,
                    _gradingNode.GradingCriteria,
                    _gradingNode.GradingRecord,
                    _dataService.GetCourseMembership(_course.RunningCourse, _student)
                );
                await grade.ExecuteChooseGradeCommandAsync();
                // The chosen record is copied onto the node before the reload so the service works
                // from the new choice.
                _gradingNode.GradingRecord = grade.GradingRecord;
                _gradingNode = _gradingDataService.UdateGradingNodeGradingRecord(_course.RunningCourse, _student, _gradingNode);
                Recalculate();
            }
        }

        /// <summary>
        /// Backed field for ShowLesson command
        /// Opens appointment view where this grade was graded
        /// This work arround is needed since appointment and grade are in two different views and no communication is allowed
        /// </summary>
        private RelayCommand _showLessonCommand;

        /// <summary>
        /// Bound command for showing specific appointment at CourseDetailView
        /// </summary>
        public RelayCommand ShowLessonCommand => _showLessonCommand ?? (_showLessonCommand = new RelayCommand(ShowLessonCommandExecute, CanShowLessonCommand));

        /// <summary>
        /// Can show lesson query. Only termine associated with records can be shown.
        /// </summary>
        /// <returns>True if it can be shown</returns>
        private bool CanShowLessonCommand()
        {
            // Only records linked to an attendance can lead to a lesson; with no record the lesson
            // cannot be shown.
            return _gradingNode.GradingRecord != null ? _gradingNode.GradingRecord.attendanceFK != null : false;
        }

        /// <summary>
        /// Bound execution of lesson show command
        /// </summary>
        private void ShowLessonCommandExecute()
        {
            // Route is: Detail Page Id + "___" + Appointment Id + "___" + CoursesTab Type Name
            string route = _course.Id.ToString()+"___"+GetAppointment().id.ToString()+"___"+"Views.StudentInCourseGradesView";
            // The destination page splits this route on "___" into course id, appointment id and
            // tab name, so the order and separator must match. For example course 12 and
            // appointment 340 produce "12___340___Views.StudentInCourseGradesView".
            _navigationService.Navigate("Views.CourseDetailView", route, false);
        }

        /// <summary>
        /// Get appointment, if grade is a appointment based grade
        /// </summary>
        /// <returns>Appointemnt or null if no appointment was linked to this grade</returns>
        public Appointment? GetAppointment() => _dataService.GetAppointment(_course.RunningCourse, _student, _gradingNode.GradingCriteria);

        /// <summary>
        /// Update the text values after parent or this grade or child has been changed.
        /// Since containing objects may represent same fields, all need to be updated
        /// </summary>
        protected void Recalculate()
        {
            // This node's own grading system is used here, while the initial load used the root's
            // system for the whole tree.
            _gradeCalculationService.CalculateRealGradeAndEnrich(_gradingNode.GradingCriteria.gradingsystemFK.GetGradingSystem(), _gradingNode);
            OnPropertyChanged(nameof(IsOverwritten));
            OnPropertyChanged(nameof(Description));
            OnPropertyChanged(nameof(HasDescription));
            OnPropertyChanged(nameof(HasNoDescription));
            OnPropertyChanged(nameof(GradeColor));
            OnPropertyChanged(nameof(DisplayGrade));
            OnPropertyChanged(nameof(DisplayExactGrade));
            OnPropertyChanged(nameof(DisplayName));
            OnPropertyChanged(nameof(IsCategory));
            OnPropertyChanged(nameof(IsGrade));
            // Recursion goes up to the root, so one change refreshes every ancestor average, each
            // recalculated in order from the bottom up.
            if(_parent != null)
            {
                _parent.Recalculate();
            }
        }

        /// <summary>
        /// Shows overwrite grade dialog
        /// </summary>
        /// <param name="grade">The grade data model to overwrite</param>
        private async Task ShowOverwriteGradeDialog(GradeViewModel grade)
        {
            // The dialog's "OverwriteGradeTemplate" has to exist among the view templates, or the
            // dialog cannot render.
            await _contentDialogService.ShowAsync(
                grade,
                Resources.OverwriteGrade,
                "OverwriteGradeTemplate",
                Resources.Cancel,
                null,
                "",
                null,
                null,
                null,
                "",
                false,
                false,
                null);
        }

        /// <summary>
        /// Shows choose grade dialog
        /// </summary>
        private async Task ShowChooseGradeDialog()
        {
            await _contentDialogService.ShowAsync(
                this,
                _gradingNode.GradingCriteria.title,
                "ChooseGradeTemplate",
                "",
                null,
                Resources.Cancel,
                null,
                null,
                null,
                "",
                false,
                false,
                null);
        }
    }
}

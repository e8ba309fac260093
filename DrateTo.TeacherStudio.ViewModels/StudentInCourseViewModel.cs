/*
 * Presents one student within one course. It lazily builds grade, remark and remark-status view
 * models through the request scope factory, loads the student's attendance records for the course
 * and turns them into counts and percentage strings, and edits the course membership remark.
 * Init(student, course) has to run before any member that reads _course. The term, previous and
 * next student commands hand off to the matching CourseViewModel found in Courses. LoadAttendances
 * serializes reloads through a one-slot semaphore and then raises a change notification for every
 * property at once.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using static CommunityToolkit.Mvvm.Messaging.IMessengerExtensions;
namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Extends the shared student view model with course-specific data, and answers the navigation
    /// contract with lateral and upward navigation always allowed.
    /// </summary>
    public class StudentInCourseViewModel : StudentViewModel, INavigationViewModel
    {
        /// <summary>
        /// One-slot semaphore, so overlapping LoadAttendances calls run one after another; without
        /// it a second call could clear or replace _attendances while the first is still computing
        /// the counts from it.
        /// </summary>
        SemaphoreSlim _mutex = new SemaphoreSlim(1);
        private readonly IContentDialogService _contentDialogService;
        /// <summary>
        /// Only the content dialog service is kept here; every other dependency is passed on to the
        /// base class.
        /// </summary>
        public StudentInCourseViewModel(IDataService dataService, INavigationService navigationService,IMapService mapService, IMessageBoxService messageBoxService, IRequestScopeFactory requestScopeFactory, ITeacherStudioSettingsService settingsService, IDispatcherService dispatcherService, IBase64ByteToImageSourceService base64ByteToImageSourceService, IFlyoutService flyoutService, ICommandService commandService, IContentDialogService contentDialogService, IPlatformService platformService) : base(dataService, navigationService,mapService, messageBoxService, requestScopeFactory, settingsService, base64ByteToImageSourceService, flyoutService,dispatcherService, commandService, platformService)
        {
            _contentDialogService = contentDialogService;
        }
        private Course _course;
        private bool _isSelectLessonModeActive;
        private GradeViewModel _selectedGrade;
        /// <summary>
        /// Calls the base Init with the student, then stores the course; the lazily created child
        /// view models capture _course on first read, so reading them before this call would cache
        /// them with no course.
        /// </summary>
        public void Init(Student student,Course course)
        {
            Init(student);
            _course = course;
        }
        /// <summary>
        /// Null until LoadAttendances has run once; the attendance-changed handlers treat null as
        /// nothing loaded and skip the reload.
        /// </summary>
        private IList<Attendance> _attendances = null;
        private bool _isAttendancesLoading;
        private StudentInCourseRemarksViewModel _remarks;
        private StudentInCourseGradesViewModel _grades;
        private int _missingCount;
        private int _lateCount;
        private int _lateExcusedCount;
        private int _noHomeworkCount;
        private int _missingWithExcuseCount;
        private int _missingNoExcuseCount;
        private int _noMaterialCount;
        private Tuple<int,int> _seat;
        private CourseMembership _courseMembership;
        private ObservableCollection<RemarkStatusSumViewModel> _remarkStatuus;
        /// <summary>
        /// Set only by LoadAttendances; it stays 0 until then, so every percent string reads "0"
        /// before the first load.
        /// </summary>
        private int _allAppointmentsCount;
        private bool _isUnseated;

        /// <summary>
        /// Returns the cached field only, so it is null until CourseMembership has been read, for
        /// example through CourseRemark or RemarkStatuus, or until a remark update has stored a new
        /// membership.
        /// </summary>
        public  CourseMembership Membership
        {
            get { return _courseMembership; }
        }
        

        public bool CanNavigateLateral()
        {
            return true;
        }

    public bool CanSwitchContext()
        {
            // Switching context is offered only when more than one course view model is listed.
            return Courses.Count>1;
        }

        
        public bool IsUnseated {
            get { return _isUnseated; }
            set { SetProperty(ref _isUnseated, value); }
        }

        public ObservableCollection<RemarkStatusSumViewModel> RemarkStatuus
        {
            get
            {
                // Built once on first read and cached, ordered by status title; the appointment
                // count is taken at that moment and passed to each status sum, so later
                // appointment changes do not alter this collection.
                if (_remarkStatuus == null) {
                    var allAppointmentsCount = DataService.GetAppointments(_course).Count;
                    _remarkStatuus = new ObservableCollection<RemarkStatusSumViewModel>(
                        DataService.GetRemarkStatuus().OrderBy(remarkStatus => remarkStatus.title).Select(remarkStatus=>RequestScopeFactory.CreateRemarkStatusSum(allAppointmentsCount, Student,CourseMembership,remarkStatus)));
                }
                return _remarkStatuus;
            }
        }

        public RemarkStatusSumViewModel FirstRemarkStatus
        {
            get
            {
                // The null-conditional comparison is false when RemarkStatuus is null or too
                // short, so the slot yields null instead of throwing; the second and third slots
                // use the same pattern for indices 1 and 2.
                if (RemarkStatuus?.Count > 0) return RemarkStatuus[0];
                return null;
            }
        }
        public RemarkStatusSumViewModel SecondRemarkStatus
        {
            get
            {
                if (RemarkStatuus?.Count > 1) return RemarkStatuus[1];
                return null;
            }
        }
        public RemarkStatusSumViewModel ThirdRemarkStatus
        {
            get
            {
                if (RemarkStatuus?.Count > 2) return RemarkStatuus[2];
                return null;
            }
        }
        public Tuple<int, int> Seat
        {
            get { return _seat; }
            set { SetProperty(ref _seat, value); }
        }

        private bool _isSelected;

        /// <summary>
        /// Marks the student chosen on the seating plan editor.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
        
        public bool IsAttendancesLoading
        {
            get { return _isAttendancesLoading; }
            set { SetProperty(ref _isAttendancesLoading, value); }


        }

        public string Color => Course.Color;

        public StudentInCourseGradesViewModel Grades
        {
            // Created on first read for the current student and course, then reused on every later
            // read.
            get { return _grades ?? (_grades = RequestScopeFactory.CreateStudenInCourseGrades(Student, _course)); }
        }
       

        public CourseViewModel Course
        {
            get
            {
                // SingleOrDefault returns null when no course view model has this id and throws if
                // more than one has it.
                return Courses.SingleOrDefault(x => x.Course.id == _course.id);
            }
        }

        public string RemoveStudentFromCourseMessage =>
            string.Format(Resources.RemoveStundentFromCourse, Student.firstName,_course.title);

        public string MissingCountPercent
        {
            get { return GetCountStringInPercent(_missingCount); }
        }
        public string MissingNoExcuseCountPercent
        {
            get { return GetCountStringInPercent(MissingNoExcuseCount); }
        }
        public string MissingWithExcuseCountPercent
        {
            get { return GetCountStringInPercent(MissingWithExcuseCount); }
        }
        public string LateCountPercent
        {
            get { return GetCountStringInPercent(LateCount); }
        }
        public string LateExcusedCountPercent
        {
            get { return GetCountStringInPercent(LateExcusedCount); }
        }
        public string NoHomeworkCountPercent
        {
            get { return GetCountStringInPercent(NoHomeworkCount); }
        }
        public string NoMaterialCountPercent
        {
            get { return GetCountStringInPercent(NoMaterialCount); }
        }
        /// <summary>
        /// Example: 3 entries out of 40 appointments gives 300 / 40 = 7.5, rounded away from zero
        /// to 8, so the result is "3 (8%)". When either the count or the appointment count is 0 the
        /// result is the bare string "0", which also avoids dividing by zero.
        /// </summary>
        string GetCountStringInPercent(int count)
        {
            if (_allAppointmentsCount > 0 && count > 0)
            {
                var percent = decimal.Round((decimal)(count * 100) / _allAppointmentsCount,
                    MidpointRounding.AwayFromZero);
                return $"{count} ({percent}%)";
            }

            return "0";
        }
        public int MissingCount
        {
            get { return _missingCount; }
            set { SetProperty(ref _missingCount, value); }
        }
        public int MissingWithExcuseCount
        {
            get { return _missingWithExcuseCount; }
            set { SetProperty(ref _missingWithExcuseCount, value); }
        }
        public int MissingNoExcuseCount
        {
            get { return _missingNoExcuseCount; }
            set { SetProperty(ref _missingNoExcuseCount, value); }
        }
        public int LateCount
        {
            get { return _lateCount; }
            set { SetProperty(ref _lateCount, value); }
        }
        public int LateExcusedCount
        {
            get { return _lateExcusedCount; }
            set { SetProperty(ref _lateExcusedCount, value); }
        }
        public int NoHomeworkCount
        {
            get { return _noHomeworkCount; }
            set { SetProperty(ref _noHomeworkCount, value); }
        }
        public int NoMaterialCount
        {
            get { return _noMaterialCount; }
            set { SetProperty(ref _noMaterialCount, value); }
        }

        /// <summary>
        /// These flags only read the counts and raise no notifications of their own; they refresh
        /// through the all-properties notification at the end of LoadAttendances, because the load
        /// writes the count fields directly.
        /// </summary>
        public bool HasBeenMissingWithoutExcuse => MissingNoExcuseCount > 0;
        public bool HasBeenMissingWithExcuse => MissingWithExcuseCount > 0;
        public bool HasBeenLate => LateCount > 0;
        public bool HasBeenLateExcused => LateExcusedCount > 0;
        public bool HasNoHomework => NoHomeworkCount > 0;
        public bool HasNoMaterial => NoMaterialCount > 0;
        /// <summary>
        /// Reading this creates the remarks view model if it does not exist yet.
        /// </summary>
        public bool HasRemarks => Remarks.Remarks.Count > 0;

        public StudentInCourseRemarksViewModel Remarks
        {
            get { return _remarks??(_remarks=RequestScopeFactory.CreateStudentInCourseRemarks(_course,Student)); }
        }

        public GradingTreeViewModel EditGradingTree
        {
            // A new grading tree editor in student-grades mode is created on every read; nothing
            // is cached.
            get { return RequestScopeFactory.CreateGradingTreeEdit(_course, false, GradingMode.StudentGrades,null, Student); }
        }

        public bool IsSelectLessonModeActive
        {
            get { return _isSelectLessonModeActive; }
            set { SetProperty(ref _isSelectLessonModeActive, value); }
        }

        public GradeViewModel SelectedGrade
        {
            get { return _selectedGrade; }
            private set { SetProperty(ref _selectedGrade, value); }
        }

        /// <summary>
        /// Fetched from the data service on first use and cached; UpdateCourseRemark replaces the
        /// cached instance with the membership the command service returns.
        /// </summary>
        CourseMembership CourseMembership => _courseMembership??( _courseMembership = DataService.GetCourseMembership(_course, Student));
        public string CourseRemark
        {
            get => CourseMembership.remark;
            set
            {
                // Setting the same text is ignored; otherwise the update runs in the background
                // and the getter keeps returning the old remark until the command service answers.
                if (CourseMembership.remark == value) return;
                UpdateCourseRemark(value);
            }
        }

        public bool CanNavigateUp()
        {
            return true;
        }
        /// <summary>
        /// Started without being awaited by the CourseRemark setter; once the updated membership
        /// arrives it replaces the cache, and CourseRemark is announced again so bindings show the
        /// saved value.
        /// </summary>
        async void UpdateCourseRemark(string remark)
        {
           _courseMembership= await CommandService.UpdateCourseRemark(CourseMembership.id, remark);
           OnPropertyChanged(nameof(CourseRemark));
        }
        public void NavigateUp()
        {
            NavigationService.NavigateToCourse(_course);
        }

        /// <summary>
        /// Deletes the student record itself, not only the course membership; the removed message
        /// is sent before the flyout closes and navigation starts. A failed delete is shown and the
        /// page stays open.
        /// </summary>
        protected override async void DeleteCommandExecute()
        {
            try
            {
                await CommandService.DeleteStudent(Student.id);
            }
            catch (Exception e)
            {
                await _messageBoxService.ShowAsync(e.Message, Resources.DeleteStudentHeader);
                return;
            }
            Messenger.Send(new StudentChangedMessage(Student,Course.Course,StudentChange.Removed));
            FlyoutService.CloseFlyout(DialogResult.Delete);
            NavigationService.RemoveFromBackStack("Views.StudentView");
            NavigationService.RemoveFromBackStack("Views.StudentView");
            NavigationService.GoBack();
        }
        
        protected override void showCommandExecute()
        {

            NavigationService.NavigateToStudent(_course,Student, "Views.StudentInCourseGradesView");
        }
        private RelayCommand _removeStudentCommand;
        public RelayCommand RemoveStudentCommand => _removeStudentCommand ?? (_removeStudentCommand = new RelayCommand(executeRemoveStudentCommand));

        /// <summary>
        /// Only the course membership is left here, unlike DeleteCommandExecute, which deletes the
        /// student; the same removed message, flyout close and back-stack cleanup follow.
        /// </summary>
        void executeRemoveStudentCommand()
        {
            CommandService.LeaveCourse(_course.id, Student.id);
            Messenger.Send(new StudentChangedMessage(Student,_course,StudentChange.Removed));
            FlyoutService.CloseFlyout(DialogResult.Delete);
            NavigationService.RemoveFromBackStack("Views.StudentView");
            NavigationService.RemoveFromBackStack("Views.StudentView");
            NavigationService.GoBack();
        }

        private RelayCommand _showCourseCommand;
        public RelayCommand ShowCourseCommand => _showCourseCommand ?? (_showCourseCommand = new RelayCommand(showCourseCommandExecute));

        void showCourseCommandExecute()
        {
            NavigationService.NavigateToCourse(_course);
        }

        private RelayCommand<object> _chooseTermCommand;
        public RelayCommand<object> ChooseTermCommand => _chooseTermCommand ?? (_chooseTermCommand = new RelayCommand<object>(ChooseTermCommandExecute,CanChooseTerm));
        /// <summary>
        /// Enabling is handed to the course view model's own term command, with the same parameter,
        /// so this command is enabled exactly when the course's one is.
        /// </summary>
        private bool CanChooseTerm(object frameworkElement)
        {
            return Course.ChooseTermCommand.CanExecute(frameworkElement);
        }

        /// <summary>
        /// The parameter is only used by CanChooseTerm; the dialog shows a new choose-term view
        /// model for this course and student, and its ConfirmCommand is passed next to the Choose
        /// label.
        /// </summary>
        async void ChooseTermCommandExecute(object frameworkElement)
        {
            var viewModel = RequestScopeFactory.CreateChooseTerm(_course, Student);
            await _contentDialogService.ShowAsync(viewModel,Localization.Resources.ChooseTerm, "ChooseTermTemplate", Localization.Resources.Choose, viewModel.ConfirmCommand, Localization.Resources.Cancel, null, null,
                null);
        }

        private RelayCommand _showPreviousStudentCommand;

        public RelayCommand ShowPreviousStudentCommand => _showPreviousStudentCommand ?? (_showPreviousStudentCommand = new RelayCommand(ShowPreviousStudentCommandExecute,CanShowPreviousStudentCommand));

        private bool CanShowPreviousStudentCommand()
        {
            // This view model is passed as the parameter both to the enabled check and to Execute
            // of the course's command; the next-student command below works the same way.
            return Course.ShowPreviousStudentCommand.CanExecute(this);
        }

        void ShowPreviousStudentCommandExecute()
        {
            Course.ShowPreviousStudentCommand.Execute(this);
        }

        private RelayCommand _showNextStudentCommand;

        public RelayCommand ShowNextStudentCommand => _showNextStudentCommand ?? (_showNextStudentCommand = new RelayCommand(ShowNextStudentCommandExecute, CanShowNextStudentCommand));

        private bool CanShowNextStudentCommand()
        {
            return Course.ShowNextStudentCommand.CanExecute(this);
        }

        void ShowNextStudentCommandExecute()
        {
           Course.ShowNextStudentCommand.Execute(this);
        }
       
        void SelectLessonForGradingMessageReceived(SelectLessonForGradingMessage msg)
        {
            // Turning the flag off and then on again makes sure a change notification fires even
            // when select-lesson mode was already active, so each new grading request is seen.
            SelectedGrade = RequestScopeFactory.CreateGrade(msg.Course, Student, msg.GradingCriteria);
            IsSelectLessonModeActive = false;
            IsSelectLessonModeActive = true;
        }

        void DeactivateSelectLessonForGradingMessageReceived(GradeViewModel msg)
        {
            // The message parameter is not read; the mode is turned off before the pending grade
            // is cleared.
            IsSelectLessonModeActive = false;
            SelectedGrade = null;
        }
        async void AttendanceChangedMessageReceived(AttendanceChangedMessage msg)
        {
            // Reloads only when the change concerns this student and an attendance already in the
            // loaded list; if nothing has been loaded yet, the message is ignored.
            if (Student.id == msg.StudentId && _attendances != null && _attendances.Any(attendance => attendance.id == msg.AttendanceId))
            {
                await LoadAttendances();
            }
        }

        public async Task LoadAttendances()
        {
            await _mutex.WaitAsync();
            try
            {


                IsAttendancesLoading = true;
                // The old list is cleared and dropped before the reload, so while it runs
                // _attendances is null and incoming change messages are ignored.
                if (_attendances != null)
                {
                    _attendances.Clear();
                    _attendances = null;
                }

                // The queries run on a thread-pool thread; the count fields are written directly
                // instead of through their setters, so no per-count notifications are raised from
                // that thread.
                await Task.Run(() =>
                {
                    _allAppointmentsCount = DataService.GetAppointments(_course).Count;
                    _attendances = DataService.GetAttendances(_course, Student, false).ToList();
                    _missingCount = DataService.GetMissingCount(_attendances);
                    _lateCount = DataService.GetLateCount(_attendances);
                    _lateExcusedCount = DataService.GetLateExcusedCount(_attendances);
                    _noHomeworkCount = DataService.GetNoHomeworkCount(_attendances);
                    _missingWithExcuseCount = DataService.GetMissingWithExcuseCount(_attendances);
                    _missingNoExcuseCount = DataService.GetMissingNoExcuseCount(_attendances);
                    _noMaterialCount = DataService.GetNoMaterialCount(_attendances);
                });
                IsAttendancesLoading = false;
                // An empty property name signals that every property changed, so counts, percent
                // strings and the Has flags all refresh in one pass.
                OnPropertyChanged(string.Empty);
            }
            finally
            {
                // Released in finally, so a failing query does not block later loads.
                _mutex.Release();
            }
            
        }
        public async Task AttendanceChanged(AttendanceChangedMessage msg)
        {
            // Awaitable twin of the message handler above, with the same filter, for callers that
            // need to wait for the reload to finish.
            if (Student.id == msg.StudentId && _attendances != null && _attendances.Any(attendance => attendance.id == msg.AttendanceId))
            {
                await LoadAttendances();
            }
        }
    }
}

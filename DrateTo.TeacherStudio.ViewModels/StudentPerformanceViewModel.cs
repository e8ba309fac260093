/*
 * View model for one student's row in a course performance view. It gathers that student's grades,
 * attendance counts, remark-status sums and picture. After construction, Init must run first: it
 * sets the course, student and membership, and builds one grade view model per grade-cache entry.
 * LoadAttendances fills the attendance counters and then refreshes every binding through the
 * dispatcher. LoadCells builds the row's cell list from the remark sums and then from the course's
 * grading criteria. The picture, avatar, menu and remark lists are built lazily on first access
 * and cached, and a semaphore keeps picture loading to one caller at a time.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Text;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels
{
    using Localization;
    using CommunityToolkit.Mvvm.ComponentModel;

    using ServiceInterfaces = TeacherStudio.ServiceInterfaces;

    public class StudentPerformanceViewModel :  ObservableRecipient
    {
        private readonly IRequestScopeFactory _requestScopeFactory;

        private readonly ServiceInterfaces.INavigationService _navigationService;

        private readonly ServiceInterfaces.IDataService _dataService;

        private readonly ServiceInterfaces.ITeacherStudioSettingsService _settingsService;

        private readonly DrateTo.ServiceInterfaces.IDispatcherService _dispatcherService;

        private readonly DrateTo.ServiceInterfaces.IBase64ByteToImageSourceService _base64ByteToImageSourceService; 

        private readonly ServiceInterfaces.ICourseDataService _courseDataService;

        private readonly DrateTo.ServiceInterfaces.IContentDialogService _contentDialogService;

        private readonly ServiceInterfaces.ICommandService _commandService;

        private Course _course;

        private Student _student;

        private CourseMembership _courseMembership;
        
        private ObservableCollection<StudentPerformanceGradeViewModel> _grades;

        private object _imageSource;

        /// <summary>
        /// Set once the picture has been fetched, so later LoadPicture calls only rebuild the image
        /// source and do not query the data service again.
        /// </summary>
        private bool _pictureQueried;

        /// <summary>
        /// Tuples of criterion, record and key supplied by the caller; Init creates one grade view
        /// model per entry, in list order.
        /// </summary>
        private List<(GradingCriteria, GradingRecord, GradingKey)> _gradeCache;

        /// <summary>
        /// Attendance counters stay zero until LoadAttendances assigns them; the count, flag and
        /// text properties below read them directly.
        /// </summary>
        private int _lateCount;

        private int _lateExcusedCount;

        private int _noHomeworkCount;

        private int _missingWithExcuseCount;

        private int _missingNoExcuseCount;

        private int _noMaterialCount;

        private int _minutesLate;

        private int _minutesExcusedLate;

        private bool _isAttendancesLoading;

        /// <summary>
        /// Subset of _allRemarkStatuus with a positive sum, built once on first access and never
        /// rebuilt afterwards.
        /// </summary>
        private ObservableCollection<RemarkStatusSumViewModel> _remarkStatuus;

        private ObservableCollection<StudentPerformanceCellViewModel> _cells;

        private IList<GradingCriteria> _courseGradingCriterias;

        /// <summary>
        /// One sum view model per remark status that has an icon, ordered by title; built once on
        /// first access.
        /// </summary>
        private ObservableCollection<RemarkStatusSumViewModel> _allRemarkStatuus;

        /// <summary>
        /// Created lazily by the Avatar getter from _student, so it is only valid after Init.
        /// </summary>
        private StudentAvatarViewModel _avatar = null!;

        private System.Collections.Generic.IDictionary<string, object> _dynamicCells;

        private ObservableCollection<MenuItemViewModel> _menuItems;

        /// <summary>
        /// Initial count 1, so only one LoadPicture call runs at a time; overlapping calls from the
        /// ImageSource getter wait instead of fetching the picture twice.
        /// </summary>
        private System.Threading.SemaphoreSlim _mutex = new(1);

        public StudentPerformanceViewModel(
            IRequestScopeFactory requestScopeFactory,
            ServiceInterfaces.INavigationService navigationService,
            ServiceInterfaces.IDataService dataService,
            ServiceInterfaces.ITeacherStudioSettingsService settingsService,
            DrateTo.ServiceInterfaces.IDispatcherService dispatcherService,
            DrateTo.ServiceInterfaces.IBase64ByteToImageSourceService base64ByteToImageSourceService,
            DrateTo.ServiceInterfaces.IContentDialogService contentDialogService,
            ServiceInterfaces.ICourseDataService courseDataService,
            ServiceInterfaces.ICommandService commandService)
        {
            _requestScopeFactory = requestScopeFactory;
            _navigationService = navigationService;
            _dataService = dataService;
            _settingsService = settingsService;
            _dispatcherService = dispatcherService;
            _base64ByteToImageSourceService = base64ByteToImageSourceService;
            _contentDialogService = contentDialogService;
            _courseDataService = courseDataService;
            _commandService = commandService;
        }

        /// <summary>
        /// Replaces the grade collection and raises the grade notifications. The cached avatar,
        /// picture flag and remark lists are not cleared here, so they keep whatever an earlier
        /// access built.
        /// </summary>
        public void Init(Course course, 
            Student student, 
            CourseMembership courseMembership,
            IList<GradingCriteria> courseGradingCriterias,
            List<(GradingCriteria, GradingRecord, GradingKey)> gradeCache)
        {
            _course = course;
            _student = student;
            _courseMembership = courseMembership;
            _gradeCache = gradeCache;
            _courseGradingCriterias = courseGradingCriterias;

            _grades = new ObservableCollection<StudentPerformanceGradeViewModel>();
            foreach ((GradingCriteria gradingCriteria, GradingRecord gradingCriteriaRecord, GradingKey gradingCriteriaKey) in gradeCache)
            {
                // Each grade view model receives this instance as its owner, along with the
                // course, membership and that entry's criterion, record and key.
                StudentPerformanceGradeViewModel grade = _requestScopeFactory.CreateStudentPerformanceGradeViewModel(this, _course, courseMembership, gradingCriteria, gradingCriteriaRecord, gradingCriteriaKey);

                _grades.Add(grade);
            }

            OnPropertyChanged(nameof(Grades));

            OnPropertyChanged(nameof(GradesText));

            OnPropertyChanged(nameof(HasVisibleGrades));
        }

        public ObservableCollection<MenuItemViewModel> MenuItems
        {
            // Built on first access with a single entry that runs RemoveStudentFromCourseCommand.
            get => _menuItems ??= new ObservableCollection<MenuItemViewModel>
            {
                new(Resources.RemoveStudentFromCourseHeader, RemoveStudentFromCourseCommand),
            };
        }


        public StudentAvatarViewModel Avatar
        {
            get => _avatar ??= this._requestScopeFactory.CreateStudentAvatar(_student);
        }

        public ObservableCollection<StudentPerformanceCellViewModel> Cells
        {
            get => _cells;
            set => SetProperty(ref _cells, value);
        }

        public Student Student => _student;

        public List<(GradingCriteria, GradingRecord, GradingKey)> GradeCache => _gradeCache;

        /// <summary>
        /// Does nothing while ShowStudentsPictures is off. The picture string is fetched only once
        /// and stored on the student. With createImageSource false, the call only fetches and skips
        /// both conversion and notifications.
        /// </summary>
        public async Task LoadPicture(bool createImageSource = true)
        {
            // The release sits in the finally block, so the semaphore is freed even if the fetch
            // or conversion throws; otherwise every later call would wait forever.
            await this._mutex.WaitAsync();  

            try
            {
                if (_settingsService.ShowStudentsPictures)
                {
                    if (!_pictureQueried)
                    {
                        _student.picture = await _dataService.GetPictureAsync(_student);
                        _pictureQueried = true;
                    }

                    if (createImageSource)
                    {
                        _imageSource = await GetImageSource();

                        if (_imageSource != null)
                        {
                            // Notifications go through the dispatcher because this code may resume
                            // off the UI thread. A null conversion result raises nothing, so
                            // bindings keep their previous value.
                            _dispatcherService.BeginInvoke(() =>
                            {
                                OnPropertyChanged(nameof(ImageSource));

                                OnPropertyChanged(nameof(HasImage));
                            }, true);
                        }
                    }
                }
            }
            finally
            {
                this._mutex.Release();
            }
        }

        private async Task<object> GetImageSource()
        {
           // Converts the stored picture string into an image source at
           // GlobalConstants.AvatarSize, passing null as the middle argument.
           return await this._base64ByteToImageSourceService.ConvertAsync(_student.picture, null, GlobalConstants.AvatarSize);
        }

        public bool HasImage
        {
            // Reflects only a picture that has already been fetched; before LoadPicture runs, this
            // is false whenever the student's picture field is still empty.
            get => !string.IsNullOrEmpty(_student.picture);
        }

        public object ImageSource
        {
            get
            {
                // Starts LoadPicture without awaiting it and returns the current value, which is
                // null on first access. The change notification raised later makes the binding
                // read again. While pictures are turned off, the value stays null and every read
                // starts another call.
                if (_imageSource == null)
                {
                    LoadPicture(true);
                }

                return _imageSource;
            }
        }

        public ObservableCollection<StudentPerformanceGradeViewModel> Grades => _grades;

        public string GradesText
        {
            get
            {
                // Joins the visible grades as "title: grade" separated by " | ". For example,
                // visible grades A with 2 and B with 1 give "A: 2 | B: 1". With no visible grade
                // the result is an empty string. Requires Init to have created _grades.
                StringBuilder sb = new();

                var first = true;

                foreach (StudentPerformanceGradeViewModel grade in _grades.Where(grade_ => grade_.IsVisible))
                {
                    if (first == false)
                    {
                        sb.Append(" | ");
                    }

                    sb.Append(grade.DisplayTitle + ": " + grade.DisplayGrade);

                    first = false;
                }

                return sb.ToString();
            }
        }

        public bool HasVisibleGrades => _grades.Any(grade => grade.IsVisible);

        public string FirstName => _student.firstName;

        public string LastName => _student.lastName;

        public string DisplayName => StudentViewModelHelper.GetDisplayName(_student, _settingsService);

        /// <summary>
        /// When ShowStudentsLastNameFirst is set, the two display properties swap, so
        /// DisplayFirstName shows the last name and DisplayLastName the first.
        /// </summary>
        public string DisplayFirstName => _settingsService.ShowStudentsLastNameFirst ? _student.lastName : _student.firstName;

        public string DisplayLastName => _settingsService.ShowStudentsLastNameFirst ? _student.firstName : _student.lastName;

        public string Initials
        {
            get
            {
                // Takes the first character of the raw first and last names, not the display
                // order, and upper-cases them invariantly. "anna" and "berg" give "AB"; an empty
                // first name with "berg" gives "B"; both empty give "".
                string initials = string.Empty;

                if (!string.IsNullOrEmpty(FirstName) && FirstName.Length > 0)
                {
                    initials += FirstName.Substring(0, 1);
                }

                if (!string.IsNullOrEmpty(LastName) && LastName.Length > 0)
                {
                    initials += LastName.Substring(0, 1);
                }

                return initials.ToUpperInvariant();
            }
        }

        public int MissingWithExcuseCount => _missingWithExcuseCount;

        public string MissingWithExcuseCountString
        {
            get
            {
                // Zero becomes an empty string so that cell shows blank: 3 gives "3", and 0 gives
                // "". The other count strings below follow the same rule.
                return _missingWithExcuseCount != 0 ? $"{_missingWithExcuseCount}" : string.Empty;
            }
        }

        public int MissingNoExcuseCount => _missingNoExcuseCount;

        public string MissingNoExcuseCountString
        {
            get
            {
                return _missingNoExcuseCount != 0 ? $"{_missingNoExcuseCount}" : string.Empty;
            }
        }

        public int LateExcusedCount => _lateExcusedCount;

        public string LateExcusedCountString
        {
            get
            {
                return _lateExcusedCount != 0 ? $"{_lateExcusedCount}" : string.Empty;
            }
        }

        public int MinutesLate => _minutesLate;

        public int MinutesExcusedLate => _minutesExcusedLate;

        public int NoHomeworkCount => _noHomeworkCount;

        public string NoHomeworkCountString
        {
            get
            {
                return _noHomeworkCount != 0 ? $"{_noHomeworkCount}" : string.Empty;
            }
        }

        public int NoMaterialCount => _noMaterialCount;

        public string NoMaterialCountString
        {
            get
            {
                return _noMaterialCount != 0 ? $"{_noMaterialCount}" : string.Empty;
            }
        }

        public int LateCount => _lateCount;

        public string LateCountString
        {
            get
            {
                return _lateCount != 0 ? $"{_lateCount}" : string.Empty;
            }
        }

        /// <summary>
        /// Each Has flag is true only when its counter is above zero, so all of them are false
        /// until LoadAttendances has run.
        /// </summary>
        public bool HasBeenMissingWithoutExcuse => MissingNoExcuseCount > 0;

        public bool HasBeenMissingWithExcuse => MissingWithExcuseCount > 0;

        public bool HasBeenLate => LateCount > 0;

        public bool HasBeenLateExcused => LateExcusedCount > 0;

        public bool HasNoHomework => NoHomeworkCount > 0;

        public bool HasNoMaterial => NoMaterialCount > 0;

        /// <summary>
        /// Both texts use the same MinutesLateText format; one fills in the unexcused late minutes
        /// and the other the excused late minutes.
        /// </summary>
        public string DisplayLateText => string.Format(Resources.MinutesLateText, _minutesLate);

        public string DisplayLateExcusedText => string.Format(Resources.MinutesLateText, _minutesExcusedLate);

        public bool IsAttendancesLoading
        {
            get => _isAttendancesLoading;
            set => SetProperty(ref _isAttendancesLoading, value);
        }

        public ObservableCollection<RemarkStatusSumViewModel> RemarkStatuus
        {
            get
            {
                // Keeps only statuses with a positive sum, in the title order of AllRemarkStatuus.
                // Because the result is cached, later changes to sums do not add or remove entries
                // here.
                return _remarkStatuus ??= new (AllRemarkStatuus.Where(remarkStatus => remarkStatus.RemarkStatusSum > 0));
            }   
        }

        public ObservableCollection<RemarkStatusSumViewModel> AllRemarkStatuus
        {
            get
            {
                if (_allRemarkStatuus == null)
                {
                    // The course's total appointment count is passed into every remark-sum view
                    // model created below.
                    int allAppointmentsCount = this._dataService.GetAppointments(_course).Count;

                    // Statuses whose icon is null or empty are dropped before sorting by title, so
                    // they get no sum and no cell.
                    _allRemarkStatuus = new (this._dataService.GetRemarkStatuus().Where(remarkStatus => !string.IsNullOrEmpty(remarkStatus.icon))
                        .OrderBy(remarkStatus => remarkStatus.title).Select(remarkStatus => this._requestScopeFactory.CreateRemarkStatusSum(allAppointmentsCount, _student, _courseMembership, remarkStatus)));
                }

                return _allRemarkStatuus;
            }
        }

        public RemarkStatusSumViewModel FirstRemarkStatusSum
        {
            get
            {
                // First, second and third read indexes 0, 1 and 2 of the filtered list and return
                // null when it is too short. With two non-zero statuses, Third is null,
                // HasThirdRemarkStatusSum is false and ThirdRemarkStatusSumCount is "".
                if (RemarkStatuus?.Count > 0)
                {
                    return RemarkStatuus[0];
                }    
                return null;
            }
        }

        public string FirstRemarkStatusSumCount
        {
            // Returns an empty string when that position has no status; otherwise it returns the
            // status's SumWithPercentString.
            get => FirstRemarkStatusSum?.SumWithPercentString.ToString() ?? string.Empty;
        }

        public bool HasFirstRemarkStatusSum
        {
            get => FirstRemarkStatusSum != null;
        }

        public RemarkStatusSumViewModel SecondRemarkStatusSum
        {
            get
            {
                if (RemarkStatuus?.Count > 1)
                {
                    return RemarkStatuus[1];
                }
                return null;
            }
        }

        public string SecondRemarkStatusSumCount
        {
            get => SecondRemarkStatusSum?.SumWithPercentString.ToString() ?? string.Empty;
        }

        public bool HasSecondRemarkStatusSum
        {
            get => SecondRemarkStatusSum != null;
        }

        public RemarkStatusSumViewModel ThirdRemarkStatusSum
        {
            get
            {
                if (RemarkStatuus?.Count > 2)
                {
                    return RemarkStatuus[2];
                }
                return null;
            }
        }

        public string ThirdRemarkStatusSumCount
        {
            get => ThirdRemarkStatusSum?.SumWithPercentString.ToString() ?? string.Empty;
        }

        public bool HasThirdRemarkStatusSum
        {
            get => ThirdRemarkStatusSum != null;
        }

        /// <summary>
        /// Builds a new list in the field directly, bypassing the Cells setter, and raises one
        /// notification at the end. It adds one cell per remark status in AllRemarkStatuus,
        /// including zero sums (their flag is sum &gt; 0), and then cells for grading criteria.
        /// </summary>
        public void LoadCells()
        {
            this._cells = new ObservableCollection<StudentPerformanceCellViewModel>();

            foreach (RemarkStatusSumViewModel remarkSum in AllRemarkStatuus)
            {
                int sum = remarkSum.RemarkStatusSum;

                _cells.Add(_requestScopeFactory.CreateStudentPerformanceCell(StudentPerformanceCellType.RemarkStatus, sum.ToString(), this, sum > 0));
            }

            foreach (GradingCriteria gradingCriteria in _courseGradingCriterias)
            {
                // With ShowAllGrades off, only category criteria get a cell.
                if (!_settingsService.ShowAllGrades)
                {
                    if (!gradingCriteria.isCategory)
                    {
                        continue;
                    }
                }

                // A non-category criterion is skipped when the data service returns no grading
                // records for it. The lookup is made by criterion alone, not by student.
                if (!gradingCriteria.isCategory && this._dataService.GetGradingRecords(gradingCriteria).Count <= 0)
                {
                    continue;
                }

                // Finds the grade view model built by Init whose criterion matches with ==; the
                // result is null when the grade cache had no entry for this criterion.
                StudentPerformanceGradeViewModel grade = this._grades.FirstOrDefault(grade_ => grade_.GradingCriteria == gradingCriteria);

                if (!_settingsService.ShowAllGrades)
                {
                    if (!gradingCriteria.isCategory)
                    {
                        continue;
                    }
                }

                // A matching grade has its display grade reset before its cell is built; without
                // one, the cell is built from the criterion alone.
                if (grade != null)
                {
                    grade.ResetDisplayGrade();
                    this._cells.Add(this._requestScopeFactory.CreateStudentPerformanceGradeCell(_course, _student, grade));
                }
                else
                {
                    this._cells.Add(this._requestScopeFactory.CreateStudentPerformanceGradeCell(_course, _student, gradingCriteria));
                }
            }

            OnPropertyChanged(nameof(Cells));
        }

        public RelayCommand ShowCommand
        {
            get => _showCommand ??= new RelayCommand(ShowCommandExecute);
        }

        protected virtual void ShowCommandExecute()
        {
            // Opens the student within this course, passing the grades view's name as the target
            // view.
            _navigationService.NavigateToStudent(_course, _student, "Views.StudentInCourseGradesView");
        }
        
        /// <summary>
        /// Reads statistics synchronously on the calling thread. Only the loading flag and the
        /// final notification are marshalled through the dispatcher. OnPropertyChanged with an
        /// empty name signals that all properties changed, so every count, flag and text binding
        /// refreshes at once.
        /// </summary>
        public void LoadAttendances()
        {
            this._dispatcherService.BeginInvoke(() =>
            {
                IsAttendancesLoading = true;
            }, true);

            _minutesLate = 0;
            IList<AttendanceStateStatistic> attendanceStates = this._dataService.GetStateStatistic(this._courseMembership);

            // Each count is the amount of the first statistic row whose status matches, or 0 when
            // there is none.
            this._missingWithExcuseCount = this.DetermineStatusCount(attendanceStates, AttendanceStatusEnum.Excused);
            this._missingNoExcuseCount = this.DetermineStatusCount(attendanceStates, AttendanceStatusEnum.Missing);
            this._lateCount = this.DetermineStatusCount(attendanceStates, AttendanceStatusEnum.Late);
            this._lateExcusedCount = this.DetermineStatusCount(attendanceStates, AttendanceStatusEnum.ExcusedLate);

            // Homework and material totals restart at zero and then add the sums from Present,
            // Late, ExcusedLate and Missing rows; Excused rows are left out. For example, Present
            // 2, Late 1, Missing 1 and Excused 4 missing-homework entries give 4.
            this._noHomeworkCount = this._noMaterialCount = 0;

            List<AttendanceStateStatistic> attendanceStatistic = attendanceStates.Where(attendance => attendance.attendancestatusFK == AttendanceStatusExtensions.GetDBId(AttendanceStatusEnum.Present)).ToList();

            if (attendanceStatistic != null)
            {
                this._noHomeworkCount += attendanceStatistic.Sum(attendance => attendance.homeworkMissingSum);

                this._noMaterialCount += attendanceStatistic.Sum(attendance => attendance.materialsMissingSum);
            }

            IEnumerable<AttendanceStateStatistic> lateAttendanceStatistics = attendanceStates.Where(attendance => attendance.attendancestatusFK == AttendanceStatusExtensions.GetDBId(AttendanceStatusEnum.Late));

            if (lateAttendanceStatistics != null)
            {
                // Late minutes come only from Late rows. _minutesExcusedLate below comes only from
                // ExcusedLate rows and is overwritten rather than accumulated.
                _minutesLate = lateAttendanceStatistics.Sum(attendance => attendance.minutesLateSum);

                this._noHomeworkCount += lateAttendanceStatistics.Sum(attendance => attendance.homeworkMissingSum);

                this._noMaterialCount += lateAttendanceStatistics.Sum(attendance => attendance.materialsMissingSum);
            }

            IEnumerable<AttendanceStateStatistic> excusedLateAttendanceStatistics = attendanceStates.Where(attendance => attendance.attendancestatusFK == AttendanceStatusExtensions.GetDBId(AttendanceStatusEnum.ExcusedLate));

            if (excusedLateAttendanceStatistics != null)
            {
                _minutesExcusedLate = excusedLateAttendanceStatistics.Sum(attendance => attendance.minutesLateSum);

                this._noHomeworkCount += excusedLateAttendanceStatistics.Sum(attendance => attendance.homeworkMissingSum);

                this._noMaterialCount += excusedLateAttendanceStatistics.Sum(attendance => attendance.materialsMissingSum);
            }

            IEnumerable<AttendanceStateStatistic> unexcusedAbsenceStatistics = attendanceStates.Where(attendance => attendance.attendancestatusFK == AttendanceStatusExtensions.GetDBId(AttendanceStatusEnum.Missing));

            if (unexcusedAbsenceStatistics != null)
            {
                this._noHomeworkCount += unexcusedAbsenceStatistics.Sum(attendance => attendance.homeworkMissingSum);

                this._noMaterialCount += unexcusedAbsenceStatistics.Sum(attendance => attendance.materialsMissingSum);
            }

            this._dispatcherService.BeginInvoke(() =>
            {
                IsAttendancesLoading = false;

                OnPropertyChanged(string.Empty);
            }, true);
        }

        private int DetermineStatusCount(IList<AttendanceStateStatistic> attendances, AttendanceStatusEnum status)
        {
            // Compares through GetAttendanceStatus, while LoadAttendances filters by GetDBId. Only
            // the first matching row counts: two Late rows with amounts 2 and 3 give 2.
            AttendanceStateStatistic attendance = attendances.Where(attendance => attendance.attendancestatusFK.GetAttendanceStatus() == status).FirstOrDefault();
            if (attendance == null)
            {
                return 0;
            }

            return attendance.amount;
        }

        /// <summary>
        /// Recomputes each grade's visibility first, so the text and flag notifications that follow
        /// reflect the new state.
        /// </summary>
        public void UpdateGradesText()
        {
            foreach (StudentPerformanceGradeViewModel grade in _grades)
            {
                grade.UpdateIsVisible();
            }

            OnPropertyChanged(nameof(GradesText));
            OnPropertyChanged(nameof(HasVisibleGrades));
        }

        public void OpenStudent()
        {
            // Opens the student in this course with a null view name, unlike ShowCommandExecute,
            // which names a view.
            this._navigationService.NavigateToStudent(this._course, _student, null);
        }

        public RelayCommand RemoveStudentFromCourseCommand
        {
            get => _removeStudentFromCourseCommand ?? (_removeStudentFromCourseCommand = new RelayCommand(RemoveStudentFromCourseCommandExecute));
        }
        
        /// <summary>
        /// The confirmation shows the student's full name and the text "course title - term title".
        /// Only the Primary result calls LeaveCourse, and the reload message is sent through the
        /// recipient's Messenger after that call completes; Cancel does nothing.
        /// </summary>
        private async void RemoveStudentFromCourseCommandExecute()
        {
            var termTitle = _course.title + " - " + _courseDataService.GetTermTitle(_course);

            var dialogResult = await this._contentDialogService.ShowConfirmationDialog(Resources.RemoveStudentFromCourseHeader, string.Format(Resources.RemoveStundentFromCourse, _student.FullName(), termTitle), Resources.Remove, Resources.Cancel);

            if (dialogResult == DrateTo.ServiceInterfaces.DialogResult.Primary)
            {
                await this._commandService.LeaveCourse(_course.id, _student.id);

                this.Messenger.Send(new ReloadStudentMasterDetailMessage());
            }
        }

        #region Commands

        /// <summary>
        /// Backing fields for the commands, each created on first access by its property getter.
        /// </summary>
        private RelayCommand _showCommand;

        private RelayCommand _removeStudentFromCourseCommand;

        #endregion
    }
}

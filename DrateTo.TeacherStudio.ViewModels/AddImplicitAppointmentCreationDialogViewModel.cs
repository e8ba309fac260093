/*
 * Base for dialogs that attach an action to one lesson of a course; the subclass supplies the
 * actual save through PerformSave and may add updates and navigation. Init must run first: it
 * takes the course and lesson given by the caller or, when either is null, shows a picker and
 * preselects the first course or the first of today's lessons. Changing the course or date reloads
 * that day's lessons and preselects the first. Saving uses the selected lesson, or creates an ad
 * hoc lesson on the selected date when there is none, then calls PerformSave and SendUpdates,
 * closes the dialog and navigates.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public abstract class AddImplicitAppointmentCreationDialogViewModel : ObservableRecipient
    {
        private readonly IDataService _dataService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly IModelFactory _modelFactory;
        private readonly INavigationService _navigationService;
        private readonly ICommandService _commandService;
        private ObservableCollection<CourseViewModel> _courses;
        private CourseViewModel _selectedCourse;
        private DateTime _selectedDate;
        private ObservableCollection<AppointmentViewModel> _appointments;
        private Appointment _appointment;
        private AppointmentViewModel _selectedAppointment;
        private bool _isSaveRunning;

        public AddImplicitAppointmentCreationDialogViewModel(
            IDataService dataService,
            IRequestScopeFactory requestScopeFactory,
            IModelFactory modelFactory,
            INavigationService navigationService,
            ICommandService commandService)
        {
            _dataService = dataService;
            _requestScopeFactory = requestScopeFactory;
            _modelFactory = modelFactory;
            _navigationService = navigationService;
            _commandService = commandService;
        }

        public virtual void Init(Course course, Appointment appointment)
        {
            // Fields are set directly below rather than through the setters, so no reload or
            // change notification runs during Init.
            if (course == null)
            {
                ShowCourseSelection = true;
                // With no classes at all this is null, and the LoadAppointments call below
                // then yields no lessons.
                _selectedCourse = Courses.FirstOrDefault();
            }
            else
            {
                // Wraps the given course even if it isn't one of the entries in Courses.
                _selectedCourse = _requestScopeFactory.CreateCourse(course);
            }

            _appointment = appointment;
            if (_appointment == null)
            {
                // The course must be settled before this point, since LoadAppointments reads
                // SelectedCourse.
                ShowAppointmentSelection = true;
                _selectedDate = DateTime.Today;
                LoadAppointments(_selectedDate);
                // Null when the course has no lesson today; saving then creates an ad hoc lesson.
                _selectedAppointment = _appointments.FirstOrDefault();
            }
            else
            {
                // With a given lesson the day's list isn't loaded, so Appointments stays null and
                // HasAppointments false until the course or date changes.
                _selectedDate = _appointment.firstDay;
                _selectedAppointment = _requestScopeFactory.CreateAppointment(_appointment);
            }
        }

        public bool ShowCourseSelection { get; private set; }

        public bool ShowAppointmentSelection { get; private set; }

        /// <summary>
        /// Exposed so that subclasses and views can reach the same services.
        /// </summary>
        public IModelFactory ModelFactory => _modelFactory;
        public IRequestScopeFactory RequestScopeFactory => _requestScopeFactory;
        public IDataService DataService => _dataService;
        public INavigationService NavigationService => _navigationService;
        public ICommandService CommandService => _commandService;

        public ObservableCollection<CourseViewModel> Courses
        {
            get
            {
                if (_courses == null)
                {
                    _courses = new ObservableCollection<CourseViewModel>();
                    // Only non-hidden courses without terms, ordered by title with
                    // NaturalSortComparer and built once per instance.
                    foreach (var course in _dataService.GetCourses(false, false).OrderBy(course => course.title, new NaturalSortComparer<string>()))
                    {
                        _courses.Add(_requestScopeFactory.CreateCourse(course));
                    }
                }

                return _courses;
            }
        }

        public CourseViewModel SelectedCourse
        {
            get => _selectedCourse;
            set
            {
                if (_selectedCourse == value)
                {
                    return;
                }

                // The new course is stored before the reload, because the reload reads
                // SelectedCourse.
                SetProperty(ref _selectedCourse, value, nameof(SelectedCourse));
                SelectedCourseChanged();
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        public ObservableCollection<AppointmentViewModel> Appointments => _appointments;

        public DateTime SelectedDate
        {
            get => _selectedDate;
            set
            {
                // Only the day counts: moving from 09:00 to 15:00 on the same day changes nothing,
                // and the stored value is always at midnight.
                if (_selectedDate.Date == value.Date)
                {
                    return;
                }

                SetProperty(ref _selectedDate, value.Date, nameof(SelectedDate));
                ResetAppointments();
            }
        }

        /// <summary>
        /// False both before any load and for a day without lessons.
        /// </summary>
        public bool HasAppointments => _appointments != null && _appointments.Count > 0;

        public AppointmentViewModel SelectedAppointment
        {
            get => _selectedAppointment;
            set
            {
                if (_selectedAppointment == value)
                {
                    return;
                }

                SetProperty(ref _selectedAppointment, value, nameof(SelectedAppointment));
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        public bool IsSaveRunning
        {
            get => _isSaveRunning;
            set
            {
                // Refreshing the command disables the save button while a save runs, so a second
                // save can't be started from it.
                SetProperty(ref _isSaveRunning, value, nameof(IsSaveRunning));
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        public bool SelectedCourseHasStudents => SelectedCourse.HasStudents;

        private RelayCommand _saveCommand;

        public RelayCommand SaveCommand =>
            _saveCommand ??= new RelayCommand(SaveCommandExecute, CanSaveCommand);
        

        /// <summary>
        /// Allowed when no save is running and either the day has no lessons, in which case an ad
        /// hoc lesson is made, or one is selected; a day with lessons but none selected blocks
        /// saving.
        /// </summary>
        protected virtual bool CanSaveCommand()
        {
            return !IsSaveRunning && (!HasAppointments || (SelectedAppointment != null));
        }

        private async void SaveCommandExecute()
        {
            IsSaveRunning = true;
            try
            {
                var course = SelectedCourse.Course;
                Appointment appointment;
                if (_selectedAppointment == null)
                {
                    // The last argument tells the service whether this dialog is a grade dialog.
                    appointment = await _commandService.CreateAdHocLesson(course.id, SelectedDate, this is AddGradeDialogViewModel);
                    // The new lesson changes the course's schedule, so listeners are told before
                    // the subclass saves.
                    Messenger.Send(new CourseAppointmentsChangedMessage(course));
                    Messenger.Send(new UpdateScheduleMessage());
                }
                else
                {
                    appointment = _selectedAppointment.Appointment;
                    if (this is AddGradeDialogViewModel)
                    {
                        // Only the grade dialog fills in missing attendances for an existing
                        // lesson; a new ad hoc lesson gets the flag above instead.
                        await _commandService.CreateMissingAttendances(course.id, appointment.id);
                    }
                }

                // Order: save, broadcast updates, close, then navigate. IsSaveRunning is reset
                // even if an await throws.
                await PerformSave(course, appointment);
                SendUpdates();
                Messenger.Send(new CloseDialogMessage(this));
                NavigateToConcreteView(course, appointment);
            }
            catch (Exception)
            {
                // The dialog stays open so that saving can be tried again.
            }
            finally
            {
                IsSaveRunning = false;
            }
        }

        /// <summary>
        /// Called once the lesson is known; an exception here skips the updates, closing and
        /// navigation.
        /// </summary>
        protected abstract System.Threading.Tasks.Task PerformSave(Models.Course course, Models.Appointment appointment);

        /// <summary>
        /// Does nothing by default; subclasses override it to open the view for the saved lesson.
        /// </summary>
        protected virtual void NavigateToConcreteView(Course course, Appointment appointment)
        {
        }

        private RelayCommand _cancelSaveCommand;

        public RelayCommand CancelSaveCommand => _cancelSaveCommand ??= new RelayCommand(cancelSaveCommandExecute);

        private void cancelSaveCommandExecute()
        {
            Messenger.Send(new CloseDialogMessage(this));
        }

        /// <summary>
        /// Empty by default; called after PerformSave succeeds and before the dialog closes.
        /// </summary>
        public virtual void SendUpdates()
        {
        }

        private void ResetAppointments()
        {
            // Empties the old collection so a view still bound to it shows nothing before the new
            // one replaces it.
            _appointments?.Clear();
            _appointments = null;
            _selectedAppointment = null;
            LoadAppointments(_selectedDate);
            // Picks the first lesson of the day, or null when there is none.
            _selectedAppointment = _appointments.FirstOrDefault();

            // The fields were set directly, so the views are told about all three here.
            OnPropertyChanged(nameof(Appointments));
            OnPropertyChanged(nameof(HasAppointments));
            OnPropertyChanged(nameof(SelectedAppointment));
        }

        /// <summary>
        /// An override replaces the reload unless it calls this base method.
        /// </summary>
        protected virtual void SelectedCourseChanged()
        {
            ResetAppointments();
        }

        private void LoadAppointments(DateTime date)
        {
            // With no course an empty list is made, so the callers' FirstOrDefault never meets a
            // null collection.
            if (SelectedCourse == null)
            {
                _appointments = new ObservableCollection<AppointmentViewModel>();
                OnPropertyChanged(nameof(Appointments));
                return;
            }

            _appointments = new ObservableCollection<AppointmentViewModel>(
                _dataService.GetAppointments(SelectedCourse.Course)
                    .Where(appointment_ => appointment_.firstDay == date)
                    .Select(appointment => _requestScopeFactory.CreateAppointment(SelectedCourse.Course, appointment))
                    .ToList());
            OnPropertyChanged(nameof(Appointments));
        }
    }
}

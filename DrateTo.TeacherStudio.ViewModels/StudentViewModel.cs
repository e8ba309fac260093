/*
 * Presents one Student record to views. Init stores the record; the phone, email, contact and
 * course collections are fetched from the data service on first read and then kept. Display, sort
 * and birthday strings come from the record and the settings service, which decides name order and
 * whether pictures show. The picture is loaded under a semaphore, converted to an image source and
 * announced through the dispatcher. Remark edits and deletion go through the command service, and
 * their failures are shown in a message box. A comparer and a static helper apply the same naming
 * and sorting rules to plain Student records.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Init must run before any member that reads the record, because _student starts as null and
    /// most properties dereference it.
    /// </summary>
    public class StudentViewModel : ObservableRecipient, ISelectable, INavigationViewModel
    {
        #region data
        private Student _student = null;

        private readonly IDataService _dataService;
        private readonly INavigationService _navigationService;
        private readonly IMapService _mapService;
        protected readonly IMessageBoxService _messageBoxService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly ICommandService _commandService;
        private readonly IPlatformService _platformService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IBase64ByteToImageSourceService _base64ByteToImageSourceService;
        private readonly IFlyoutService _flyoutService;
        private readonly IDispatcherService _dispatcherService;
        #endregion

        #region constructor
        public StudentViewModel(IDataService dataService, INavigationService navigationService, IMapService mapService, IMessageBoxService messageBoxService, IRequestScopeFactory requestScopeFactory, ITeacherStudioSettingsService settingsService, IBase64ByteToImageSourceService base64ByteToImageSourceService, IFlyoutService flyoutService, IDispatcherService dispatcherService, ICommandService commandService, IPlatformService platformService)
        {
            _dataService = dataService;
            _navigationService = navigationService;
            _mapService = mapService;
            _messageBoxService = messageBoxService;
            _requestScopeFactory = requestScopeFactory;
            _settingsService = settingsService;
            _flyoutService = flyoutService;
            _base64ByteToImageSourceService = base64ByteToImageSourceService;
            _dispatcherService = dispatcherService;
            _commandService = commandService;
            _platformService = platformService;
        }

        /// <summary>
        /// A record that already carries a non-empty picture is marked as queried, so LoadPicture
        /// converts that text instead of asking the data service again. Only the two display-name
        /// properties are raised here.
        /// </summary>
        public void Init(Student student)
        {
            _student = student;
            if( ! string.IsNullOrEmpty(_student.picture))
            {
                _pictureQueried = true;
            }
            OnPropertyChanged(nameof(DisplayFirstName));
            OnPropertyChanged(nameof(DisplayLastName));
        }

        #endregion  // constructor


        #region properties
        public ICommandService CommandService { get => _commandService; }
        public IFlyoutService FlyoutService => _flyoutService;
        public IDataService DataService => _dataService;
        public INavigationService NavigationService => _navigationService;
        public Student Student => _student;

        protected IRequestScopeFactory RequestScopeFactory => _requestScopeFactory;

        private ObservableCollection<PhoneContactViewModel> _phoneContacts = null;
        public IList<PhoneContactViewModel> PhoneContacts
        {
            get
            {
                // Built and filled from the data service on the first read, then cached; later
                // reads return the same collection and do not ask the data service again.
                // EmailContacts, Contacts and Courses follow the same pattern.
                if (_phoneContacts == null)
                {
                    _phoneContacts = new ObservableCollection<PhoneContactViewModel>();
                    foreach (var c in _dataService.GetPhoneContacts(_student))
                    {
                        _phoneContacts.Add(_requestScopeFactory.CreatePhone(c, false));
                    }
                }

                return _phoneContacts;
            }
        }

        public string DeleteMessage =>
            string.Format(Resources.DeleteStudentMessage, DisplayName);

        private ObservableCollection<EmailContactViewModel> _emailContacts = null;
        public IList<EmailContactViewModel> EmailContacts
        {
            get
            {
                if (_emailContacts == null)
                {
                    _emailContacts = new ObservableCollection<EmailContactViewModel>();
                    foreach (var c in _dataService.GetEmailContacts(_student))
                    {
                        _emailContacts.Add(_requestScopeFactory.CreateEmail(c, false));
                    }
                }

                return _emailContacts;
            }
        }

        private ObservableCollection<ContactBaseViewModel> _contacts = null;
        public IList<ContactBaseViewModel> Contacts
        {
            get
            {
                if (_contacts == null)
                {
                    _contacts = new ObservableCollection<ContactBaseViewModel>();
                    // Contacts are ordered by contactType ascending; OrderBy is stable, so
                    // contacts of equal type keep the order the data service returned.
                    foreach (var c in _dataService.GetContacts(_student).OrderBy(contact_ => contact_.contactType))
                    {
                        _contacts.Add(_requestScopeFactory.CreateContact(c, false));
                    }
                }

                return _contacts;
            }
        }

        private ObservableCollection<CourseViewModel> _courses = null;
        public ObservableCollection<CourseViewModel> Courses
        {
            get
            {
                if (_courses == null)
                {
                    _courses = new ObservableCollection<CourseViewModel>();
                    foreach (var c in _dataService.GetCourses(_student, false))
                    {
                        _courses.Add(_requestScopeFactory.CreateCourse(c));
                    }
                }

                return _courses;
            }
        }

        /// <summary>
        /// Reading HasCourse, HasSingleCourse or HasMultipleCourses fills Courses from the data
        /// service if it has not been read yet.
        /// </summary>
        public bool HasCourse => Courses.Count > 0;

        public bool HasSingleCourse => Courses.Count == 1;

        public bool HasMultipleCourses => Courses.Count > 1;

        public string FirstName => _student.firstName;

        public string LastName => _student.lastName;

        /// <summary>
        /// With ShowStudentsLastNameFirst on, the two display properties swap. First name Anna and
        /// last name Berg give DisplayFirstName Berg and DisplayLastName Anna.
        /// </summary>
        public string DisplayFirstName => _settingsService.ShowStudentsLastNameFirst ? _student.lastName : _student.firstName;

        public string DisplayLastName => _settingsService.ShowStudentsLastNameFirst ? _student.firstName : _student.lastName;

        public string Remark
        {
            get => _student.remark;
            // Setting an equal value does nothing. A different value starts an asynchronous save
            // that is not awaited, so Remark keeps returning the old text until the save finishes
            // and replaces _student; a failed save is shown and the old text stays.
            set
            {
                if (_student.remark == value)
                {
                    return;
                }

                _ = UpdateStudentRemark(value);
            }
        }

        /// <summary>
        /// The command service returns the updated record, which replaces _student as a whole.
        /// Remark is raised after success and after failure alike, so a view bound to a rejected
        /// edit reads the record again and shows the unchanged text.
        /// </summary>
        private async Task UpdateStudentRemark(string remark)
        {
            try
            {
                _student = await _commandService.UpdateStudentRemark(_student.id, remark);
            }
            catch (Exception e)
            {
                await _messageBoxService.ShowAsync(e.Message, Resources.StudentGeneralRemarks);
            }
            OnPropertyChanged(nameof(Remark));
        }

        /// <summary>
        /// Concatenation treats null as empty, so this is false only when both names are null or
        /// empty.
        /// </summary>
        public bool HasName =>
            ! string.IsNullOrEmpty(FirstName + LastName);

        public string Title => DisplayName;

        public string DisplayName => StudentViewModelHelper.GetDisplayName(_student, _settingsService);

        public string Subtitle => string.Empty;

        public string Initials => _student.Initials();


        public bool HasAddress => ! string.IsNullOrEmpty(Address);

        /// <summary>
        /// Id reads studentId, a different field from the id that the command and navigation calls
        /// use.
        /// </summary>
        public string Id => Student.studentId;

        public bool HasId => !string.IsNullOrEmpty(Id);

        public bool HasBirthday => Student.GetBirthday().HasValue;

        public string DisplayBirthday
        {
            get
            {
                // Returns an empty string when the raw birthday is null or cannot be turned into a
                // date. Otherwise it uses the short date pattern "d" of the current culture.
                if(Student.birthday == null || !Student.GetBirthday().HasValue)
                {
                    return string.Empty;
                }

                return Student.GetBirthday().Value.ToString("d");
            }
        }

        public string Color => "#3B3B3B";

        public string Address => _student.address;

        private object? _imageSource = null;

        private bool _pictureQueried = false;

        /// <summary>
        /// Stores the given picture, which may be null, and marks it as queried so that LoadPicture
        /// will not fetch it. An image source that was already built is not cleared here.
        /// </summary>
        public void SetPicture(string? picture)
        {
            _student.picture = picture;
            _pictureQueried = true;
        }

        /// <summary>
        /// Initial count 1 lets only one LoadPicture run at a time, so concurrent callers do not
        /// query the data service for the picture twice.
        /// </summary>
        private SemaphoreSlim _mutex = new SemaphoreSlim(1);
        public async Task<object?> LoadImageSource()
        {
            // A cached image is returned at once. Otherwise the result stays null when pictures
            // are switched off or the conversion gives null.
            if (_imageSource == null)
            {
                await LoadPicture(true);
            }

            return _imageSource;
        }

        public async Task LoadPicture(bool createImageSource = true)
        {
            await _mutex.WaitAsync();
            try
            {
                // While ShowStudentsPictures is off, nothing is fetched or converted and
                // _imageSource keeps its value.
                if (_settingsService.ShowStudentsPictures)
                {
                    if ( ! _pictureQueried)
                    {
                        // The flag is set only after the fetch returns. If GetPictureAsync throws,
                        // the finally block still releases the semaphore and a later call tries
                        // the fetch again.
                        _student.picture = await _dataService.GetPictureAsync(_student);
                        _pictureQueried = true;
                    }

                    // With createImageSource false, only the picture text is fetched, for example
                    // to fill the record ahead of display.
                    if (createImageSource)
                    {
                        _imageSource = await GetImageSource();
                        // Change notifications go out only for a non-null image, and they are
                        // posted through the dispatcher service rather than raised directly on the
                        // current thread.
                        if (_imageSource != null)
                        {
                            _dispatcherService.BeginInvoke(() =>
                            {
                                OnPropertyChanged(nameof(ImageSource));
                                OnPropertyChanged(nameof(HasImage));
                            });
                        }
                    }
                }
            }
            finally
            {
                _mutex.Release();
            }
        }

        public object? ImageSource
        {
            get
            {
                // The load is started without being awaited, so the first read returns null. The
                // notification that LoadPicture posts later makes the binding read the property
                // again.
                if (_imageSource == null)
                {
                    LoadPicture();
                }
                return _imageSource;
            }
        }

        /// <summary>
        /// The service's result is returned as it comes. GlobalConstants.AvatarSize (140) is passed
        /// to the service unchanged.
        /// </summary>
        private async Task<object?> GetImageSource() => await _base64ByteToImageSourceService.ConvertAsync(_student.picture, null, GlobalConstants.AvatarSize);

        /// <summary>
        /// Checks the picture text, not the converted image, so this is true once a picture string
        /// exists, even before any conversion has run.
        /// </summary>
        public bool HasImage => !string.IsNullOrEmpty(_student.picture);

        public string? SortName
        {
            get
            {
                // Unless SortByFirstName is set, the last name is the sort key.
                if ( ! _settingsService.SortByFirstName)
                {
                    return LastName;
                }
                return FirstName;
            }
        }

        private RelayCommand? _showCommand = null;
        /// <summary>
        /// Commands are created on first read and reused after that; the other commands in this
        /// class follow the same pattern.
        /// </summary>
        public RelayCommand ShowCommand => _showCommand ?? (_showCommand = new RelayCommand(showCommandExecute));

        protected virtual void showCommandExecute()
        {
            // Picks the course to open: visible courses (isHidden false) come before hidden ones,
            // then titles run in descending order. For visible Math and Art and hidden Zoo, Math
            // is chosen. If there is no course, null is passed to navigation.
            var course = _dataService.GetCourses(_student, false, true).OrderBy(course_ => course_.isHidden).ThenByDescending(course_ => course_.title).FirstOrDefault();
            _navigationService.NavigateToStudent(course, Student, "Views.StudentInCourseGradesView");
        }

        private bool _isSelected = false;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        #endregion  // properties

        #region EditCommand
        private RelayCommand? _editCommand = null;

        public RelayCommand EditCommand =>
            _editCommand ?? (_editCommand = new RelayCommand(executeEditCommand));

        private void executeEditCommand()
        {
            // The edit view receives the record's id; the name and address edit views below are
            // opened with no parameter.
            _navigationService.Navigate("Views.EditStudentView", _student.id, false);
        }
        #endregion  // EditCommand

        #region EditNameCommand
        private RelayCommand? _editNameCommand = null;

        public RelayCommand EditNameCommand =>
            _editNameCommand ?? (_editNameCommand = new RelayCommand(executeEditNameCommand));

        private void executeEditNameCommand()
        {
            _navigationService.Navigate("Views.EditStudentNameView", null, false);
        }
        #endregion  // EditNameCommand

        #region EditAddressCommand
        private RelayCommand? _editAddressCommand = null;

        public RelayCommand EditAddressCommand =>
            _editAddressCommand ?? (_editAddressCommand = new RelayCommand(executeEditAddressCommand));

        private void executeEditAddressCommand()
        {
            _navigationService.Navigate("Views.EditAddressView", null, false);
        }
        #endregion  // EditAddressCommand

        #region FindAddressCommand
        private RelayCommand? _findAddressCommand = null;
        public RelayCommand FindAddressCommand => _findAddressCommand ?? (_findAddressCommand = new RelayCommand(executeFindAddressCommand, canFindAddressCommand));

        /// <summary>
        /// Enabled only on a mobile platform and when the record has a non-empty address.
        /// </summary>
        private bool canFindAddressCommand() => _platformService.IsMobile && HasAddress;

        private void executeFindAddressCommand()
        {
            _mapService.Search(Address);
        }
        #endregion  // FindAddressCommand

        #region DeleteCommand
        private RelayCommand? _deleteCommand = null;
        public RelayCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new RelayCommand(DeleteCommandExecute));

        /// <summary>
        /// A failed delete is shown and the page stays open.
        /// </summary>
        protected virtual async void DeleteCommandExecute()
        {
            // The confirmation flyout is closed before the delete is awaited, so it is already
            // gone when the error box or the back navigation follows.
            _flyoutService.CloseFlyout(DialogResult.OK);
            try
            {
                await _commandService.DeleteStudent(_student.id);
            }
            catch (Exception e)
            {
                await _messageBoxService.ShowAsync(e.Message, Resources.DeleteStudentHeader);
                return;
            }
            _navigationService.RemoveFromBackStack("Views.StudentView");
            _navigationService.RemoveFromBackStack("Views.StudentView");
            _navigationService.GoBack();
        }
        #endregion  // DeleteCommand

        #region ShowRemoveStudentCommand
        private RelayCommand<object>? _showRemoveStudentCommandFlyout = null;
        /// <summary>
        /// The command parameter is the element the flyout is anchored to; this view model becomes
        /// the flyout's data, shown with the named template.
        /// </summary>
        public RelayCommand<object> ShowRemoveStudentCommandFlyout => _showRemoveStudentCommandFlyout ?? (_showRemoveStudentCommandFlyout = new RelayCommand<object>(ShowRemoveStudentCommandFlyoutExecute));

        private void ShowRemoveStudentCommandFlyoutExecute(object? frameworkElement)
        {
            _flyoutService.ShowFlyout(frameworkElement, this, "RemoveStudentTemplate", Resources.RemoveStudentFromCourse, null);
        }
        #endregion  // ShowRemoveStudentCommand

        #region ShowDeleteStudentCommand
        private RelayCommand<object>? _showDeleteStudentCommandFlyout = null;
        public RelayCommand<object> ShowDeleteStudentCommandFlyout => _showDeleteStudentCommandFlyout ?? (_showDeleteStudentCommandFlyout = new RelayCommand<object>(ShowDeleteStudentCommandFlyoutExecute));

        private void ShowDeleteStudentCommandFlyoutExecute(object? frameworkElement)
        {
            _flyoutService.ShowFlyout(frameworkElement, this, "DeleteStudentTemplate", Resources.DeleteStudentHeader, null);
        }
        #endregion  // ShowDeleteStudentCommand
    }
    #region StudentViewModelComparer
    /// <summary>
    /// Orders view models by their underlying records through StudentHelper.Compare. The name,
    /// id-first and gender options are fixed when the comparer is constructed.
    /// </summary>
    class StudentViewModelComparer : IComparer<StudentViewModel>
    {
        bool _sortByFirstName = false;
        bool _sortByIdFirst = false;
        GenderSortingStrategy _genderSortingStrategy = GenderSortingStrategy.Ignore;

        public StudentViewModelComparer(bool sortByFirstName, bool sortByIdFirst, GenderSortingStrategy genderSortingStrategy)
        {
            _sortByFirstName = sortByFirstName;
            _sortByIdFirst = sortByIdFirst;
            _genderSortingStrategy = genderSortingStrategy;
        }

        public int Compare(StudentViewModel? x, StudentViewModel? y)
        {
            return StudentHelper.Compare(x.Student, y.Student, _sortByFirstName, _sortByIdFirst, _genderSortingStrategy);
        }
    }
    #endregion

    public static class StudentViewModelHelper
    {
        public static bool HasName(Student student)
        =>
            ! string.IsNullOrEmpty(student.firstName + student.lastName);

        /// <summary>
        /// For Anna Berg with studentId 17, the name is "Berg, Anna" when the last name comes first
        /// and "Anna Berg" otherwise. With SortByIdFirst on, " - 17" is appended, as in "Berg, Anna
        /// - 17". A record with no name gets the localized unknown-name text, still followed by the
        /// id when one is set.
        /// </summary>
        public static string GetDisplayName(Student student, ITeacherStudioSettingsService settingsService)
        {
            string displayName = HasName(student) ? (settingsService.ShowStudentsLastNameFirst ? student.lastName + ", " + student.firstName : student.firstName + " " + student.lastName) : Resources.UnknownName;

            if (settingsService.SortByIdFirst && !string.IsNullOrEmpty(student.studentId))
            {
                displayName += " - " + student.studentId;
            }

            return displayName;
        }

        public static IEnumerable<Student> GetSortedStudents(IEnumerable<Student> students, ITeacherStudioSettingsService settingsService)
        {
            return StudentHelper.GetSortedStudents(students, settingsService.SortByFirstName, settingsService.SortByIdFirst, (GenderSortingStrategy)settingsService.GenderSortingStrategy);
        }
    }


}

/*
 * Backs a dialog that adds a new student to one course by first and last name. The course comes
 * from Init or, when none is given, from a course picker. The name and course setters re-query
 * both commands, and each can-execute check runs ValidateName, which also shows a warning when a
 * student with the same name already exists. Add and Edit both create the student with undefined
 * gender and broadcast the change; Edit then opens the student's edit view, while Cancel may offer
 * to add the last entered student before closing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class AddStudentToCourseViewModel : ObservableRecipient
    {
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly INavigationService _navigationService;
        private readonly IDataService _dataService;
        private readonly IPlatformService _platformService;
        private readonly ICommandService _commandService;
        private string _validationErrorText;
        private bool _hasValidationError;
        private IList<Student> _students;
        private CourseViewModel _selectedCourse;
        private ObservableCollection<CourseViewModel> _courses;
		private bool _showCourseSelection;
		private IContentDialogService _contentDialogService;
		private IMessageBoxService _messageBoxService;

		public AddStudentToCourseViewModel(
            IRequestScopeFactory requestScopeFactory, 
            IDataService dataService, 
            INavigationService navigationService, 
            IPlatformService platformService,
            IContentDialogService contentDialogService,
            IMessageBoxService messageBoxService,
            ICommandService commandService)
        {
            _requestScopeFactory = requestScopeFactory;
            _dataService = dataService;
            _navigationService = navigationService;
            _platformService = platformService;
			_contentDialogService = contentDialogService;
			_messageBoxService = messageBoxService;
			_commandService = commandService;
        }

        public void Init(Course course)
        {
            // With a given course the picker is hidden and the matching entry in Courses is
            // selected by id; if the course isn't in that list, SelectedCourse stays null and both
            // commands stay disabled.
            ShowCourseSelection = course == null;
            if (course != null)
            {
                SelectedCourse = Courses.FirstOrDefault(item => item.Course.id == course.id);
            }
        }

        /// <summary>
        /// Built on first read, unsorted, unlike the other dialogs; the selected course is one of them.
        /// </summary>
        public ObservableCollection<CourseViewModel> Courses => _courses ??=
            new ((_dataService.GetCourses(false, false)
                .Select(course => _requestScopeFactory.CreateCourse(course)).ToList()));

        /// <summary>
        /// All students, loaded once and kept until Reset clears them, so the next check also sees
        /// the student just added.
        /// </summary>
        public IList<Student> Students => _students ??= _dataService.GetStudents();

        public string ValidationErrorText
        {
            get => _validationErrorText;
            set => SetProperty(ref _validationErrorText, value, nameof(ValidationErrorText));
        }

        public bool HasValidationError
        {
            get => _hasValidationError;
            set
            {
                SetProperty(ref _hasValidationError, value, nameof(HasValidationError));
                // Clearing the flag also empties the text, so a stale warning doesn't stay on
                // screen.
                if (!HasValidationError)
                {
                    ValidationErrorText = string.Empty;
                }
            }
        }

        private string _firstName = string.Empty;
        public string FirstName
        {
            get => _firstName;
            set
            {
                if (_firstName == value)
                {
                    return;
                }

                // Each keystroke re-runs both can-execute checks, and with them the name
                // validation.
                SetProperty(ref _firstName, value, nameof(FirstName));
                AddCommand.NotifyCanExecuteChanged();
                EditCommand.NotifyCanExecuteChanged();
            }
        }

        private string _lastName = string.Empty;
        public string LastName
        {
            get => _lastName;
            set
            {
                if (_lastName == value)
                {
                    return;
                }

                SetProperty(ref _lastName, value, nameof(LastName));
                AddCommand.NotifyCanExecuteChanged();
                EditCommand.NotifyCanExecuteChanged();
            }
        }

        public CourseViewModel SelectedCourse
        {
            get => _selectedCourse;
            set
            {
                // No equality check here, so every set re-queries both commands.
                SetProperty(ref _selectedCourse, value, nameof(SelectedCourse));
                AddCommand.NotifyCanExecuteChanged();
                EditCommand.NotifyCanExecuteChanged();
            }
        }

        public bool ShowCourseSelection
        {
            get => _showCourseSelection;
            set => SetProperty(ref _showCourseSelection, value, nameof(ShowCourseSelection));
        }

        /// <summary>
        /// The student created by the last Add or Edit; Add sets it to null before it starts.
        /// </summary>
        public Student NewStudent { get; private set; }

        private RelayCommand _addCommand;

        public RelayCommand AddCommand =>
            _addCommand ??= new RelayCommand(addCommandExecute, canAddCommand);

        private bool canAddCommand()
        {
            // A duplicate name doesn't block this; only an empty name or a missing course does.
            return ValidateName() && _selectedCourse != null;
        }

        private async void addCommandExecute()
        {
            // Cleared first so that a failed check leaves no student from an earlier add.
            NewStudent = null;
            if (canAddCommand())
            {
				NewStudent = await _commandService.AddNewStudentToCourse(FirstName, LastName, _selectedCourse.Course, Gender.Undefined);
                Messenger.Send(new StudentChangedMessage(NewStudent, _selectedCourse.Course, StudentChange.Added));
				// Clearing the names disables both commands until a new name is typed.
				Reset();
            }
        }

        private RelayCommand _editCommand;

        public RelayCommand EditCommand =>
            _editCommand ??= new RelayCommand(executeEditCommand, canEditCommand);

        private bool canEditCommand()
        {
            return ValidateName() && _selectedCourse != null;
        }

        /// <summary>
        /// Adds the student to the selected class first, then opens the new student in
        /// EditStudentView, which takes the student's id.
        /// </summary>
        private async void executeEditCommand()
        {
            // Uses the same check as Add, which gives the same result as canEditCommand.
            if (!canAddCommand())
                return;
            NewStudent = await _commandService.AddNewStudentToCourse(FirstName, LastName, _selectedCourse.Course, Gender.Undefined);
            Messenger.Send(new StudentChangedMessage(NewStudent, _selectedCourse.Course, StudentChange.Added));
            Reset();
            // Reset has cleared the names, but NewStudent still holds the created student.
            _navigationService.Navigate("Views.EditStudentView", NewStudent.id);
        }

        private RelayCommand _cancelCommand;

        public RelayCommand CancelCommand =>
            _cancelCommand ??= new RelayCommand(CancelCommandExecute);

        private async void CancelCommandExecute()
        {
            // Asks only when both names and a course are present; a duplicate name still triggers
            // the question.
            if (!string.IsNullOrEmpty(_firstName) && !string.IsNullOrEmpty(_lastName) && _selectedCourse != null)
            {
				if (await _messageBoxService.ShowAsync(
                    string.Format(Localization.Resources.AddLastEnteredStudentMessage, _firstName, _lastName),
                    Localization.Resources.AddLastEnteredStudentTitle,
						MessagingButtons.YesNo) == MessagingResult.Yes)
                {
                    // Execute starts the async handler without waiting for it, so the dialog below
                    // is cancelled once the add has started, not after it has finished.
                    AddCommand.Execute(null);
                }
            }
            _contentDialogService.Cancel();
        }

        private bool ValidateName()
        {
            // Empty names disable the commands but show no warning.
            if (string.IsNullOrEmpty(_firstName) || string.IsNullOrEmpty(_lastName))
            {
                HasValidationError = false;
                return false;
            }
            // Names are compared case-insensitively through ToLower, so a name typed in lower case
            // matches a stored name in mixed case.
            if (Students.Any(student =>
                    student.firstName.ToLower() == _firstName.ToLower() &&
                    student.lastName.ToLower() == _lastName.ToLower()))
            {
                ValidationErrorText = Localization.Resources.ValidationErrorStudentWithNameExists;
                HasValidationError = true;
                // Returns true: a duplicate only shows the warning and doesn't stop the student
                // being added.
                return true;
            }

            HasValidationError = false;
            return true;
        }

        private void Reset()
        {
            // Makes Students reload on the next validation.
            _students = null;
            FirstName = string.Empty;
            LastName = string.Empty;
        }
    }
}

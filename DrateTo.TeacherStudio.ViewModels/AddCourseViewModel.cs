/*
 * Backs the dialog that creates a course, either from scratch or by copying another course along
 * with its students and grade tree if chosen. Title, grading system and the import switches feed
 * SaveCommand's can-execute check, so each of those setters re-raises it. Entering import mode
 * selects the first listed course, and while in that mode the selected course's grading system is
 * copied into GradingSystem. Save calls ImportCourse or AddCourse depending on whether an import
 * course with a Course is selected, broadcasts the new course, and the dialog is then closed
 * through a CloseDialogMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;
using Microsoft.Extensions.Logging;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class AddCourseViewModel : ObservableRecipient
    {
        private string _title;
        private readonly IDataService _dataService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ICommandService _commandService;
        private readonly IQueryService _queryService;
        private string _color;
        /// <summary>
        /// Static, so the color list is built once and shared by every instance of the dialog.
        /// </summary>
        private static List<CourseColor> _colorCache = null;
        private CourseColor _courseColor;
        private bool _isInImportFromCourseMode;
        private CourseViewModel _selectedImportCourse = null;
        ObservableCollection<CourseViewModel> _courses;
        private bool _importStudents;
        private bool _importGradeTree;
        /// <summary>
        /// Static cache shared by all instances and filled on the first read of GradingSystems.
        /// </summary>
        private static List<GradingSystemEnum> _gradingSystemsCache = null;
        private GradingSystemEnum _gradingSystem;

        public AddCourseViewModel(
            IDataService dataService,
            IRequestScopeFactory requestScopeFactory,
            IMessageBoxService messageBoxService,
            ICommandService commandService,
            IQueryService queryService)
        {
            _dataService = dataService;
            _requestScopeFactory = requestScopeFactory;
            _messageBoxService = messageBoxService;
            _commandService = commandService;
            _queryService = queryService;
            // Goes through the property setter so that Color is derived as well; the dialog starts
            // on the first enum color.
            CourseColor = CourseColors.First();
        }

        /// <summary>
        /// Lists every grading system except Unknown, ordered by its GetTitle text, so Unknown
        /// can't be picked from this list.
        /// </summary>
        public List<GradingSystemEnum> GradingSystems =>
            _gradingSystemsCache ??= EnumExtensions.AsList<GradingSystemEnum>()
                .Where(gradingSystem => gradingSystem != GradingSystemEnum.Unknown)
                .OrderBy(gradingSystem => gradingSystem.GetTitle())
                .ToList();

        public GradingSystemEnum GradingSystem
        {
            get => _gradingSystem;
            set
            {
                _gradingSystem = value;
                OnPropertyChanged(nameof(GradingSystem));
                // The save check depends on the grading system, so the button state is refreshed
                // on every assignment, even of the same value.
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        public CourseViewModel SelectedImportCourse
        {
            get => _selectedImportCourse;
            set
            {
                if (_selectedImportCourse == value)
                {
                    return;
                }

                // Kept because a null new selection copies the grading system from the course that
                // was selected before.
                var previousSelection = _selectedImportCourse;
                SetProperty(ref _selectedImportCourse, value, nameof(SelectedImportCourse));
                // Outside import mode the grading system stays as the user chose it.
                if (IsInImportFromCourseMode)
                {
                    GradingSystem = SelectedImportCourse != null
                        ? SelectedImportCourse.EditGradingTree.GradingSystem
                        : previousSelection.EditGradingTree.GradingSystem;
                }
            }
        }

        public bool IsInImportFromCourseMode
        {
            get => _isInImportFromCourseMode;
            set
            {
                // True only on a change from false to true, so setting true again doesn't reselect
                // the first course.
                var switchedMode = !_isInImportFromCourseMode && value;
                SetProperty(ref _isInImportFromCourseMode, value, nameof(IsInImportFromCourseMode));
                // CanChooseGradingSystem depends on this mode, but SetProperty only announces
                // IsInImportFromCourseMode itself.
                OnPropertyChanged(nameof(CanChooseGradingSystem));

                if (switchedMode)
                {
                    // Because the mode flag is already true here, the SelectedImportCourse setter
                    // also copies this course's grading system into GradingSystem.
                    SelectedImportCourse = Courses.FirstOrDefault();
                }
            }
        }

        public List<CourseColor> CourseColors =>
            _colorCache ??= EnumExtensions.AsList<CourseColor>();

        /// <summary>
        /// Built anew on each read by calling ColorString on each entry, in CourseColors order.
        /// </summary>
        public List<string> CourseColorsAsString =>
            CourseColors.Select(color => color.ColorString()).ToList();

        public CourseColor CourseColor
        {
            get => _courseColor;
            set
            {
                _courseColor = value;
                // Color is the enum member's name after "#", so it follows CourseColor on every
                // set.
                Color = "#" + _courseColor.ToString();
                OnPropertyChanged(nameof(CourseColor));
            }
        }

        public string Color
        {
            get => _color;
            set => SetProperty(ref _color, value, nameof(Color));
        }

        public string Title
        {
            get => _title;
            set
            {
                if (_title == value)
                {
                    return;
                }

                SetProperty(ref _title, value, nameof(Title));
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        public bool ImportStudents
        {
            get => _importStudents;
            set => SetProperty(ref _importStudents, value, nameof(ImportStudents));
        }

        public bool ImportGradeTree
        {
            get => _importGradeTree;
            set
            {
                SetProperty(ref _importGradeTree, value, nameof(ImportGradeTree));
                OnPropertyChanged(nameof(CanChooseGradingSystem));
                // Importing the grade tree lets the save check pass without a grading system, so
                // the button state changes with this flag.
                SaveCommand.NotifyCanExecuteChanged();
            }
        }

        /// <summary>
        /// The grading system can be picked unless the grade tree is imported: import mode on with
        /// ImportGradeTree true gives false, and either flag off gives true.
        /// </summary>
        public bool CanChooseGradingSystem => !IsInImportFromCourseMode || !ImportGradeTree;

        public ObservableCollection<CourseViewModel> Courses
        {
            get
            {
                // Built once per instance on first read; the second GetCourses argument includes
                // hidden courses, unlike the call in IsImportPossible.
                if (_courses == null)
                {
                    _courses = new ObservableCollection<CourseViewModel>(
                        _dataService.GetCourses(false, true)
                            .OrderBy(course => course.title, new NaturalSortComparer<string>())
                            .Select(course => _requestScopeFactory.CreateCourse(course))
                            .ToList());
                }

                return _courses;
            }
        }

        /// <summary>
        /// Queries the data service on every read and counts only non-hidden courses, without
        /// terms.
        /// </summary>
        public bool IsImportPossible => _dataService.GetCourses(includeTerms: false, includeHidden: false).Count > 0;

        private RelayCommand _saveCommand;

        public RelayCommand SaveCommand =>
            _saveCommand ??= new RelayCommand(SaveCommandExecute, CanSaveCommand);

        private bool CanSaveCommand()
        {
            // A title such as "Maths" with GradingSystem Unknown passes only when ImportGradeTree
            // is true; an empty title always fails.
            return !string.IsNullOrEmpty(Title) && (_gradingSystem != GradingSystemEnum.Unknown || ImportGradeTree);
        }

        private async void SaveCommandExecute()
        {
            // Checked again because the command can be executed without the UI having queried
            // CanExecute first.
            if (CanSaveCommand())
            {
                await Save();
                // Save shows its own error box and returns normally, so this message is sent after
                // a failed save too.
                Messenger.Send(new CloseDialogMessage(this));
            }
        }

        private RelayCommand _importFromCourseCommand;

        public RelayCommand ImportFromCourseCommand => _importFromCourseCommand ??= new RelayCommand(ImportFromCourseCommandExecute);

        private void ImportFromCourseCommandExecute()
        {
            // Set first: switching the mode on selects the first course and copies its grading
            // system, so the next line finds the same course and returns early.
            IsInImportFromCourseMode = true;
            SelectedImportCourse = Courses.FirstOrDefault();
            ImportStudents = true;
            // This also turns CanChooseGradingSystem false and lets saving go ahead without a
            // grading system.
            ImportGradeTree = true;
            SaveCommand.NotifyCanExecuteChanged();
        }

        private RelayCommand _cancelImportFromCourseCommand;

        public RelayCommand CancelImportFromCourseCommand => _cancelImportFromCourseCommand ??= new RelayCommand(CancelImportFromCourseCommandExecute);

        private void CancelImportFromCourseCommandExecute()
        {
            // The mode goes off before the selection is cleared, so clearing it doesn't copy a
            // grading system back from the previous course.
            IsInImportFromCourseMode = false;
            SelectedImportCourse = null;
            ImportStudents = false;
            ImportGradeTree = false;
        }

        private RelayCommand _cancelSaveCommand;

        public RelayCommand CancelSaveCommand => _cancelSaveCommand ??= new RelayCommand(CancelSaveCommandExecute);

        private void CancelSaveCommandExecute()
        {
            Messenger.Send(new CloseDialogMessage(this));
        }

        private async Task Save()
        {
            try
            {
                // An import course with a Course leads to ImportCourse with its id and the import
                // flags; with no selection, as after cancelling import, a plain course is added.
                var newCourse = SelectedImportCourse?.Course != null 
                    ? await _commandService.ImportCourse(SelectedImportCourse.Course.id, _title, _color, GradingSystem, ImportStudents, ImportGradeTree)
                                                 // optional mit Noten und Schülern
                    : await _commandService.AddCourse(_title, _color, GradingSystem);
                
                // Both messages carry the same new course object.
                Messenger.Send(new CourseAddedMessage(newCourse));
                Messenger.Send(new ItemAddedMessage(newCourse));
            }
            catch (Exception exception)
            {
                // A failure from either service call ends up here, and the exception message is
                // inserted into the localized description.
                await _messageBoxService.ShowAsync(string.Format(
                        Localization.Resources.AddCourseErrorDescription, exception.Message),
                    Localization.Resources.AddCourseError);
            }
        }
    }
}

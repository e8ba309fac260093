/*
 * Imports students from a CSV file into a chosen course. ImportCommand, or ContinueImport for a
 * file obtained elsewhere, passes the file to ImportFile. ImportFile reads the file with the
 * platform encoding and parses its rows. It keeps rows that have a first and a last name and drops
 * students already in the database. It then reopens an import dialog in a loop, so the selected
 * students can go into courses in several batches until none remain or the user cancels. The
 * course list is loaded lazily and discarded on course added or deleted messages. IsBusy gates
 * ImportCommand.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class ImportStudentsSettingsViewModel : ObservableRecipient
    {
        private readonly IFileOpenPickerService _fileOpenPickerService;
        private readonly INavigationService _navigationService;
        private readonly ICSVParserService _csvParserService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IDataService _dataService;
        private readonly IToastService _toastService;
        private readonly IPlatformService _platformService;
        private readonly IContentDialogService _contentDialogService;
        private readonly IApiContractService _apiContractService;
        private readonly IStorageService _storageService;
        private readonly ILauncherService _launcherService;
        private readonly ICultureService _cultureService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly IMessageBoxService _messageBoxService;
        private readonly ICommandService _commandService;

        /// <summary>
        /// The collections are created here so that bindings and the CollectionChanged hook exist
        /// before any import. The CourseDeleted registration uses a string token, so only Course
        /// messages sent with the "CourseDeleted" token reach OnCourseDeleted.
        /// </summary>
        public ImportStudentsSettingsViewModel(
            IDataService dataService,
            IFileOpenPickerService fileOpenPickerService,
            INavigationService navigationService,
            ICSVParserService csvParserService,
            ITeacherStudioSettingsService settingsService,
            IToastService toastService,
            IPlatformService platformService,
            IContentDialogService contentDialogService,
            IApiContractService apiContractService,
            IStorageService storageService,
            ILauncherService launcherService,
            ICultureService cultureService,
            IRequestScopeFactory requestScopeFactory,
            IMessageBoxService messageBoxService,
            ICommandService commandService)
        {
            _dataService = dataService;
            _fileOpenPickerService = fileOpenPickerService;
            _navigationService = navigationService;
            _csvParserService = csvParserService;
            _settingsService = settingsService;
            _toastService = toastService;
            _platformService = platformService;
            _contentDialogService = contentDialogService;
            _apiContractService = apiContractService;
            _launcherService = launcherService;
            _storageService = storageService;
            _cultureService = cultureService;
            _requestScopeFactory = requestScopeFactory;
            _messageBoxService = messageBoxService;

            _students = new ObservableCollection<StudentToImportViewModel>();
            _selectedStudents = new ObservableCollection<StudentToImportViewModel>();
            _selectedStudents.CollectionChanged += _selectedStudents_CollectionChanged;
            Messenger.Register<CourseAddedMessage>(this, (r, m) => OnCourseAddedMessageReceived(m));
            Messenger.Register<ImportStudentsSettingsViewModel, Course, string>(this, "CourseDeleted", (r, m) => OnCourseDeleted(m));
            _commandService = commandService;
        }

        #region Bindings


        private bool _isBusy;

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // ImportCommand is requeried after the change, so the command is disabled while an
                // import is in progress.
                SetProperty(ref _isBusy, value);
                ImportCommand.NotifyCanExecuteChanged();
            }
        }

        private ObservableCollection<StudentToImportViewModel> _selectedStudents;

        public ObservableCollection<StudentToImportViewModel> SelectedStudents
        {
            get => _selectedStudents;
            set
            {
                // IsAllSelected is derived from this collection's count, so its binding is
                // refreshed as well.
                SetProperty(ref _selectedStudents, value);
                OnPropertyChanged("IsAllSelected");
            }
        }

        private ObservableCollection<CourseViewModel>? _courses;

        public ObservableCollection<CourseViewModel> Courses
        {
            get
            {
                // On first access the courses are loaded, ordered by title with the
                // NaturalSortComparer and wrapped in course view models by the request scope
                // factory. The result stays cached until ClearCourses sets the field back to null.
                return _courses ?? (_courses = new ObservableCollection<CourseViewModel>(_dataService.GetCourses(false, false).OrderBy(course => course.title, new NaturalSortComparer<string>(true)).Select(course => _requestScopeFactory.CreateCourse(course))));
            }
        }

        /// <summary>
        /// Reading Courses here triggers the lazy load if the list isn't cached yet.
        /// </summary>
        public bool HasCourses => Courses.Count > 0;

        private CourseViewModel _selectedCourse;

        public CourseViewModel SelectedCourse
        {
            get => _selectedCourse;
            set => SetProperty(ref _selectedCourse, value);
        }

        private ObservableCollection<StudentToImportViewModel> _students;

        public ObservableCollection<StudentToImportViewModel> Students
        {
            get => _students;
            set => SetProperty(ref _students, value);
        }


        /// <summary>
        /// Three-state value: true when the counts are equal, false when nothing is selected, and
        /// null for a partial selection. With 5 students and 2 selected it returns null. When both
        /// lists are empty it returns true, because the first check wins.
        /// </summary>
        public bool? IsAllSelected
        {
            get
            {
                if (SelectedStudents.Count == Students.Count)
                    return true;
                if (SelectedStudents.Count == 0)
                    return false;
                return null;
            }
            set
            {
                // A null value (the indeterminate state) is ignored. Otherwise everything is
                // deselected first, and for true every student is added back. Each Clear or Add
                // fires CollectionChanged, which re-raises IsAllSelected.
                if (!value.HasValue)
                    return;
                foreach (var student in SelectedStudents)
                {
                    student.IsSelected = false;
                }
                SelectedStudents.Clear();
                if (value.Value == true)
                {
                    foreach (var student in Students)
                    {
                        SelectedStudents.Add(student);
                        student.IsSelected = true;
                    }
                }
            }
        }

        public string HintBoxText
        {
            get
            {
                // Platforms are checked in the order desktop, Android, Apple. Any other platform
                // gets an empty hint.
                if (_platformService.IsDesktop)
                {
                    return Resources.HintBoxCSVImportHeader;
                }
                if (_platformService.IsAndroid)
                {
                    return Resources.HintBoxCSVImportHeaderXF + "\n\n" + Resources.HintBoxCSVImportTextAndroid;
                }
                if (_platformService.IsApple)
                {
                    return Resources.HintBoxCSVImportHeaderXF + "\n\n" + Resources.HintBoxCSVImportTextiOS;
                }
                return String.Empty;
            }
        }

        #endregion Bindings

        #region Commands

        /// <summary>
        /// Gets the import command.
        /// </summary>
        public RelayCommand ImportCommand
        {
            get
            {
                // The command's can-execute delegate is CanImportCommand, so
                // ImportCommand.NotifyCanExecuteChanged must be called whenever IsBusy or the
                // course list changes.
                return _importCommand ?? (_importCommand = new RelayCommand(() => ImportCommandExecute(), () => CanImportCommand()));
            }
        }

        private bool CanImportCommand()
        {
            // Import needs an idle view model and at least one course. Reading Courses loads the
            // courses if needed.
            return !IsBusy && Courses.Count > 0;
        }

        private RelayCommand? _importCommand;

        private async void ImportCommandExecute()
        {

            // IsBusy stays true during both the picker and the import, and the finally block
            // resets it even if either one throws.
            IsBusy = true;
            try
            {
                var fileOpenPicker = _fileOpenPickerService.CreateFileOpenPicker();
                fileOpenPicker.FileTypeFilters.Add(new Avalonia.Platform.Storage.FilePickerFileType("CSV")
                {
                    Patterns = new[] { "*.csv" },
                    AppleUniformTypeIdentifiers = new[] { "public.comma-separated-values-text" }
                });

                var importFile = await fileOpenPicker.PickSingleFileAsync(new Dictionary<string, object>()
                {
                    { "sender", this.GetType().ToString() }
                });

                // A cancelled pick (null) or a file reported as invalid ends the command without
                // importing.
                if (importFile != null && importFile.IsValid())
                {
                    await ImportFile(importFile);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        public async Task ImportFile(IStorageFileWrapper? importFile)
        {
            if (importFile != null)
            {
                try
                {
                    // The encoding name is also inserted into the error message shown when no
                    // students are found.
                    string encoding = _apiContractService.GetSupportedEncoding();
                    string csvString = await importFile.GetString(encoding);
                    // A semicolon anywhere in the text switches the delimiter, even inside a
                    // value. For example, "Anna;Meier" gives ';' and "Anna,Meier" gives ','.
                    _csvParserService.Delimiter = csvString.Contains(";") ? ';' : ',';
                    // A line break is appended so that the final row is terminated like every
                    // other row.
                    csvString = csvString + "\r\n";
                    var csvRows = await _csvParserService.Parse(csvString);
                    // Results from an earlier import are cleared before the new rows are read.
                    Students.Clear();
                    SelectedStudents.Clear();

                    List<StudentToImportViewModel> studentViewModels = new List<StudentToImportViewModel>();
                    foreach (var dict in csvRows)
                    {
                        var firstName = string.Empty;
                        // A row qualifies only if it has a first name column and either a last
                        // name or a name column. The keys are localized resource strings, so the
                        // header must match the current UI language. Rows that don't match are
                        // skipped silently.
                        if (dict.TryGetValue(Resources.CSVImportStudentFirstName, out firstName)
                            && (dict.TryGetValue(Resources.CSVImportStudentLastName, out var lastName)
                            || dict.TryGetValue(Resources.CSVImportStudentName, out lastName)))
                        {
                            // The Id is optional and stays null when the column is missing.
                            dict.TryGetValue(Resources.CSVImportStudentId, out var id);
                            StudentToImportViewModel student = _requestScopeFactory.CreateStudentToImport(); 
                            student.FirstName = firstName;
                            student.LastName = lastName;
                            student.Id = id;
                            
                            // Either birthday column is accepted. A value that DateTime.TryParse
                            // (which uses the current culture) can't read leaves Birthday unset.
                            if (dict.TryGetValue(Resources.CSVImportStudentBirthday, out var bday) || dict.TryGetValue(Resources.CSVImportStudentBirthdayDate, out bday))
                            {
                                if (DateTime.TryParse(bday, out var d))
                                {
                                    student.Birthday = d;
                                }
                            }
                            if (dict.TryGetValue(Resources.CSVImportStudentAddress, out var addr))
                            {
                                student.Address = addr;
                            }
                            if (dict.TryGetValue(Resources.CSVImportStudentEmail, out var mail))
                            {
                                student.Email = mail;
                            }
                            if (dict.TryGetValue(Resources.CSVImportStudentPhone, out var phone))
                            {
                                student.Phone = phone;
                            }
                            if (dict.TryGetValue(Resources.CSVImportStudentGender, out var gender))
                            {
                                student.Gender = gender;
                            }
                            studentViewModels.Add(student);
                        }
                    }
                    if (studentViewModels.Count == 0)
                    {
                        await _messageBoxService.ShowAsync(string.Format(Resources.CSVImportStudentErrorNoStudentsFound, encoding), Resources.CsvImportError);
                        return;
                    }

                    // The empty filter argument is passed as shown, and the returned list is used
                    // for the duplicate check below.
                    IList<Student> existingStudents = _dataService.GetStudents("");
                    // A candidate counts as a duplicate only if an existing student has the exact,
                    // case-sensitive same first and last name. Ids are ignored. For example, with
                    // "Anna Meier" in the database, a CSV row "Anna Meier" is dropped but "anna
                    // Meier" is kept. Repeats within the file itself are not removed.
                    var actualStudents = studentViewModels.Where(student => !existingStudents.Any(existinStudent => existinStudent.firstName == student.FirstName && existinStudent.lastName == student.LastName)).ToList();
                    if (actualStudents.Count == 0)
                    {
                        await _messageBoxService.ShowAsync(Resources.CSVImportStudentErrorNoNewStudentsFound, Resources.CsvImportError);
                        return;
                    }

                    // The order follows the first-name or last-name sort setting. Replacing
                    // Students does not raise IsAllSelected, so the next line does that.
                    Students = new ObservableCollection<StudentToImportViewModel>(actualStudents.OrderBy(student => _settingsService.SortByFirstName ? student.FirstName : student.LastName));
                    OnPropertyChanged("IsAllSelected");
                    SelectedCourse = Courses.FirstOrDefault();
                    
                    // The dialog reopens while students remain. Primary imports the current
                    // selection, and Secondary resets and leaves. Any other result falls through
                    // and shows the dialog again.
                    while (Students.Count > 0)
                    {
                        var dialogResult = await _contentDialogService.ShowAsync(this, Resources.ImportStudents, "ImportStudentsTemplate", Resources.Import, null, Resources.Cancel, null);
                        if (dialogResult == DialogResult.Primary)
                        {
                            int addedStudents = 0;
                            // The loop walks backwards because each imported student is removed
                            // from SelectedStudents inside it. With 3 selected, the indexes run 2,
                            // 1, 0, and no entry is skipped.
                            for (int i = SelectedStudents.Count - 1; i >= 0; i--)
                            {
                                var student = SelectedStudents[i];
                                // The student goes into the currently selected course, and the
                                // birthday is converted with ToSqliteDateTime.
                                var dbStudent = await _commandService.ImportStudent(_selectedCourse!.Course.id, student.FirstName, student.LastName, student.Id, student.Birthday.ToSqliteDateTime(), student.Address, student.Phone, student.Email, student.Gender);
                                addedStudents++;
                                SelectedStudents.Remove(student);
                                Students.Remove(student);
                                
                                // One StudentChangedMessage with Added is sent per imported
                                // student, so other view models can update.
                                Messenger.Send<StudentChangedMessage>(new StudentChangedMessage(dbStudent, _selectedCourse.Course, StudentChange.Added));
                            }
                            OnPropertyChanged("IsAllSelected");

                            // The toast reports only the students added in this pass, which is 0
                            // if nothing was selected.
                            _toastService.Show(String.Format(Resources.CSVImportStudentSuccessfull, addedStudents.ToString(), _selectedCourse!.DisplayTitle), ToastDuration.Short);
                        }
                        if (dialogResult == DialogResult.Secondary)
                        {
                            Reset();
                            return;
                        }
                    }
                    // Reaching this point means every remaining student has been imported, so the
                    // lists are emptied.
                    Reset();
                }
                catch (Exception ex)
                {
                    // Any exception from reading, parsing or importing ends here and shows its
                    // message. Students imported before the failure stay imported, and the lists
                    // are not reset.
                    await _messageBoxService.ShowAsync(Resources.CSVImportStudentErrorInvalidFormat + " - \"" + ex.Message + "\"" + "\r\n ", Resources.CsvImportError);
                }
            }
        }

        /// <summary>
        /// Entry point for a file that has already been obtained. It applies the same IsBusy
        /// wrapping as ImportCommandExecute and ignores null.
        /// </summary>
        public async Task ContinueImport(IStorageFileWrapper storageFile)
        {
            if (storageFile != null)
            {
                IsBusy = true;
                try
                {
                    await ImportFile(storageFile);
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Gets the open csv example file command.
        /// </summary>
        public RelayCommand OpenCSVExampleFileCommand
        {
            get { return _openCSVExampleFileCommand ?? (_openCSVExampleFileCommand = new RelayCommand(() => OpenCSVExampleFileCommandExecute())); }
        }

        private RelayCommand? _openCSVExampleFileCommand;

        private async void OpenCSVExampleFileCommandExecute()
        {
            // The example file is chosen by UI language: "de" gets the German file and every other
            // language gets English, so "fr" yields "Data/csv-import_en.csv".
            string csvResource = "Data/csv-import_{0}.csv";
            if (_cultureService.TwoLetterISOLanguageName() == "de")
            {
                csvResource = string.Format(csvResource, "de");
            }
            else
            {
                csvResource = string.Format(csvResource, "en");
            }
            var file = await _storageService.GetFileFromPathAsync(csvResource);
            await _launcherService.LaunchFileAsync(file);
        }
        #endregion

        /// <summary>
        /// Empties both lists. Clearing SelectedStudents re-raises IsAllSelected through
        /// CollectionChanged.
        /// </summary>
        private void Reset()
        {
            Students.Clear();
            SelectedStudents.Clear();
        }

        private void _selectedStudents_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("IsAllSelected");
        }

        private void OnCourseDeleted(Course course)
        {
            ClearCourses();
        }

        /// <summary>
        /// This acts only if courses were loaded. Setting the field to null makes the next read of
        /// Courses reload from the data service. The notifications let bindings and ImportCommand
        /// re-read the new list.
        /// </summary>
        private void ClearCourses()
        {
            if (_courses != null)
            {
                _courses.Clear();
                _courses = null;
                OnPropertyChanged(nameof(Courses));
                OnPropertyChanged(nameof(HasCourses));
                ImportCommand.NotifyCanExecuteChanged();
            }
        }

        private void OnCourseAddedMessageReceived(CourseAddedMessage msg)
        {
            ClearCourses();
        }

        /// <summary>
        /// This sets only each student's IsSelected flag. It doesn't add anything to
        /// SelectedStudents, which IsAllSelected and the import loop read.
        /// </summary>
        public void SelectAll()
        {
            foreach (var student in Students)
            {
                student.IsSelected = true;
            }
        }
    }


}

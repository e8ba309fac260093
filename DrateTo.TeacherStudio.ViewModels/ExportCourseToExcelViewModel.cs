/*
 * Builds a spreadsheet export of one course, with a choice of sheets: course book, attendance
 * grid, lesson plan, contact list, one sheet per student, a dated grades overview and a
 * grades-and-categories tree. Each option is read from and written straight to the settings
 * service, and turning a sheet option on or off makes the confirm command check again whether it
 * may run. Init must supply the course before confirming. Confirming picks a target file, then a
 * background task passes one nullable workbook through each export method in turn: the first
 * enabled method creates it and later ones add sheets. Progress text is posted to the UI thread,
 * and cancellation is checked between steps through a token source created for each run.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;

namespace DrateTo.TeacherStudio.ViewModels;

public class ExportCourseToExcelViewModel : ObservableObject
{
    /// <summary>
    /// Set only by Init. Every export method and the file-naming step dereference it, so Init must
    /// run before the confirm command executes.
    /// </summary>
    private CourseViewModelBase _course;

    private IDataService _dataService;
    private IStorageService _storageService;
    private IExcelService _excelService;
    private ILauncherService _launcherService;
    private IContentDialogService _contentDialogService;
    private ITeacherStudioSettingsService _settingsService;
    private IDispatcherService _dispatcherService;
    private IMessageBoxService _messageBoxService;
    private IFileSavePickerService _fileSavePickerService;
    private IPlatformService _platformService;
    private IEmailService _emailService;
    private IShareFileService _shareFileService;
    /// <summary>
    /// Used only by GetRemarks, to build the per-student remark objects shown in the course book.
    /// </summary>
    private IRequestScopeFactory _requestScopeFactory;
        
    /// <summary>
    /// Backing field for IsExporting. CanConfirmExportToExcelCommand reads it directly instead of
    /// going through the property.
    /// </summary>
    private bool _isProgressRunning;

    /// <summary>
    /// Step label shown while exporting. The catch block also uses it to name the step that failed.
    /// </summary>
    private string? _exportStep;

    /// <summary>
    /// A new source is created for each run, once a target file has been chosen, so it stays null
    /// until the first file choice succeeds. CancelCommandExecute, CheckForCancellation and the
    /// finally block all read it.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;
    private RelayCommand _cancelCommand;
    private RelayCommand _confirmExportToExcelCommand;

    /// <summary>
    /// Only stores the services. No course is set here; that happens in Init.
    /// </summary>
    public ExportCourseToExcelViewModel(
        IDataService dataService, 
        IStorageService storageService, 
        IExcelService excelService, 
        ILauncherService launcherService, 
        IContentDialogService contentDialogService,
        ITeacherStudioSettingsService settingsService,
        IDispatcherService dispatcherService,
        IMessageBoxService messageBoxService,
        IFileSavePickerService fileSavePickerService,
        IPlatformService platformService,
        IEmailService emailService,
        IShareFileService shareFileService,
        IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _storageService = storageService;
        _excelService = excelService;
        _launcherService = launcherService;
        _contentDialogService = contentDialogService;
        _settingsService = settingsService;
        _dispatcherService = dispatcherService;
        _messageBoxService = messageBoxService;
        _fileSavePickerService = fileSavePickerService;
        _platformService = platformService;
        _emailService = emailService;
        _shareFileService = shareFileService;
        _requestScopeFactory = requestScopeFactory;
    }

    /// <summary>
    /// The setter raises the change and also has both commands check their state again. The confirm
    /// button then disables while a run is active, and the cancel button switches between stopping
    /// the run and closing the dialog.
    /// </summary>
    public bool IsExporting
    {
        get => _isProgressRunning;
        set
        {
            SetProperty(ref _isProgressRunning, value);
            ConfirmExportToExcelCommand.NotifyCanExecuteChanged();
            CancelCommand.NotifyCanExecuteChanged();
        }
    }

    /// <summary>
    /// Each Include option persists directly to the settings service, so the choices carry over to
    /// the next dialog. Changing one makes the confirm command check again, because at least one
    /// sheet must be selected.
    /// </summary>
    public bool IncludeAttendance
    {
        get => _settingsService.ExcelCourseExportIncludeAttendance;
        set
        {
            _settingsService.ExcelCourseExportIncludeAttendance = value;
            ConfirmExportToExcelCommand.NotifyCanExecuteChanged();
            OnPropertyChanged(nameof(IncludeAttendance));
        }
    }

    public bool IncludeCourseBook
    {
        get => _settingsService.ExcelCourseExportIncludeCourseBook;
        set
        {
            _settingsService.ExcelCourseExportIncludeCourseBook = value;
            ConfirmExportToExcelCommand.NotifyCanExecuteChanged();
            OnPropertyChanged(nameof(IncludeCourseBook));
        }
    }

    public bool IncludeContactList
    {
        get => _settingsService.ExcelCourseExportIncludeContactList;
        set
        {
            _settingsService.ExcelCourseExportIncludeContactList = value;
            ConfirmExportToExcelCommand.NotifyCanExecuteChanged();
            OnPropertyChanged(nameof(IncludeContactList));
        }
    }

    public bool IncludeSeparateStudents
    {
        get => _settingsService.ExcelCourseExportIncludeSeparateStudents;
        set
        {
            _settingsService.ExcelCourseExportIncludeSeparateStudents = value;
            ConfirmExportToExcelCommand.NotifyCanExecuteChanged();
            OnPropertyChanged(nameof(IncludeSeparateStudents));
        }
    }

    public bool IncludeLessonPlan
    {
        get => _settingsService.ExcelCourseExportIncludeLessonPlan;
        set
        {
            _settingsService.ExcelCourseExportIncludeLessonPlan = value;
            ConfirmExportToExcelCommand.NotifyCanExecuteChanged();
            OnPropertyChanged(nameof(IncludeLessonPlan));
        }
    }

    public bool IncludeGradesOverview
    {
        get => _settingsService.ExcelCourseExportIncludeGradesOverview;
        set
        {
            _settingsService.ExcelCourseExportIncludeGradesOverview = value;
            ConfirmExportToExcelCommand.NotifyCanExecuteChanged();
            OnPropertyChanged(nameof(IncludeGradesOverview));
        }
    }

    /// <summary>
    /// Besides adding the sheet, this option decides together with UseColor whether InitWorkbook
    /// writes the shaded course palette.
    /// </summary>
    public bool IncludeGradesAndCategoriesOverview
    {
        get => _settingsService.ExcelCourseExportIncludeGradesAndCategoriesOverview;
        set
        {
            _settingsService.ExcelCourseExportIncludeGradesAndCategoriesOverview = value;
            ConfirmExportToExcelCommand.NotifyCanExecuteChanged();
            OnPropertyChanged(nameof(IncludeGradesAndCategoriesOverview));
        }
    }

    /// <summary>
    /// Only changes the content of the grades-and-categories sheet, which reads the setting
    /// directly. It does not count toward enabling confirm, so no command refresh is raised.
    /// </summary>
    public bool IncludeRealGrades
    {
        get => _settingsService.ExcelCourseExportIncludeRealGrades;
        set
        {
            _settingsService.ExcelCourseExportIncludeRealGrades = value;
            OnPropertyChanged(nameof (IncludeRealGrades));
        }
    }

    /// <summary>
    /// Controls both the palette setup in InitWorkbook and the cell backgrounds on the
    /// grades-and-categories sheet.
    /// </summary>
    public bool UseColor
    {
        get => _settingsService.ExcelExportGradesAndCategoriesUseColor;
        set
        {
            _settingsService.ExcelExportGradesAndCategoriesUseColor = value;
            OnPropertyChanged(nameof (UseColor));
        }
    }

    /// <summary>
    /// Written only through UpdateExportStatus on the UI thread.
    /// </summary>
    public string? ExportStep
    {
        get => _exportStep;
        set => SetProperty(ref _exportStep, value);
    }

    /// <summary>
    /// Decides between CSV and workbook format at save time, and sets the default extension in the
    /// desktop save picker.
    /// </summary>
    public bool UseCsvExport
    {
        get => _settingsService.UseCsvExport;
        set
        {
            _settingsService.UseCsvExport = value;
            OnPropertyChanged(nameof(UseCsvExport));
        }
    }

    /// <summary>
    /// Created on first access and then cached. It has no CanExecute, so it stays enabled while an
    /// export runs and can be used to stop it.
    /// </summary>
    public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(new Action(CancelCommandExecute)));

    /// <summary>
    /// During a run this only signals the token, and the export stops at the next
    /// CheckForCancellation. Outside a run it closes the dialog without a result.
    /// </summary>
    private void CancelCommandExecute()
    {
        if (IsExporting)
            _cancellationTokenSource.Cancel();
        else
            _contentDialogService.Cancel(false);
    }

    /// <summary>
    /// Created on first access and then cached, together with its CanExecute check, so the property
    /// setters can call NotifyCanExecuteChanged at any time.
    /// </summary>
    public RelayCommand ConfirmExportToExcelCommand => _confirmExportToExcelCommand ?? (_confirmExportToExcelCommand = new RelayCommand(
            new Action(ConfirmExportToExcelCommandExecute), 
            new Func<bool>(CanConfirmExportToExcelCommand)));

    /// <summary>
    /// Enabled only when no export is running and at least one sheet option is on.
    /// IncludeRealGrades, UseColor and UseCsvExport only change how sheets look or are saved, so
    /// they are not counted.
    /// </summary>
    private bool CanConfirmExportToExcelCommand()
    {
        return !_isProgressRunning && 
               (IncludeAttendance || IncludeContactList || IncludeLessonPlan || IncludeSeparateStudents || IncludeGradesOverview || IncludeCourseBook || IncludeGradesAndCategoriesOverview);
    }
    
    /// <summary>
    /// Export steps run inside Task.Run, so the change to the bound property is posted to the
    /// dispatcher. BeginInvoke does not wait for it to run.
    /// </summary>
    private void UpdateExportStatus(string step)
    {
        // run on UI thread
        _dispatcherService.BeginInvoke(() => { ExportStep = step; });
    }
    
    /// <summary>
    /// Called between and inside export steps. The exception leaves the background task and reaches
    /// the catch in ConfirmExportToExcelCommandExecute, which ends the run without showing a
    /// message.
    /// </summary>
    private void CheckForCancellation()
    {
        if (_cancellationTokenSource.IsCancellationRequested)
        {
            throw new OperationCanceledException();
        }
    }

    /// <summary>
    /// A command handler declared async void, so there is no caller to return a failure to. Errors
    /// are reported here in the catch, and the finally resets state on every path.
    /// </summary>
    private async void ConfirmExportToExcelCommandExecute()
    {
        // Rejects a second start while a run is active, whatever state the command's CanExecute is
        // in.
        if (IsExporting) return;
        
        IsExporting = true;
        try
        {
            // Declared outside the background lambda so the catch block can close a workbook that
            // was only partly built.
            IExcelWorkbook? workbook = null;
            try
            {
                UpdateExportStatus(Resources.ExcelExportStepCreateFile);
                IStorageFileWrapper? storageFile = null;
                // When IsExporting is on an IsXF platform, the file goes to a fixed location named
                // after the cleaned display title. Elsewhere the user picks the file.
                if (_platformService.IsXF)
                {
                    
                    const string fileExt = ".xlsx";
                    var filename = StringExtensions.CleanFileName(_course.DisplayTitle) + fileExt;
                    if (_platformService.IsiOs)
                    {
                        // On iOS the file is written to the temporary folder, and an earlier
                        // export of the same course is replaced. The file is later passed to the
                        // share service rather than kept in place.
                        storageFile = await (await _storageService.GetTemporaryFolder()).CreateFileAsync(filename, CreationCollisionOption.ReplaceExisting);
                    }
                    else if (_storageService is IDownloadFolder downloadFolder)
                    {
                        // Other IsXF platforms need a storage service that implements
                        // IDownloadFolder. GenerateUniqueName keeps earlier exports. Without that
                        // interface storageFile stays null and the run ends as cancelled below.
                        storageFile = await downloadFolder.CreateFileInDownloads(_platformService.IsiOs ? "Excel" : string.Empty, filename, CreationCollisionOption.GenerateUniqueName);    
                    }
                }
                else
                {
                    // Desktop path: the picker's default extension follows the CSV option. The
                    // suggested name comes from the course record's title, not from DisplayTitle.
                    var savePicker = _fileSavePickerService.CreateFileSavePicker();
                    const string fileExt = "";
                    savePicker.DefaultFileExtension = UseCsvExport ? "csv" : "xlsx";
                    savePicker.SuggestedFileName = StringExtensions.CleanFileName(_course.Course.title) + fileExt;
                    storageFile = await savePicker.PickSaveFileAsync();    
                }

                // A dismissed picker or an invalid file ends the run here. No token source has
                // been made for this run yet, and the finally block still runs.
                if (storageFile == null || !storageFile.IsValid())
                {
                    IsExporting = false;
                    UpdateExportStatus("Cancelled");
                    return;
                }

                // A fresh source for each run, so a cancel from an earlier run does not carry over
                // to this one.
                _cancellationTokenSource = new CancellationTokenSource();

                // Sheets are built off the UI thread. The token passed to Task.Run only stops the
                // task from starting if it is already cancelled; the CheckForCancellation calls do
                // the actual stopping.
                await Task.Run(async () =>
                {
                    UpdateExportStatus(Resources.ExcelExportStepCourseBook);
                    // Each step receives the current workbook and returns it. It creates the
                    // workbook if it is still null and its own option is on; a disabled step
                    // returns it unchanged.
                    workbook = await ExportCourseBook(workbook);

                    UpdateExportStatus(Resources.ExcelExportStepAttendance);
                    workbook = await ExportAttendance(workbook);
               
                    CheckForCancellation();

                    UpdateExportStatus(Resources.ExcelExportStepLessonPlan);
                    workbook = ExportLessonPlan(workbook);

                    CheckForCancellation();

                    UpdateExportStatus(Resources.ExcelExportStepContactList);
                    workbook = ExportContactList(workbook);

                    CheckForCancellation();

                    UpdateExportStatus(Resources.ExcelExportStepStudents);
                    // Loads each student's attendances again, since this step does its own loading
                    // independently of the attendance step.
                    workbook = await ExportSeparateStudents(workbook);

                   
                    UpdateExportStatus(Resources.ExcelExportIncludeGradesOverview);
                    workbook = ExportGradesOverview(workbook);

                    
                    UpdateExportStatus(Resources.ExcelExportIncludeGradesAndCategoriesOverview);
                    workbook = await ExportGradesAndCategoriesOverview(workbook);

                    UpdateExportStatus(Resources.ExcelExportStepSaveFile);
                    // Null means no enabled step created a workbook. The user then gets a no-data
                    // message instead of a file.
                    if (workbook != null)
                    {
                        if (UseCsvExport)
                            await workbook.SaveAsCsv(storageFile);
                        else
                            await workbook.Save(storageFile);
                        // The workbook is closed before the file is shared or launched.
                        workbook.Close();

                        await Task.Delay(100);
                        if (_platformService.IsiOs || _platformService.IsAndroid)
                         {
                             // Sharing is posted to the UI thread after a delay. The finally block
                             // may already have reset the state and closed the dialog by the time
                             // this runs; the closure keeps storageFile.
                             _dispatcherService.BeginInvoke(async () =>
                             {
                                 await Task.Delay(500);
                                 await _shareFileService.ShareFile(storageFile, _course.DisplayTitle, _course.DisplayTitle + "-Excel-Export");
                             });
                         }
                         else
                         {
                             // Non-mobile platforms open the saved file with the launcher after
                             // the same UI-thread delay.
                             _dispatcherService.BeginInvoke(async () =>
                             {
                                 await Task.Delay(500);
                                 await _launcherService.LaunchFileAsync(storageFile);
                             });
                         }
                    } else
                    {
                        await _messageBoxService.ShowAsync(Resources.ExcelExportNoData, Resources.ExcelExportFailed);
                    }

                }, _cancellationTokenSource.Token);


                
            }
            catch (Exception ex)
            {
                // Closes a partly built workbook on any failure. A cancellation then returns
                // without a message, and the finally block leaves the dialog open.
                if (workbook != null) workbook.Close();
                if (ex is OperationCanceledException) return;
                // The step label loses its "..." and is put in front of the exception text, so the
                // message names the step that was running when the failure happened.
                await _messageBoxService.ShowAsync(ExportStep.Replace("...", "") + ": " + ex.Message, Resources.ExcelExportFailed);
            }
        }
        finally
        {
            IsExporting = false;
            // The dialog stays open after a cancel and closes on success or error. Once the
            // progress has stopped, the Cancel button closes it by calling CancelCommandExecute
            // with IsExporting false.
            if (_cancellationTokenSource != null!)
            {
                // When the first run ends at the file choice, no token source exists yet, so this
                // check skips closing the dialog.
                if (!_cancellationTokenSource.IsCancellationRequested)
                    _contentDialogService.Cancel(false);
            }
        }
    }

    /// <summary>
    /// Writes five shades of the course colour into palette slots 10 to 14 for the
    /// grades-and-categories sheet. Slot 10+i gets brightness i*0.15, so slot 10 is the unchanged
    /// colour and slot 14 is changed by 0.6. This runs only when that sheet and colour are both on,
    /// and only in the export step that creates the workbook.
    /// </summary>
    private void InitWorkbook(IExcelWorkbook workbook)
    {
        if (IncludeGradesAndCategoriesOverview && UseColor)
        {
            string courseColor = _course.Course.courseColor;
            for (int i = 0; i < 5; i++)
            {
                // The conversion is repeated on each pass. rgb.a supplies the alpha value for
                // every slot.
                var rgb = CourseColorExtensions.ToRgb(courseColor);

                float brightness = i * 0.15f;
                var adjustedRgb = CourseColorExtensions.ChangeColorBrightness(rgb.r, rgb.g, rgb.b, brightness);

                workbook.SetPaletteColor(10 + i, rgb.a, adjustedRgb.r, adjustedRgb.g, adjustedRgb.b);
            }
        }
    }

    /// <summary>
    /// Writes one row per agenda appointment that is neither flagged cancelled nor carries
    /// cancellation text. Each row holds the date, the duration in the single- or double-period
    /// column, topic, description, and a cell that combines absences and remarks. Column 7 gets
    /// only a header, left empty for a signature.
    /// </summary>
    private async Task<IExcelWorkbook?> ExportCourseBook(IExcelWorkbook? workbook)
    {
        if (IncludeCourseBook)
        {
            if (workbook == null)
            {
                workbook = _excelService.CreateWorkbook(Resources.ExcelExportIncludeCourseBook);
                InitWorkbook(workbook);
            }
            
            var courseBookSheet = workbook.GetOrCreateWorksheet(Resources.ExcelExportIncludeCourseBook);
            CheckForCancellation();
            
            // Row 1 holds the bold headers. Data rows start at 2 and advance only for appointments
            // that are kept.
            int row = 1;
            courseBookSheet.SetText(row, 1, Resources.CourseBookDate);
            courseBookSheet.SetText(row, 2, Resources.CourseBookSinglePeriod, true);
            courseBookSheet.SetVerticalAlignment(row, 2);
            courseBookSheet.SetText(row, 3, Resources.CourseBookDoublePeriod, true);
            courseBookSheet.SetVerticalAlignment(row, 3);
            courseBookSheet.SetText(row, 4, Resources.CourseBookTopic);
            courseBookSheet.SetText(row, 5, Resources.CourseBookDescription);
            courseBookSheet.SetText(row, 6, Resources.CourseBookMissingStundents + "\n" + Resources.CourseBookRemarks);
            courseBookSheet.SetText(row, 7, Resources.CourseBookSignature, true);
            courseBookSheet.SetVerticalAlignment(row, 7);
            courseBookSheet.SetBold(row, 1, true);
            courseBookSheet.SetBold(row, 2, true);
            courseBookSheet.SetBold(row, 3, true);
            courseBookSheet.SetBold(row, 4, true);
            courseBookSheet.SetBold(row, 5, true);
            courseBookSheet.SetBold(row, 6, true);
            courseBookSheet.SetBold(row, 7, true);

            for (int i = 0; i < _course.AgendaAppointments.Count; i++)
            {
                AppointmentViewModel agendaAppointment = _course.AgendaAppointments[i];

                // Both checks must pass, so an appointment that only has a cancellation note is
                // also left out.
                if (!agendaAppointment.IsCanceled && string.IsNullOrEmpty(agendaAppointment.Appointment.cancellation))
                {
                    row++;
                    courseBookSheet.SetDate(row, 1, agendaAppointment.FirstDay);
                    if (agendaAppointment.IsDouble)
                    {
                        courseBookSheet.SetNumber(row, 3, agendaAppointment.DurationInMinutes);
                        courseBookSheet.CenterHorizontal(row, 3);
                    }
                    else
                    {
                        courseBookSheet.SetNumber(row, 2, agendaAppointment.DurationInMinutes);
                        courseBookSheet.CenterHorizontal(row, 2);
                    }
                    courseBookSheet.SetText(row, 4, agendaAppointment.DescriptionShort?.Trim());
                    courseBookSheet.SetText(row, 5, agendaAppointment.DescriptionLong?.Trim());

                    // Yields pairs in which Item1 is the student and Item2 is the attendance
                    // record. Both loops below use them.
                    var attendances = _dataService.GetAttendances(_course.Course, agendaAppointment.Appointment);
                    var missingStudents = new StringBuilder();
                    bool hasAbsentName = false;
                    bool hasAbsentPart = false;
                    // Only the Missing and Excused statuses count as absent here; late statuses
                    // are not listed.
                    foreach (var attendance in attendances.Where(attendance_ => AttendanceStatusExtensions.GetAttendanceStatus(attendance_.Item2.attendancestatusFK) == AttendanceStatusEnum.Missing || AttendanceStatusExtensions.GetAttendanceStatus(attendance_.Item2.attendancestatusFK) == AttendanceStatusEnum.Excused))
                    {
                        if (!hasAbsentPart)
                        {
                            // The "a)" prefix is written once, before the first absent student,
                            // and hasAbsentName places the separators. The result is "a) X", then ", Y"
                            // for each further student.
                            missingStudents.Append("a)");
                        }
                        hasAbsentPart = true;
                        if (hasAbsentName)
                        {
                            missingStudents.Append(", ");
                        } else
                        {
                            missingStudents.Append( " ");
                        }
                        missingStudents.Append(StudentViewModelHelper.GetDisplayName(attendance.Item1, _settingsService!));
                        if (AttendanceStatusExtensions.GetAttendanceStatus(attendance.Item2.attendancestatusFK) == AttendanceStatusEnum.Excused)
                        {
                            // Excused students get a trailing marker, for example "a) Ann, Ben
                            // (e)".
                            missingStudents.Append(" (e)");
                        }
                        hasAbsentName = true;
                    }

                    // The second part lists every student who has remark text. It starts on a new
                    // line after the absences, or at the beginning of the cell if there were none.
                    // Example: "a) Ann" then a newline, then "b) Ben: late, Cara: no book".
                    bool hasRemarkPart = false;
                    foreach (var studentAttendance in attendances)
                    {
                        string remarkText = GetRemarks(studentAttendance.Item1, agendaAppointment.Appointment, studentAttendance.Item2);
                        if (!string.IsNullOrEmpty(remarkText))
                        {
                            if (hasRemarkPart)
                            {
                                missingStudents.Append(", ");
                            }
                            if (!hasRemarkPart)
                            {
                                if (hasAbsentPart)
                                {
                                    missingStudents.AppendLine();
                                    missingStudents.Append("b) ");
                                } else
                                {
                                    missingStudents.Append( "b) ");
                                }
                            }
                            
                            hasRemarkPart = true;
                            // Names here use FullName, while the absence list above uses the
                            // settings-dependent display name.
                            missingStudents.Append(studentAttendance.Item1.FullName() + ": " + remarkText);
                        }
                    }
                    
                    courseBookSheet.SetText(row, 6, missingStudents.ToString());
                }
            }
            
            courseBookSheet.AutoFitColumns();
        }

        return workbook;
    }

    /// <summary>
    /// Builds the remark object through the request scope factory and returns its Remarks text. The
    /// as-cast passes null when the course is not a CourseViewModel.
    /// </summary>
    private string? GetRemarks(Student student, Appointment appointment, Models.Attendance attendance)
    {
        var studentInCourseRemark = _requestScopeFactory.CreateStudentInCourseRemark(_course as CourseViewModel, student, appointment, attendance);
        return studentInCourseRemark.Remarks;
    }

    /// <summary>
    /// Lists students down the rows from row 4, with one column per grading criterion that has
    /// records, ordered by the date of that criterion's first record, and then a final score
    /// column. A row below the students holds each column's criterion title.
    /// </summary>
    private IExcelWorkbook? ExportGradesOverview(IExcelWorkbook? workbook)
    {
        if (IncludeGradesOverview)
        {
            if (workbook == null)
            {
                workbook = _excelService.CreateWorkbook(Resources.GradesOverview);
                InitWorkbook(workbook);
            }
            var gradesOverviewSheet = workbook.GetOrCreateWorksheet(Resources.GradesOverview);

            CheckForCancellation();

            int row = 0;
            
            gradesOverviewSheet.SetText(1, 1, _course.Title + " " + Resources.GradesOverview);
            gradesOverviewSheet.SetBold(1, 1, true);
            
            List<Student> students = new List<Student>();
            for (var i = 0; i < _course.Students.Count; i++)
            {
                CheckForCancellation();
                
                StudentInCourseViewModel studentInCourse = _course.Students[i];
                // Students take rows 4 to Count+3. For example, 20 students fill rows 4 to 23,
                // leaving row 24 blank and row 25 for the criterion titles.
                row = i + 4;

                // Write student names
                gradesOverviewSheet.SetText(row, 1, studentInCourse.FirstName);
                gradesOverviewSheet.SetText(row, 2, studentInCourse.LastName);
                
                // Store in list to be used later
                students.Add(studentInCourse.Student);
            }
            
            var gradingCriteriaList = _dataService.GetGradingCriterias(_course.Course);
            // Keyed by criterion id, so each criterion gets a single column even when it has many
            // records. The stored Date is the date of the first record read for it.
            var dateMap = new Dictionary<int, DateTimeColumnAggregate>();
            
            for (var i = 0; i < gradingCriteriaList.Count; i++)
            {
                GradingCriteria gradingCriteria = gradingCriteriaList[i];
                var gradingRecords = _dataService.GetGradingRecords(gradingCriteria);
                foreach (var gradingRecord in gradingRecords)
                {
                    CheckForCancellation();
                    
                    var date = gradingRecord.date;
                    // Criteria without records never enter the map and get no column.
                    if (!dateMap.TryGetValue(gradingCriteria.id, out var value))
                    {
                        value = new DateTimeColumnAggregate()
                        {
                            Column = dateMap.Count + 1,
                            Date = date
                        };
                        
                        dateMap.Add(gradingCriteria.id, value);
                    }
                    
                    var student = _dataService.GetStudent(gradingRecord.studentFk);
                    // Records whose student lookup returns nothing are skipped.
                    if (student != null!)
                    {
                        var grading = GradingSystemExtensions.GetGradingSystem(gradingCriteria.gradingsystemFK);
                        var key = _dataService.GetGradingKey(gradingCriteria);
                        // GetDisplayValue formats this one record through the criterion's grading
                        // system and grading key.
                        var studentGrade = new StudentGradeAggregate()
                        {
                            Student = student,
                            Grade = grading.GetDisplayValue(gradingCriteria, key, gradingRecord),
                            GradeTitle = gradingCriteria.title
                        };
                        
                        value.Grades.Add(studentGrade);
                    }
                }
            
                // Applies alignment to every column known so far, on each criterion pass. The date
                // row is 2 and the title row is students.Count+5.
                for (var j = 0; j < dateMap.Count; j++)
                {
                    // Write date row headings
                    gradesOverviewSheet.SetVerticalAlignment(2, j + 3);
                    gradesOverviewSheet.SetVerticalAlignment(students.Count + 5, j + 3);
                }
            }

            // Aligns the final score header, which sits right after the last criterion column.
            gradesOverviewSheet.SetVerticalAlignment(2, dateMap.Count + 3);
            
            // Sort the dateMap by DateTimeColumnAggregate.Date in ascending order
            var sortedDateMap = dateMap.OrderBy(column_ => column_.Value.Date).ToList();

            // 1. Write dates first
            foreach (var dateColumn in sortedDateMap)
            {
                // The column comes from the position in the date-sorted list. For example, first
                // dates of 5 March, 10 January and 2 February give columns 3, 4 and 5 in January,
                // February, March order, and the final score lands in column 6.
                int column = sortedDateMap.IndexOf(dateColumn) + 3;
                gradesOverviewSheet.SetDate(2, column, dateColumn.Value.Date);

                // 2. Write all the rows
                foreach (var studentGrade in dateColumn.Value.Grades)
                {
                    // Find the student's row by id
                    row = students.FindIndex(student_ => student_.id == studentGrade.Student.id) + 4;

                    // Write grade and corresponding grade title
                    gradesOverviewSheet.SetText(row, column, studentGrade.Grade);
                    // Every grade in a column writes the same title cell again, so it ends up
                    // holding that criterion's title.
                    gradesOverviewSheet.SetText(students.Count + 5, column, studentGrade.GradeTitle);
                }
            }
            
            // Write header: final score
            gradesOverviewSheet.SetText(2, dateMap.Count + 3, Resources.FinalScore);
            
            // Students final scores
            var finalScoreCriteria = _dataService.GetFinalScoreCriteria(_course.Course);
            // The final score criterion's grading system computes and formats every student's
            // cumulative result.
            var gradingSystem = GradingSystemExtensions.GetGradingSystem(finalScoreCriteria.gradingsystemFK);
            for(var i = 0; i < students.Count; i++) {
                var student = students[i];
                row = students.FindIndex(student_ => student_.id == student.id) + 4;
                var courseMembership = _dataService.GetCourseMembership(_course.Course, student); 
                var roundingBehavior = this._settingsService.GetRoundingBehavior();
                double effectiveGrade = gradingSystem.GetCumulativeGrade(courseMembership, finalScoreCriteria, true, _dataService, (Models.GradeCalculationBehavior)_settingsService.GradeCalculationBehavior, roundingBehavior, null);
                // Double.MinValue marks a missing grade and is written as "-". Other results are
                // rounded with the same rounding behaviour before display.
                if (effectiveGrade == Double.MinValue)
                {
                    gradesOverviewSheet.SetText(row, dateMap.Count + 3, "-");
                }
                else
                {
                    gradesOverviewSheet.SetText(row, dateMap.Count + 3, gradingSystem.GetDisplayValue(gradingSystem.GetRoundedGrade(effectiveGrade, roundingBehavior)));    
                }
            }

            gradesOverviewSheet.Merge(1);
            gradesOverviewSheet.AutoFitRow(0);
            gradesOverviewSheet.IncreaseRowHeight(0, 20);
            gradesOverviewSheet.AutoFitColumns();
        }

        return workbook;
    }
    
    /// <summary>
    /// Writes one column from column 3 onward for each grading criterion that is a category or has
    /// records, in the order the data service returns them, with the title indented by level. Each
    /// student cell first gets the cumulative grade for that criterion. A record for that student
    /// then overwrites it with the record's own display value. Row 2 holds the date of the first
    /// record.
    /// </summary>
    private async Task<IExcelWorkbook?> ExportGradesAndCategoriesOverview(IExcelWorkbook? workbook)
    {
        if (IncludeGradesAndCategoriesOverview)
        {
            if (workbook == null)
            {
                workbook = _excelService.CreateWorkbook(Resources.ExcelExportIncludeGradesAndCategoriesOverview);
                InitWorkbook(workbook);
            }
            var gradesOverviewSheet = workbook.GetOrCreateWorksheet(Resources.GradesAndCategoriesOverview);

            CheckForCancellation();

            int row = 0;
            
            gradesOverviewSheet.SetText(1, 1, _course.Title + " " + Resources.GradesAndCategoriesOverview);
            gradesOverviewSheet.SetBold(1, 1, true);
            
            var students = new List<Student>();
            for (var i = 0; i < _course.Students.Count; i++)
            {
                CheckForCancellation();
                
                StudentInCourseViewModel studentInCourse = _course.Students[i];
                row = i + 4;

                // Write student names
                gradesOverviewSheet.SetText(row, 1, studentInCourse.FirstName);
                gradesOverviewSheet.SetText(row, 2, studentInCourse.LastName);
                
                // Store in list to be used later
                students.Add(studentInCourse.Student);
            }

            var gradingCriteriaList = _dataService.GetGradingCriterias(_course.Course);

            // Advances only for criteria that are written, so skipped criteria leave no gap.
            var column = 3;
            foreach(var gradingCriteria in gradingCriteriaList)
            {
                // Picks a palette slot written by InitWorkbook according to nesting level: level 0
                // gives 10 and level 2 gives 12. Levels of 5 and above all give 15.
                var color = 10 + Math.Min(gradingCriteria.Level, 5);
                var hasRecords = _dataService.GetGradingRecords(gradingCriteria).Count > 0;
                if (!gradingCriteria.isCategory && !hasRecords) continue;
                var indent = "";
                // Two spaces per level beyond the first: level 1 gets none, level 3 gets four.
                for (var j = 1; j < gradingCriteria.Level; j++)
                {
                    indent += "  ";
                }
                // row still holds the last student's row from the name loop, so titles go in the
                // row just below the students. With 20 students that is row 24.
                gradesOverviewSheet.SetText(row + 1, column, indent + gradingCriteria.title);
                if (UseColor)
                {
                    gradesOverviewSheet.SetBackground(workbook, row + 1, column, color);
                }
                gradesOverviewSheet.SetVerticalAlignment(2, column);
                gradesOverviewSheet.SetVerticalAlignment(row + 1, column);

                // Display formatting always uses the final score criterion's grading system, not
                // the current criterion's.
                var gradingSystem = GradingSystemExtensions.GetGradingSystem(_dataService.GetFinalScoreCriteria(_course.Course).gradingsystemFK);
                for(var i = 0; i < students.Count; i++) {
                    var student = students[i];
                    var studentRow = students.FindIndex(student_ => student_.id == student.id) + 4;
                    var courseMembership = _dataService.GetCourseMembership(_course.Course, student); 
                    var roundingBehavior = _settingsService.GetRoundingBehavior();
                    var gradingKey = _dataService.GetGradingKey(gradingCriteria);
                    double effectiveGrade = gradingSystem.GetCumulativeGrade(courseMembership, gradingCriteria, true, _dataService, (Models.GradeCalculationBehavior)_settingsService.GradeCalculationBehavior, roundingBehavior, gradingKey);
                    if (effectiveGrade == Double.MinValue)
                    {
                        gradesOverviewSheet.SetText(studentRow, column, "-");
                        if (UseColor)
                        {
                            gradesOverviewSheet.SetBackground(workbook, studentRow, column, color);
                        }
                    }
                    else
                    {
                        var gradeDisplay = gradingSystem.GetDisplayValue(gradingSystem.GetRoundedGrade(effectiveGrade, roundingBehavior));
                        // Adds the raw cumulative value in parentheses. Categories use the
                        // calculation behaviour's format and plain criteria use two decimals, for
                        // example "2 (2.35)". Infinite or sentinel values give empty parentheses.
                        if (_settingsService.ExcelCourseExportIncludeRealGrades)
                        {
                            var gradeCalculationBehavior = (Models.GradeCalculationBehavior)_settingsService.GradeCalculationBehavior;
                            var gradingKey2 = _dataService.GetGradingKey(gradingCriteria);
                            double effectiveRealGrade = gradingSystem.GetCumulativeGrade(courseMembership, gradingCriteria, true, _dataService, gradeCalculationBehavior, roundingBehavior, gradingKey2);
                            var realGradeString = effectiveRealGrade != double.NegativeInfinity && effectiveRealGrade != double.MinValue
                                ? string.Format((gradingCriteria.isCategory ? gradeCalculationBehavior.GetGradeFormat() : "{0:0.00}"), effectiveRealGrade)
                                : string.Empty;
                            gradeDisplay += $" ({realGradeString})";
                                
                        }
                        gradesOverviewSheet.SetText(studentRow, column, gradeDisplay);    
                        if (UseColor)
                        {
                            gradesOverviewSheet.SetBackground(workbook, studentRow, column, color);
                        }
                    }
                }

                // The first record, in the order the service returns them, supplies the column
                // date in row 2.
                var firstRun = true;
                foreach (var gradingRecord in _dataService.GetGradingRecords(gradingCriteria))
                {
                    CheckForCancellation();
                    
                    if (firstRun)
                    {
                        var date = gradingRecord.date;
                        gradesOverviewSheet.SetDate(2, column, date);
                        firstRun = false;
                    }
                    
                    var student = _dataService.GetStudent(gradingRecord.studentFk);
                    if (student != null!)
                    {
                        var grading = GradingSystemExtensions.GetGradingSystem(gradingCriteria.gradingsystemFK);
                        var key = _dataService.GetGradingKey(gradingCriteria);
                        var studentGrade = new StudentGradeAggregate()
                        {
                            Student = student,
                            Grade = grading.GetDisplayValue(gradingCriteria, key, gradingRecord),
                            GradeTitle = gradingCriteria.title
                        };
                        
                        // Single throws when the record's student is not in the course list or
                        // appears in it twice. That exception ends the export with an error
                        // message.
                        var matchingStudent = students.Single(student_ => student_.id == student.id);
                        var studentRow = students.IndexOf(matchingStudent) + 4;
                        // Overwrites the cumulative grade written above for the same cell. If a
                        // student has several records, the last one stays.
                        gradesOverviewSheet.SetText(studentRow, column, studentGrade.Grade);
                        if (UseColor)
                        {
                            gradesOverviewSheet.SetBackground(workbook, studentRow, column, color);
                        }
                    }
                }
                
                column++;
            }

            gradesOverviewSheet.Merge(1);
            gradesOverviewSheet.IncreaseRowHeight(1, 20);
            gradesOverviewSheet.AutoFitColumns();
        }

        return workbook;
    }
    

    /// <summary>
    /// Adds one sheet per student, named after the display name with special characters removed.
    /// Rows 2 and 3 hold headings and totals for six fixed attendance counts and for each status
    /// shown in attendance. Each remark entry follows from row 4 with "x" marks, and graded
    /// categories and general remarks come below.
    /// </summary>
    private async Task<IExcelWorkbook?> ExportSeparateStudents(IExcelWorkbook? workbook)
    {
        if (IncludeSeparateStudents)
        {
            var row = 0;
            var students = _course.Students;
            // Statuses shown in attendance get their own columns from column 8. Hidden statuses
            // are folded into the remarks text instead.
            var remarkStatuus = _dataService.GetRemarkStatuus().Where(remarkStatus_ => remarkStatus_.showInAttendance).ToList();
            var hiddenRemarkStatuus = _dataService.GetRemarkStatuus().Where(remarkStatus_ => !remarkStatus_.showInAttendance).ToList();
            foreach (StudentInCourseViewModel student in students)
            {
                CheckForCancellation();
                
                await student.LoadAttendances();

                CheckForCancellation();
                
                var sheetName = StringExtensions.RemoveSpecialCharacters(student.DisplayName).Trim();
                // If this is the first enabled step, the workbook is created with the first
                // student's sheet name.
                if (workbook == null)
                {
                    workbook = _excelService.CreateWorkbook(sheetName);
                    InitWorkbook(workbook);
                }
                var studentSheet = workbook.GetOrCreateWorksheet(sheetName);
                // title
                studentSheet.SetText(1, 1, sheetName);
                studentSheet.SetBold(1, 1, true);
                
                studentSheet.SetText(2, 2, Resources.ReportAttendanceAcronymMissing);
                studentSheet.SetNumber(3, 2, student.MissingNoExcuseCount);
                studentSheet.SetText(2, 3, Resources.ReportAttendanceAcronymExcused);
                studentSheet.SetNumber(3, 3, student.MissingWithExcuseCount);
                studentSheet.SetText(2, 4, Resources.ReportAttendanceAcronymLate);
                studentSheet.SetNumber(3, 4, student.LateCount);
                studentSheet.SetText(2, 5, Resources.ReportAttendanceAcronymLateExcused);
                studentSheet.SetNumber(3, 5, student.LateExcusedCount);
                studentSheet.SetText(2, 6, Resources.ReportAttendanceAcronymNoHomework);
                studentSheet.SetNumber(3, 6, student.NoHomeworkCount);
                studentSheet.SetText(2, 7, Resources.ReportAttendanceAcronymNoMaterial);
                studentSheet.SetNumber(3, 7, student.NoMaterialCount);

                var courseMembership = _dataService.GetCourseMembership(_course.Course, student.Student);
                var column = 8;
                foreach (var remarkStatus in remarkStatuus)
                {
                    studentSheet.SetText(2, column, remarkStatus.title);
                    var value = _dataService.GetAttendanceRemarksSum(student.Student, courseMembership, remarkStatus);
                    studentSheet.SetNumber(3, column, value);
                    studentSheet.CenterHorizontal(3, column);
                    column++;
                }
                // The remarks column follows the last visible status. With three visible statuses
                // it is column 11.
                studentSheet.SetText(2, column, Resources.Remarks);
                
                row = 4;
                // Entry i is written to row i+4, so entry 0 is on row 4.
                for (var i = 0; i < student.Remarks.Remarks.Count; i++)
                {
                    // The progress label is refreshed for each remark entry and names the student.
                    UpdateExportStatus(string.Format(Resources.ExcelExportStepSeparateStudents, student.DisplayName));
                    StudentInCourseRemarkViewModel? remark = student.Remarks.Remarks[i];
                    
                    row = i + 4;
                    studentSheet.SetDate(row, 1, remark.Appointment.FirstDay);
                    if (remark.Attendance.IsMissingWithoutExcuse)
                    {
                        studentSheet.SetText(row, 2, "x");
                    }
                    if (remark.Attendance.IsExcused)
                    {
                        studentSheet.SetText(row, 3, "x");
                    }
                    if (remark.Attendance.IsLate)
                    {
                        studentSheet.SetText(row, 4, "x");
                    }
                    if (remark.Attendance.IsLateExcused)
                    {
                        studentSheet.SetText(row, 5, "x");
                    }
                    if (remark.Attendance.IsHomeworkMissing)
                    {
                        studentSheet.SetText(row, 6, "x");
                    }
                    if (remark.Attendance.IsMaterialMissing)
                    {
                        studentSheet.SetText(row, 7, "x");
                    }
                    var allRemarks = remark.Attendance.Remarks;
                    column = 8;
                    foreach (var remarkStatus in remarkStatuus)
                    {
                        // The attendance's remarks are queried again for every status.
                        var attendanceRemarks = _dataService.GetAttendanceRemarks(remark.Attendance.Attendance).Where(attendanceRemark => attendanceRemark.remarkStatusFK == remarkStatus.id).ToList();
                        if (attendanceRemarks != null && attendanceRemarks.Count > 0)
                        {
                            studentSheet.SetText(row, column, "x");
                            studentSheet.CenterHorizontal(row, column);
                        }
                        column++;
                    }
                    // Hidden status titles are added to the free remark text with " | ", for
                    // example "talked | phone".
                    foreach (var remarkStatus in hiddenRemarkStatuus)
                    {
                        var attendanceRemarks = _dataService.GetAttendanceRemarks(remark.Attendance.Attendance).Where(attendanceRemark => attendanceRemark.remarkStatusFK == remarkStatus.id).ToList();
                        if (attendanceRemarks != null && attendanceRemarks.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(allRemarks))
                            {
                                allRemarks = allRemarks + " | " + remarkStatus.title;
                            }
                            else
                            {
                                allRemarks = remarkStatus.title;
                            }
                        }
                    }
                    studentSheet.SetText(row, column, allRemarks);
                }
                // Leaves a blank row after the last remark. With no remarks, row stays 4 and the
                // legend heading goes on row 6.
                row += 2;
                
                studentSheet.IncreaseColumnWidth(0, 20);
                
                studentSheet.SetText(row, 1, Resources.ReportAttendanceLegend);
                studentSheet.LeftHorizontal(row, 1);
                
                // Category rows start one below legendRow. With the legend heading on row 10,
                // legendRow is 12 and the first category is on row 13.
                var legendRow = row + 2;
                var legendEntries = 0;
                for (var i = 0; i < student.EditGradingTree.AllGradingCategoriesFlat.Count; i++)
                {
                    var category = student.EditGradingTree.AllGradingCategoriesFlat[i];
                    var hasClassification = category.Grade.DisplayGrade != "-";
                    // Skips categories that have neither a grade other than "-" nor a remark.
                    if (!(hasClassification || !string.IsNullOrEmpty(category.Grade.Remarks))) continue;
                    legendEntries++;
                    
                    row = legendRow + legendEntries;
                    studentSheet.SetText(row, 1, category.DisplayTitle);
                    studentSheet.LeftHorizontal(row, 1);
                    studentSheet.SetIndentLevel(row, 1, category.IndentationLevel);
                    studentSheet.SetText(row, 2, category.Grade.DisplayGrade);
                    if (hasClassification)
                    {
                        studentSheet.SetNumber(row, 3, Convert.ToDouble(category.Grade.DisplayRealGrade));
                    }
                    else
                    {
                        studentSheet.SetText(row, 3, "-");
                    }
                    studentSheet.SetText(row, 4, category.Grade.Remarks);
                    studentSheet.LeftHorizontal(row, 4);
                }
                
                var courseMembership2 = _dataService.GetCourseMembership(_course.Course, student.Student);
                // Written when either the student's own remark or the course membership remark is
                // set. It goes two and three rows below the last category row, or below the legend
                // heading if no category was written.
                if(!(string.IsNullOrEmpty(student.Student.remark) && string.IsNullOrEmpty(courseMembership2?.remark))) {
                    studentSheet.SetText(row + 2, 1, Resources.StudentGeneralRemarks);
                    studentSheet.LeftHorizontal(row + 2, 1);
                    studentSheet.SetText(row + 2, 2, student.Student.remark);
                    studentSheet.LeftHorizontal(row + 2, 2);
                    
                    studentSheet.SetText(row + 3, 1, Resources.StudentCourseRemarks);
                    studentSheet.LeftHorizontal(row + 3, 1);
                    if (!string.IsNullOrEmpty(courseMembership2?.remark))
                    {
                        studentSheet.SetText(row + 3, 2, courseMembership2.remark);
                        studentSheet.LeftHorizontal(row + 3, 2);
                    }
                }
            }
        }

        return workbook;
    }

    /// <summary>
    /// Writes one row per appointment that has a short or long description or a cancellation,
    /// starting at row 3. Cancelled appointments get a struck-through date and a red note in column
    /// 4.
    /// </summary>
    private IExcelWorkbook? ExportLessonPlan(IExcelWorkbook? workbook)
    {
        if (IncludeLessonPlan)
        {
            if (workbook == null)
            {
                workbook = _excelService.CreateWorkbook(Resources.LessonPlaning);
                InitWorkbook(workbook);
            }
            var lessonPlanSheet = workbook.GetOrCreateWorksheet(Resources.LessonPlaning);
            lessonPlanSheet.SetText(1, 1, _course.Title + " " + Resources.LessonPlaning);
            lessonPlanSheet.SetBold(1, 1, true);

            int row = 2;
            for (int i = 0; i < _course.AgendaAppointments.Count; i++)
            {
                var appointment = _course.AgendaAppointments[i];
                if (string.IsNullOrEmpty(appointment.DescriptionShort ) && string.IsNullOrEmpty(appointment.DescriptionLong) && string.IsNullOrEmpty(appointment.Appointment.cancellation)) continue;

                row++;
                lessonPlanSheet.SetDate(row, 1, appointment.FirstDay);
                lessonPlanSheet.SetText(row, 2, appointment.DescriptionShort?.Trim() );
                lessonPlanSheet.SetText(row, 3, appointment.DescriptionLong?.Trim());
                if (!string.IsNullOrEmpty(appointment.Appointment.cancellation))
                {
                    lessonPlanSheet.SetStrikethrough(row, 1, true);
                    lessonPlanSheet.SetText(row, 4, Resources.AppointmentCanceled + ": " + appointment.Appointment.cancellation.Trim());
                    lessonPlanSheet.SetColorRed(row, 4);
                }
            }

            // Column widths and top alignment are set only when the course has at least one
            // appointment.
            if (_course.AgendaAppointments.Count > 0)
            {
                lessonPlanSheet.SetColumnWidth(0, 20);
                lessonPlanSheet.SetVerticalAlignmentTop(0);
                lessonPlanSheet.SetColumnWidth(1, 50);
                lessonPlanSheet.SetVerticalAlignmentTop(1);
                lessonPlanSheet.SetColumnWidth(2, 100);
            }
        }
        
        return workbook;
    }

    /// <summary>
    /// Writes one row per student from row 3: names, phone and email contacts each joined into one
    /// cell as "Name: value" separated by spaces, then address and birthday.
    /// </summary>
    private IExcelWorkbook? ExportContactList(IExcelWorkbook? workbook)
    {
        if (IncludeContactList)
        {
            var row = 0;
            if (workbook == null)
            {
                workbook = _excelService.CreateWorkbook(Resources.ContactInfo);
                InitWorkbook(workbook);
            }
            var contactSheet = workbook.GetOrCreateWorksheet(Resources.ContactInfo);
            contactSheet.SetText(1, 1, _course.Title + " " + Resources.ContactInfo);
            contactSheet.SetBold(1, 1, true);
            
            for (var i = 0; i < _course.Students.Count; i++)
            {

                // data rows
                row = i + 3;
                StudentInCourseViewModel studentInCourse = _course.Students[i];
                contactSheet.SetText(row, 1, studentInCourse.FirstName);
                contactSheet.SetText(row, 2, studentInCourse.LastName);
                contactSheet.SetText(row, 3, string.Join(" ", studentInCourse.PhoneContacts.Select(contact => contact.Name + ": " + contact.ContactContent).ToList()));
                contactSheet.SetText(row, 4, string.Join(" ", studentInCourse.EmailContacts.Select(contact => contact.Name + ": " + contact.ContactContent).ToList()));
                contactSheet.SetText(row, 5, studentInCourse.Address);
                contactSheet.SetText(row, 6, studentInCourse.DisplayBirthday);
            }
            
            contactSheet.AutoFitColumns();

        }
        
        return workbook;
    }
    
    /// <summary>
    /// Builds a grid with one row per student from row 3 and one column per agenda appointment from
    /// column 3, with appointment dates in row 1 beside the title. Each cell holds the status
    /// acronym, followed by the no-homework and no-material acronyms when those flags are set.
    /// </summary>
    private async Task<IExcelWorkbook?> ExportAttendance(IExcelWorkbook? workbook)
    {
        if (IncludeAttendance)
        {
            // Attendance overview first
            if (workbook == null)
            {
                workbook = _excelService.CreateWorkbook(Resources.Attendance);
                InitWorkbook(workbook);
            }
            var attendanceWorksheet = workbook.GetOrCreateWorksheet(Resources.Attendance);

            // Loads the appointments only if none have been loaded yet.
            if (_course.AgendaAppointments == null) await _course.LoadAgendaAppointments();

            CheckForCancellation();

            int row = 0;
            attendanceWorksheet.SetText(1, 1, _course.Title + " " + Resources.Attendance);
            attendanceWorksheet.SetBold(1, 1, true);
            
            for (int i = 0; i < _course.Students.Count; i++)
            {
                CheckForCancellation();
                StudentInCourseViewModel student = _course.Students[i];
                // Loads this student's attendances. The per-student sheets load them again later.
                await student.LoadAttendances();
                row = i + 3;
                attendanceWorksheet.SetText(row, 1, student.FirstName);
                attendanceWorksheet.SetText(row, 2, student.LastName);
                for (int j = 0; j < _course.AgendaAppointments.Count; j++)
                {
                    AppointmentViewModel appointment = _course.AgendaAppointments[j];
                    var column = j + 3;
                    // The date headers are written again for every student row, with the same
                    // values each time.
                    attendanceWorksheet.SetVerticalAlignment(1, column);
                    attendanceWorksheet.SetDate(1, column, appointment.FirstDay);
                    Models.Attendance? attendance = null;
                    // The lookup runs as a pool task and is awaited. A null result leaves the cell
                    // empty, but it is still centred below.
                    await Task.Run(() =>
                    {
                        attendance = _dataService.GetAttendance(_course.Course, student.Student,
                            appointment.Appointment, false);
                    });

                    if (attendance != null)
                    {
                        string value = AttendanceStatusExtensions.GetAttendanceStatus(attendance.attendancestatusFK).GetReportAcronym();
                        if (attendance.homeworkMissing)
                        {
                            value += " " + Resources.ReportAttendanceAcronymNoHomework;
                        }

                        if (attendance.materialsMissing)
                        {
                            value += " " + Resources.ReportAttendanceAcronymNoMaterial;
                        }

                        attendanceWorksheet.SetText(row, column, value);
                    }

                    attendanceWorksheet.CenterHorizontal(row, column);
                }
            }
            attendanceWorksheet.AutoFitRow(0);
            attendanceWorksheet.IncreaseRowHeight(0, 20);

            // The legend heading goes one blank row below the last student. With 20 students, rows
            // 3 to 22 hold data and the heading is on row 24.
            row = _course.Students.Count + 4;
            attendanceWorksheet.SetText(row, 1, Resources.ReportAttendanceLegend);
            attendanceWorksheet.Merge(row - 1);
            attendanceWorksheet.AutoFitColumns();
        }
        
        return workbook;
    }

    /// <summary>
    /// Only stores the course. It must be called before the confirm command runs.
    /// </summary>
    public void Init(CourseViewModelBase course)
    {
        _course = course;
    }
}

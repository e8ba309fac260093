/*
 * Builds the view models for the TeacherStudio screens, dialogs, cells and list items behind one
 * interface. Most methods follow the same two steps: resolve the model type through
 * IoC.GetService, then call its Init with the caller's records, so the model only becomes usable
 * after Init has run. Overloads that take ids or saved state first load records through the
 * injected data service and return null when a lookup finds nothing. Some overloads delegate to
 * others so each model type is set up in one place. Nothing here tracks the models it hands out.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ServiceInterfaces.Cloud;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Each Create method resolves a model from the container and then calls its Init with the
    /// given records. Whether the result is a fresh instance or a shared one depends on the
    /// container registration. Init runs on whatever comes back, so a shared registration would
    /// re-initialise the same object for every caller.
    /// </summary>
    public class RequestScopeFactory : IRequestScopeFactory
    {
        /// <summary>
        /// Set once in the constructor and only read after that. Besides the id and state
        /// overloads, CreateCourses and CreateEditSeatingPlan also read it.
        /// </summary>
        private readonly IDataService _dataService;

        /// <summary>
        /// The data service is used only by the overloads that take ids or state, to load the
        /// records before initialising.
        /// </summary>
        public RequestScopeFactory(IDataService dataService)
        {
            _dataService = dataService;
        }
        /// <summary>
        /// No Init call follows, so the returned model holds only what its own construction sets
        /// up. The same holds for the other parameterless creators below.
        /// </summary>
        public StudentToImportViewModel CreateStudentToImport()
        {
            return IoC.GetService<StudentToImportViewModel>();
        }

        /// <summary>
        /// Both CreateStudent(int) and code that already holds a loaded Student end up here, so
        /// student models are initialised in one place.
        /// </summary>
        public StudentViewModel CreateStudent(Student student)
        {
            var vm = IoC.GetService<StudentViewModel>();

            // Init runs before the model is returned, so callers never receive it in a pre-Init
            // state from this method.
            vm.Init(student);

            return vm;
        }

        /// <summary>
        /// Takes records that are already loaded. The id-based overload below does the loading
        /// itself.
        /// </summary>
        public StudentInCourseViewModel CreateStudentInCourse(Student student, Course course)
        {
            var vm = IoC.GetService<StudentInCourseViewModel>();

            vm.Init(student, course);

            return vm;
        }

        /// <summary>
        /// Both lookups go straight into Init with no null check, so a missing student or course
        /// reaches the model as null. The Student overload at line 42 expects loaded records.
        /// </summary>
        public StudentInCourseViewModel CreateStudentInCourse(int studentID, int courseID)
        {
            var vm = IoC.GetService<StudentInCourseViewModel>();

            // C# evaluates arguments left to right, so the student is fetched before the course.
            // Both lookups always run, even when the first one returns null.
            vm.Init(_dataService.GetStudent(studentID), _dataService.GetCourse(courseID));

            return vm;
        }

        /// <summary>
        /// Returns null when no student has this id, so callers must handle a null model.
        /// </summary>
        public StudentViewModel CreateStudent(int id)
        {
            // The lookup runs before any model is resolved. For example, an id with no matching
            // student returns null without calling IoC.GetService.
            var student = _dataService.GetStudent(id);
            // A found student is passed to the Student overload, so resolving the model and
            // calling Init happen there and not twice.
            return (student != null) ? CreateStudent(student) : null;
        }

        /// <summary>
        /// Returns null when the id matches no student.
        /// </summary>
        public EditStudentViewModel CreateStudentEdit(int id)
        {
            // As in CreateStudent(int), the record is loaded first and no edit model is resolved
            // for a missing id.
            var student = _dataService.GetStudent(id);
            return (student != null) ? CreateStudentEdit(student) : null;
        }

        /// <summary>
        /// Target of CreateStudentEdit(int) after a successful lookup. Callers holding a loaded
        /// Student can call it directly.
        /// </summary>
        public EditStudentViewModel CreateStudentEdit(Student student)
        {
            var vm = IoC.GetService<EditStudentViewModel>();

            vm.Init(student);

            return vm;
        }

        public EditStudentViewModel? CreateStudentEditFromState(StudentViewModelState state, CourseViewModel course)
        {
            return null;
        }

        /// <summary>
        /// Returned without Init, so the add-course model starts from its own defaults.
        /// </summary>
        public AddCourseViewModel CreateAddCourse()
        {
            return IoC.GetService<AddCourseViewModel>();
        }

        /// <summary>
        /// The course is passed to Init so that the model knows which course the students are being
        /// added to.
        /// </summary>
        public AddStudentToCourseViewModel CreateAddStudentToCourse(Course course)
        {
            var vm = IoC.GetService<AddStudentToCourseViewModel>();

            vm.Init(course);
            
            return vm;
        }

        /// <summary>
        /// No arguments and no Init. Whatever the check compares against comes from the model
        /// itself, not from this factory.
        /// </summary>
        public CheckLoginPasswordViewModel CreateCheckLoginPassword()
        {
            return IoC.GetService<CheckLoginPasswordViewModel>();
        }

        /// <summary>
        /// Shared by CreateCourse(int) and the CreateCourses loop, so every course model is
        /// initialised the same way.
        /// </summary>
        public CourseViewModel CreateCourse(Course course)
        {
            var vm = IoC.GetService<CourseViewModel>();

            vm.Init(course);

            return vm;
        }

        /// <summary>
        /// Returns null when the id matches no course.
        /// </summary>
        public CourseViewModel CreateCourse(int id)
        {
            // For example, an id that matches no course gives a null lookup, and the method
            // returns null before CreateCourse(Course) is called.
            var course = _dataService.GetCourse(id);

            return (course != null) ? CreateCourse(course) : null;
        }

        /// <summary>
        /// Init receives the course record as is. This factory does not copy it.
        /// </summary>
        public ContinueCourseViewModel CreateContinueCourse(Course course)
        {
            var vm = IoC.GetService<ContinueCourseViewModel>();
            vm.Init(course);
            return vm;
        }

        /// <summary>
        /// The string is passed to Init unchanged. This factory does not inspect, store or compare
        /// it.
        /// </summary>
        public ChangePasswordViewModel CreateChangePassword(string oldPasswordToCheck)
        {
            var vm = IoC.GetService<ChangePasswordViewModel>();
            vm.Init(oldPasswordToCheck);
            return vm;
        }

        /// <summary>
        /// Only "Views.CourseDetailView" as the first "___"-separated segment yields a model; any
        /// other first segment returns null. A null navigationParams throws before any check.
        /// </summary>
        public FacetteListViewModel CreateFacetteList(string navigationParams)
        {
            // The variable has the base type FacetteListViewModel, so both Init calls below go
            // through that type's overloads.
            FacetteListViewModel result = null;

            // Segments are split on the literal "___". For example,
            // "Views.CourseDetailView___x___y___Views.StudentInCourseGradesView" gives four parts,
            // with parts[3] matching the grades view.
            var parts = navigationParams.Split("___");
            // String.Split always returns at least one element, so parts[0] always exists. An
            // empty input gives one empty part, which fails the comparison and leads to a null
            // result.
            var content = parts[0];

            if (content == "Views.CourseDetailView")
            {
                // The course detail view is the only first segment that resolves a model, and that
                // model is CourseAppointmentViewModel.
                result = IoC.GetService<CourseAppointmentViewModel>();
                // The Length check guards the parts[3] index, so strings with fewer than four
                // segments skip Init(1) and do not throw.
                if (parts.Length > 3 && parts[3] == "Views.StudentInCourseGradesView")
                {
                    // Init(1) runs before Init(navigationParams), so the full navigation string is
                    // applied after the numeric setting.
                    result.Init(1);
                }
            }

            // The null-conditional is needed because result stays null for every first segment
            // except the course detail view.
            result?.Init(navigationParams);
            // For example, "Views.Other___a" has "Views.Other" as its first part, so result stays
            // null and null is returned.
            return result;
        }

        /// <summary>
        /// Init receives the Course record. Whether edits are written back is decided inside the
        /// model.
        /// </summary>
        public EditCourseViewModel? CreateCourseEdit(Course course)
        {
            var vm = IoC.GetService<EditCourseViewModel>();

            vm.Init(course);

            return vm;
        }

        /// <summary>
        /// Called by CreateContact and CreateEmailFromState. The isNew flag goes to Init unchanged.
        /// </summary>
        public EmailContactViewModel? CreateEmail(Contact emailContact, bool isNew)
        {
            var vm = IoC.GetService<EmailContactViewModel>();

            vm.Init(emailContact, isNew);

            return vm;
        }

        /// <summary>
        /// The contactType match is exact and case-sensitive: only "mail" and "phone" are
        /// recognised. Any other value, including null, throws NotSupportedException, and a null
        /// contact throws on the property access.
        /// </summary>
        public ContactBaseViewModel? CreateContact(Contact contact, bool isNew)
        {
            // The string comparison is ordinal. "mail" goes to CreateEmail and "phone" goes to
            // CreatePhone, and both results are returned as the shared ContactBaseViewModel type.
            if (contact.contactType == "mail")
                return CreateEmail(contact, isNew);

            if (contact.contactType == "phone")
                return CreatePhone(contact, isNew);

            // The exception has no message, so a caller that catches it does not learn which
            // contact type was rejected.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Takes a CourseViewModelBase rather than a Course record, so the caller passes a model it
        /// already has.
        /// </summary>
        public ExportCourseToExcelViewModel? CreateExportToExcel(CourseViewModelBase course)
        {
            var vm = IoC.GetService<ExportCourseToExcelViewModel>();

            vm.Init(course);

            return vm;
        }

        /// <summary>
        /// A new-contact state starts from an empty Contact. An existing one is reloaded by
        /// DatabaseId, and null is returned if that record no longer exists.
        /// </summary>
        public ContactBaseViewModel? CreateEmailFromState(ContactBaseViewModelState state)
        {
            // Both branches that do not return null assign result, so it is always set by the time
            // the state values are copied onto it.
            EmailContactViewModel? result;
            if (state.IsNew)
            {
                // A new-state contact is never looked up, so DatabaseId is ignored in this branch.
                result = CreateEmail(new Contact(), isNew: true);
            }
            else
            {
                // Only reached for existing contacts. The saved DatabaseId selects the record to
                // reload.
                var contact = _dataService.GetContact(state.DatabaseId);
                if (contact == null)
                    return null;

                // Init gets the stored record first. The state values applied next then overwrite
                // the matching fields.
                result = CreateEmail(contact, isNew: false);
            }

            // The state values overwrite whatever Init loaded from the database, so unsaved edits
            // win over the stored record.
            result.Name = state.Name;
            // The state's Number field supplies ContactContent for email contacts too, so it holds
            // the address here.
            result.ContactContent = state.Number;
            // Both branches already gave Init the same value as state.IsNew, so this assignment
            // sets the flag again after the name and content have changed.
            result.IsNew = state.IsNew;
            return result;
        }

        /// <summary>
        /// Called by CreateContact and CreatePhoneFromState. The isNew flag goes to Init unchanged.
        /// </summary>
        public PhoneContactViewModel? CreatePhone(Contact phoneContact, bool isNew)
        {
            var vm = IoC.GetService<PhoneContactViewModel>();

            vm.Init(phoneContact, isNew);

            return vm;
        }

        /// <summary>
        /// This mirrors CreateEmailFromState: an empty Contact when the state is new, a reload by
        /// DatabaseId otherwise, and null when the stored contact is gone.
        /// </summary>
        public PhoneContactViewModel? CreatePhoneFromState(ContactBaseViewModelState state)
        {
            PhoneContactViewModel? result;
            if (state.IsNew)
            {
                // As with email, a new state starts from an empty Contact and is not looked up.
                result = CreatePhone(new Contact(), isNew: true);
            }
            else
            {
                // An existing phone contact is reloaded by its saved DatabaseId. A null lookup
                // returns null before any model is resolved.
                var contact = _dataService.GetContact(state.DatabaseId);
                if (contact == null)
                    return null;

                result = CreatePhone(contact, isNew: false);
            }

            // The state values are applied after Init, so they replace the loaded contact's name
            // and content.
            result.Name = state.Name;
            // As in the email variant, state.Number supplies ContactContent.
            result.ContactContent = state.Number;
            // Sets the same flag Init already received, after the copied values are in place.
            result.IsNew = state.IsNew;
            return result;
        }

        /// <summary>
        /// The model gets both the course and the appointment whose lesson is being planned.
        /// </summary>
        public LessonPlaningViewModel CreateLessonPlaning(Course course, Appointment appointment)
        {
            var vm = IoC.GetService<LessonPlaningViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        /// <summary>
        /// Only a date is given. The new appointment's other details come from the model.
        /// </summary>
        public AddAppointmentViewModel CreateAddAppointment(DateTime date)
        {
            var vm = IoC.GetService<AddAppointmentViewModel>();

            vm.Init(date);

            return vm;
        }

        /// <summary>
        /// Unlike CreateAddAppointment, this one also takes the course that the lesson belongs to.
        /// </summary>
        public AddLessonViewModel CreateAddLesson(Course course, DateTime date)
        {
            var vm = IoC.GetService<AddLessonViewModel>();

            vm.Init(course, date);

            return vm;
        }

        /// <summary>
        /// Init receives the appointment to be moved.
        /// </summary>
        public RescheduleAppointmentViewModel CreateRescheduleAppointment(Appointment appointment)
        {
            var vm = IoC.GetService<RescheduleAppointmentViewModel>();

            vm.Init(appointment);

            return vm;
        }

        /// <summary>
        /// Init receives the holiday record.
        /// </summary>
        public HolidayViewModel CreateHoliday(Holiday holiday)
        {
            var vm = IoC.GetService<HolidayViewModel>();

            vm.Init(holiday);

            return vm;
        }

        /// <summary>
        /// Delegates with no appointment rule and isCloudAppointment false.
        /// </summary>
        public AppointmentViewModel? CreateAppointment(Course course, Appointment appointment)
        {
            return CreateAppointment(course, appointment, null, false);
        }

        /// <summary>
        /// Both shorter overloads lead here, so this is the only place an AppointmentViewModel is
        /// initialised.
        /// </summary>
        public AppointmentViewModel CreateAppointment(Course course, Appointment appointment, AppointmentRule appointmentRule, bool isCloudAppointment)
        {
            // The model is resolved before Init, and Init takes all four values in the order of
            // the parameters.
            var vm = IoC.GetService<AppointmentViewModel>();

            vm.Init(course, appointment, appointmentRule, isCloudAppointment);

            return vm;
        }

        /// <summary>
        /// Delegates with a null course as well as a null rule, for appointments shown without a
        /// course.
        /// </summary>
        public AppointmentViewModel? CreateAppointment(Appointment appointment)
        {
            return CreateAppointment(null, appointment, null, false);
        }

        /// <summary>
        /// Passes null appointments, leaving it to DayViewModel.Init to handle a day with no list
        /// supplied.
        /// </summary>
        public DayViewModel CreateDay(DateTime date)
        {
            return CreateDay(date, null);
        }

        /// <summary>
        /// Either a caller-supplied list or null from CreateDay(DateTime) reaches Init. The list
        /// object itself is passed, not a copy.
        /// </summary>
        public DayViewModel CreateDay(DateTime date, List<AppointmentViewModel>? appointments)
        {
            var vm = IoC.GetService<DayViewModel>();

            vm.Init(date, appointments);

            return vm;
        }

        /// <summary>
        /// Takes one attendance record with its course.
        /// </summary>
        public AttendanceViewModel CreateAttendance(Course course, Attendance attendance)
        {
            var vm = IoC.GetService<AttendanceViewModel>();

            vm.Init(course, attendance);

            return vm;
        }

        /// <summary>
        /// Covers all attendances of one appointment in a course. CreateAttendance builds a single
        /// entry.
        /// </summary>
        public AttendancesViewModel CreateAttendances(Course course, Appointment appointment)
        {
            var vm = IoC.GetService<AttendancesViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        /// <summary>
        /// Five records are forwarded to Init in the same order as the parameters.
        /// </summary>
        public EditAttendanceViewModel CreateNewAttendanceEdit(Course course, Student student, Appointment appointment,
            Attendance attendance, CourseMembership courseMembership)
        {
            var vm = IoC.GetService<EditAttendanceViewModel>();
            vm.Init(course, student, appointment, attendance, courseMembership);
            return vm;
        }

        /// <summary>
        /// Both arguments default to null so the dialog can be opened without a preselected course
        /// or appointment.
        /// </summary>
        public AddAttendanceDialogViewModel CreateAddAttendanceDialog(Course? course = null, Appointment? appointment = null)
        {
            // Null course and appointment values reach Init as they are.
            var vm = IoC.GetService<AddAttendanceDialogViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        /// <summary>
        /// Init receives the course and appointment whose remarks are shown.
        /// </summary>
        public RemarksViewModel CreateRemarks(Course course, Appointment appointment)
        {
            var vm = IoC.GetService<RemarksViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        public EditRemarkViewModel? CreateRemarkEdit(Course course, Student student, Appointment appointment, Attendance attendance)
        {
            var vm = IoC.GetService<EditRemarkViewModel>();

            vm.Init(course, student, appointment);

            return vm;
        }

        /// <summary>
        /// Covers the remarks of one student across a course.
        /// </summary>
        public StudentInCourseRemarksViewModel CreateStudentInCourseRemarks(Course course, Student student)
        {
            var vm = IoC.GetService<StudentInCourseRemarksViewModel>();

            vm.Init(course, student);

            return vm;
        }

        /// <summary>
        /// Takes a CourseViewModel, not a Course record, unlike most creators here.
        /// </summary>
        public StudentInCourseRemarkViewModel CreateStudentInCourseRemark(CourseViewModel course, Student student, Appointment appointment, Attendance attendance)
        {
            var vm = IoC.GetService<StudentInCourseRemarkViewModel>();

            vm.Init(course, student, appointment, attendance);

            return vm;
        }

        /// <summary>
        /// As with the attendance dialog, course and appointment are optional and default to null.
        /// </summary>
        public AddGradeDialogViewModel CreateAddGradeDialog(Course? course = null, Appointment? appointment = null)
        {
            // Null values reach Init as they are, as in CreateAddAttendanceDialog.
            var vm = IoC.GetService<AddGradeDialogViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        /// <summary>
        /// The tree and parent models are passed by reference, so the new category model is linked
        /// to the existing tree objects rather than to copies.
        /// </summary>
        public GradingCategoryViewModel CreateGradingCategory(GradingCriteria gradingCriteria, Course course, GradingTreeViewModel tree, GradingCategoryViewModel parent, Appointment? appointment, Student student)
        {
            var vm = IoC.GetService<GradingCategoryViewModel>();

            vm.Init(gradingCriteria, course, tree, parent, appointment, student);

            return vm;
        }

        /// <summary>
        /// The parent argument is always null here, because the final score sits at the root of the
        /// grading tree.
        /// </summary>
        public EditFinalScoreViewModel CreateFinalScoreEdit(GradingCriteria gradingCriteria, Course course, GradingTreeViewModel tree, Appointment? appointment, Student student)
        {
            var vm = IoC.GetService<EditFinalScoreViewModel>();
            
            vm.Init(gradingCriteria, course, tree, null, appointment, student);

            return vm;
        }

        /// <summary>
        /// Init takes the same six arguments in the same order as CreateGradingCategory.
        /// </summary>
        public EditGradingCategoryViewModel CreateGradingCategoryEdit(GradingCriteria gradingCriteria, Course course, GradingTreeViewModel tree, GradingCategoryViewModel parent, Appointment? appointment, Student student)
        {
            var vm = IoC.GetService<EditGradingCategoryViewModel>();

            vm.Init(gradingCriteria, course, tree, parent, appointment, student);

            return vm;
        }

        /// <summary>
        /// A new, unsaved criteria object flagged as a category is created for every call. The
        /// student is passed as null because a category is not tied to one student.
        /// </summary>
        public AddChildGradingCategoryViewModel CreateAddChildGradingCategory(Course course, GradingTreeViewModel tree, GradingCategoryViewModel parent, Appointment? appointment)
        {
            // The new criteria object only has isCategory set. Every other field keeps its
            // default.
            var gradingCriteria = new GradingCriteria
            {
                isCategory = true
            };

            var vm = IoC.GetService<AddChildGradingCategoryViewModel>();

            // The null last argument stands in the student position of the shared six-argument
            // Init.
            vm.Init(gradingCriteria, course, tree, parent, appointment, null);

            return vm;
        }

        /// <summary>
        /// The grade is added under the given category model within the given tree.
        /// </summary>
        public AddGradeViewModel CreateAddGrade(GradingTreeViewModel tree, GradingCategoryViewModel gradingCategory, Appointment? appointment)
        {
            var vm = IoC.GetService<AddGradeViewModel>();

            vm.Init(tree, gradingCategory, appointment);

            return vm;
        }

        /// <summary>
        /// A null grade with allowNulling true lets the chooser offer clearing the grade.
        /// </summary>
        public ChooseGradeViewModel CreateChooseGrade(IGradeChooser gradeChooser, GradingSystemEnum gradingSystem, int? grade, bool allowNulling, string isSelectedColor)
        {
            var vm = IoC.GetService<ChooseGradeViewModel>();

            vm.Init(gradeChooser, gradingSystem, grade, allowNulling, isSelectedColor);

            return vm;
        }

        /// <summary>
        /// Points are a nullable float, so the chooser can be opened with no points set.
        /// </summary>
        public ChoosePointsViewModel CreateChoosePoints(IGradeChooser gradeChooser, GradingCriteria gradingCriteria, GradingKey gradingKey, float? points)
        {
            var vm = IoC.GetService<ChoosePointsViewModel>();

            vm.Init(gradeChooser, gradingCriteria, gradingKey, points);

            return vm;
        }

        /// <summary>
        /// isNew and gradingMode go to Init as given. This factory does not interpret them.
        /// </summary>
        public GradingTreeViewModel CreateGradingTreeEdit(Course course, bool isNew, GradingMode gradingMode, Appointment? appointment, Student student)
        {
            var vm = IoC.GetService<GradingTreeViewModel>();

            vm.Init(course, isNew, gradingMode, appointment, student);

            return vm;
        }

        /// <summary>
        /// Links one student, one course and one grading criteria in a single grade model.
        /// </summary>
        public GradeViewModel CreateGrade(Course course, Student student, GradingCriteria gradingCriteria)
        {
            var vm = IoC.GetService<GradeViewModel>();

            vm.Init(course, student, gradingCriteria);

            return vm;
        }

        /// <summary>
        /// The parent chooser model goes to Init with the grade and colour string, which connects
        /// each choice item to the chooser that created it.
        /// </summary>
        public GradeToChooseViewModel CreateGradeToChoose(ChooseGradeViewModel parent, GradingSystemEnum gradingSystem, int? grade, string isSelectedColor)
        {
            var vm = IoC.GetService<GradeToChooseViewModel>();

            vm.Init(parent, gradingSystem, grade, isSelectedColor);

            return vm;
        }

        /// <summary>
        /// The settings pages here are resolved without Init and get no arguments from this
        /// factory.
        /// </summary>
        public OptionsSettingsViewModel CreateOptionsSettings()
        {
            return IoC.GetService<OptionsSettingsViewModel>();
        }

        public AboutSettingsViewModel CreateAboutSettings()
        {
            return IoC.GetService<AboutSettingsViewModel>();
        }

        public ImportStudentsSettingsViewModel CreateImportStudentsSettings()
        {
            return IoC.GetService<ImportStudentsSettingsViewModel>();
        }

        public SyncSettingsViewModel CreateSyncSettings()
        {
            return IoC.GetService<SyncSettingsViewModel>();
        }

        public NotificationsSettingsViewModel CreateNotificationsSettings()
        {
            return IoC.GetService<NotificationsSettingsViewModel>();
        }

        /// <summary>
        /// The cloud service is handed to Init. This factory does not call it.
        /// </summary>
        public ManageOnlineBackupsViewModel CreateManageOnlineBackups(ICloudDriveService cloudService)
        {
            var vm = IoC.GetService<ManageOnlineBackupsViewModel>();

            vm.Init(cloudService);

            return vm;
        }

        /// <summary>
        /// Each file model receives both the service and the CloudFile it represents.
        /// </summary>
        public CloudFileViewModel CreateCloudFile(ICloudDriveService cloudService, CloudFile cloudFile)
        {
            var vm = IoC.GetService<CloudFileViewModel>();

            vm.Init(cloudService, cloudFile);

            return vm;
        }

        public FeedbackViewModel CreateFeedback()
        {
            return IoC.GetService<FeedbackViewModel>();
        }

        /// <summary>
        /// Init receives the course whose term is to be deleted.
        /// </summary>
        public DeleteTermViewModel CreateDeleteTerm(Course course)
        {
            var vm = IoC.GetService<DeleteTermViewModel>();

            vm.Init(course);

            return vm;
        }

        public UpdateHistoryViewModel CreateUpdateHistory()
        {
            return IoC.GetService<UpdateHistoryViewModel>();
        }

        public DebugSettingsViewModel CreateDebugSettings()
        {
            return IoC.GetService<DebugSettingsViewModel>();
        }

        public ChecklistsSettingsViewModel CreateChecklistsSettings()
        {
            return IoC.GetService<ChecklistsSettingsViewModel>();
        }

        /// <summary>
        /// The list of states goes to Init by reference and is not copied.
        /// </summary>
        public AttendanceListViewModel CreateAttendanceChecklist(Course course, Appointment appointment, IList<NotableStateAttendances> noteableStateAttendance)
        {
            var vm = IoC.GetService<AttendanceListViewModel>();

            vm.Init(course, appointment, noteableStateAttendance);

            return vm;
        }

        /// <summary>
        /// The student defaults to null for choosing a term for the whole course.
        /// </summary>
        public ChooseTermViewModel CreateChooseTerm(Course course, Student? student = null)
        {
            var vm = IoC.GetService<ChooseTermViewModel>();

            vm.Init(course, student);

            return vm;
        }

        /// <summary>
        /// Checklist and to-do list creators share the argument shape (Checklist, Course), and
        /// their item creators take the parent BaseChecklistViewModel.
        /// </summary>
        public ChecklistViewModel CreateChecklist(Checklist checklist, Course course)
        {
            var vm = IoC.GetService<ChecklistViewModel>();

            vm.Init(checklist, course);

            return vm;
        }

        /// <summary>
        /// The item receives its parent checklist model, the entry and the student it refers to.
        /// </summary>
        public ChecklistItemViewModel CreateChecklistItem(BaseChecklistViewModel parentChecklist, ChecklistEntry checklistEntry, Student student)
        {
            var vm = IoC.GetService<ChecklistItemViewModel>();

            vm.Init(parentChecklist, checklistEntry, student);

            return vm;
        }

        public TodoListViewModel CreateTodoList(Checklist checklist, Course course)
        {
            var vm = IoC.GetService<TodoListViewModel>();

            vm.Init(checklist, course);

            return vm;
        }

        /// <summary>
        /// To-do items take no student, unlike checklist items.
        /// </summary>
        public TodoListItemViewModel CreateTodoListItem(BaseChecklistViewModel parentChecklist, ChecklistEntry checklistEntry)
        {
            var vm = IoC.GetService<TodoListItemViewModel>();

            vm.Init(parentChecklist, checklistEntry);

            return vm;
        }

        /// <summary>
        /// Attendance list items take a student and an attendance instead of a checklist entry.
        /// </summary>
        public AttendanceListItemViewModel CreateAttendanceChecklistItem(BaseChecklistViewModel parentChecklist,
            Student student, Attendance attendance)
        {
            var vm = IoC.GetService<AttendanceListItemViewModel>();

            vm.Init(parentChecklist, student, attendance);

            return vm;
        }

        public AddChecklistViewModel CreateAddChecklist(Course course)
        {
            var vm = IoC.GetService<AddChecklistViewModel>();

            vm.Init(course);

            return vm;
        }

        public AddTodoListViewModel CreateAddTodoList(Course course)
        {
            var vm = IoC.GetService<AddTodoListViewModel>();

            // The second Init argument is always null here. CreateAddPreparationList is the
            // overload that passes an appointment.
            vm.Init(course, null);

            return vm;
        }

        /// <summary>
        /// The appointment is nullable and goes to Init as given. CreateAddTodoList always passes
        /// null here.
        /// </summary>
        public AddPreparationListViewModel CreateAddPreparationList(Course course, Appointment? appointment)
        {
            var vm = IoC.GetService<AddPreparationListViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        /// <summary>
        /// Only a display title is given to Init.
        /// </summary>
        public DummySelectionItemViewModel CreateDummySelectionItem(string displayTitle)
        {
            var vm = IoC.GetService<DummySelectionItemViewModel>();

            vm.Init(displayTitle);

            return vm;
        }

        /// <summary>
        /// The span, the title and the calculation strategy all go to Init as given.
        /// </summary>
        public TimeFilterViewModel CreateTimeFilter(TimeSpan timeSpan, string displayTitle, TimeFilterCalculationStrategy strategy)
        {
            var vm = IoC.GetService<TimeFilterViewModel>();

            vm.Init(timeSpan, displayTitle, strategy);

            return vm;
        }


        /// <summary>
        /// Resolved and returned without Init.
        /// </summary>
        public StudentsPickerViewModel CreateStudentsPicker()
        {
            var vm = IoC.GetService<StudentsPickerViewModel>();

            return vm;
        }

        public StudentsPerformanceViewModel CreateStudentsPerformance(Course course)
        {
            var vm = IoC.GetService<StudentsPerformanceViewModel>();

            vm.Init(course);

            return vm;
        }

        /// <summary>
        /// The criteria list and the grade cache are passed by reference, so the model sees the
        /// caller's collections and not copies.
        /// </summary>
        public StudentPerformanceViewModel CreateStudentPerformance(Course course,
                                                                    Student student,
                                                                    CourseMembership courseMembership,
                                                                    IList<GradingCriteria> courseGradingCriterias,
                                                                    List<(GradingCriteria, GradingRecord, GradingKey)> gradeCache)
        {
            var vm = IoC.GetService<StudentPerformanceViewModel>();

            vm.Init(course, student, courseMembership, courseGradingCriterias, gradeCache);

            return vm;
        }

        /// <summary>
        /// Each grade model is linked to its parent StudentPerformanceViewModel and to one
        /// criteria, record and key.
        /// </summary>
        public StudentPerformanceGradeViewModel CreateStudentPerformanceGradeViewModel(StudentPerformanceViewModel parent,
                                                                                       Course course, 
                                                                                       CourseMembership courseMembership, 
                                                                                       GradingCriteria gradingCriteria, 
                                                                                       GradingRecord gradingRecord, 
                                                                                       GradingKey gradingKey)
        {
            var vm = IoC.GetService<StudentPerformanceGradeViewModel>();

            vm.Init(parent, course, courseMembership, gradingCriteria, gradingRecord, gradingKey);

            return vm;
        }

        /// <summary>
        /// Init takes student first and course second, the same order as the parameters.
        /// </summary>
        public StudentInCourseGradesViewModel CreateStudenInCourseGrades(Student student, Course course)
        {
            var vm = IoC.GetService<StudentInCourseGradesViewModel>();

            vm.Init(student, course);

            return vm;
        }

        /// <summary>
        /// gradingKey is nullable and goes to Init as given.
        /// </summary>
        public StudentInCourseGradeNodeViewModel CreateGradeNode(StudentInCourseGradesViewModel parent, Course course, CourseMembership membership, GradingCriteria criteria, GradingRecord record, GradingKey? gradingKey)
        {
            var vm = IoC.GetService<StudentInCourseGradeNodeViewModel>();

            vm.Init(parent, course, membership, criteria, record, gradingKey);

            return vm;
        }

        public OverwriteGradeViewModel CreateOverwriteGrade(CourseMembership membership, GradingCriteria criteria, GradingRecord record, Course course)
        {
            var vm = IoC.GetService<OverwriteGradeViewModel>();

            // Init takes its arguments in a different order from the parameters (criteria, record,
            // membership, course), so a new argument has to be placed to match Init and not the
            // method signature.
            vm.Init(criteria, record, membership, course);

            return vm;
        }

        /// <summary>
        /// Takes only the membership and the criteria whose overwritten grade is removed.
        /// </summary>
        public RemoveOverwrittenGradeViewModel CreateRemoveOverwrittenGrade(CourseMembership membership, GradingCriteria criteria)
        {
            var vm = IoC.GetService<RemoveOverwrittenGradeViewModel>();

            vm.Init(membership, criteria);

            return vm;
        }

        /// <summary>
        /// The RelayCommand from CommunityToolkit.Mvvm is stored by the model together with its
        /// name and icon text.
        /// </summary>
        public CommandViewModel CreateCommand(string name, string icon, RelayCommand command)
        {
            var vm = IoC.GetService<CommandViewModel>();

            vm.Init(name, icon, command);

            return vm;
        }

        public ShellSyncSettingsViewModel CreateShellSyncSettings(SyncSettingsViewModel syncSettings)
        {
            return IoC.GetService<ShellSyncSettingsViewModel>();
        }

        /// <summary>
        /// A missing course returns null before a model is resolved, so no uninitialised model is
        /// handed out.
        /// </summary>
        public EditSeatingPlanViewModel? CreateEditSeatingPlan(int courseId)
        {
            var course = _dataService.GetCourse(courseId);
            if (course == null) return null;

            var vm = IoC.GetService<EditSeatingPlanViewModel>();
            // Init only runs with a course that was found.
            vm.Init(course);

            return vm;
        }

        /// <summary>
        /// The course-appointment creators below share the argument pair (Course, Appointment) and
        /// differ only in the model type they resolve.
        /// </summary>
        public CourseAppointmentAttendancesViewModel CreateCourseAppointmentAttendances(Course course, Appointment appointment)
        {
            var vm = IoC.GetService<CourseAppointmentAttendancesViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        public CourseAppointmentLessonPlanningViewModel CreateCourseAppointmentLessonPlanning(Course course, Appointment appointment)
        {
            var vm = IoC.GetService<CourseAppointmentLessonPlanningViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        public CourseAppointmentPreparationsViewModel CreateCourseAppointmentPreparations(Course course, Appointment appointment)
        {
            var vm = IoC.GetService<CourseAppointmentPreparationsViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        public CourseAppointmentGradingViewModel CreateCourseAppointmentGrading(Course course, Appointment appointment)
        {
            var vm = IoC.GetService<CourseAppointmentGradingViewModel>();

            vm.Init(course, appointment);

            return vm;
        }

        /// <summary>
        /// Seven records go to Init in the same order as the parameters.
        /// </summary>
        public StudentInCourseAppointmentGradeViewModel CreateStudentInCourseAppointmentGrade(Course course, 
                                                                                               Appointment appointment, 
                                                                                               Student student,
                                                                                               Attendance attendance,
                                                                                               GradingCriteria gradingCriteria, 
                                                                                               GradingRecord gradingRecord,
                                                                                               CourseMembership courseMembership)
        {
            var vm = IoC.GetService<StudentInCourseAppointmentGradeViewModel>();

            vm.Init(course, appointment, student, attendance, gradingCriteria, gradingRecord, courseMembership);

            return vm;
        }

        /// <summary>
        /// The parent criteria and the grading key are both nullable and go to Init as given.
        /// </summary>
        public CourseAppointmentGradeViewModel CreateCourseAppointmentGrade(GradingCriteria gradingCriteria, GradingCriteria? parent,                                                                            Course course, 
                                                                            Appointment appointment,
                                                                            GradingKey? gradingKey)
        {
            var vm = IoC.GetService<CourseAppointmentGradeViewModel>();

            vm.Init(gradingCriteria, parent, course, appointment, gradingKey);

            return vm;
        }

        /// <summary>
        /// Init receives the criteria for which a category is chosen.
        /// </summary>
        public ChooseGradingCategoryViewModel CreateChooseGradingCategory(GradingCriteria gradingCriteria)
        {
            var vm = IoC.GetService<ChooseGradingCategoryViewModel>();

            vm.Init(gradingCriteria);

            return vm;
        }

        /// <summary>
        /// Init receives the whole aggregate.
        /// </summary>
        public GradeToContinueViewModel CreateGradeToContinue(ContinueGradeAggregate continueGradeAggregate)
        {
            var vm = IoC.GetService<GradeToContinueViewModel>();

            vm.Init(continueGradeAggregate);

            return vm;
        }

        /// <summary>
        /// The task is handed to the dialog model. This factory neither awaits nor starts it.
        /// </summary>
        public ProgressDialogViewModel CreateProgressDialog(Task task)
        {
            var vm = IoC.GetService<ProgressDialogViewModel>();

            vm.Init(task);

            return vm;
        }

        /// <summary>
        /// The new page picker is linked to the lesson planning model that opened it.
        /// </summary>
        public SelectOneNotePageViewModel CreateSelectOneNotePage(CourseAppointmentLessonPlanningViewModel parent, Appointment appointment)
        {
            var vm = IoC.GetService<SelectOneNotePageViewModel>();

            vm.Init(parent, appointment);

            return vm;
        }

        /// <summary>
        /// Notebook, page and section models are each built from a single OneNote record.
        /// </summary>
        public OneNoteNotebookViewModel CreateNotebook(Notebook notebook)
        {
            var vm = IoC.GetService<OneNoteNotebookViewModel>();

            vm.Init(notebook);

            return vm;
        }


        public OneNotePageViewModel CreatePage(OneNotePage page)
        {
            var vm = IoC.GetService<OneNotePageViewModel>();

            vm.Init(page);

            return vm;
        }

        /// <summary>
        /// There are two overloads: this one takes a section and the next one a section group. Both
        /// resolve the same model type and differ only in which Init overload runs. The level gives
        /// the nesting depth.
        /// </summary>
        public OneNoteSectionViewModel CreateSection(OneNoteNotebookViewModel notebook, OneNoteSection section, int level)
        {
            var vm = IoC.GetService<OneNoteSectionViewModel>();

            vm.Init(notebook, section, level);

            return vm;
        }

        /// <summary>
        /// Same model type as the section overload. The section group argument selects the other
        /// Init overload.
        /// </summary>
        public OneNoteSectionViewModel CreateSection(OneNoteNotebookViewModel notebook, OneNoteSectionGroup sectionGroup, int level)
        {
            var vm = IoC.GetService<OneNoteSectionViewModel>();

            vm.Init(notebook, sectionGroup, level);

            return vm;
        }

        /// <summary>
        /// Returned without Init.
        /// </summary>
        public ContactPresetsViewModel CreateContactPresets()
        {
            return IoC.GetService<ContactPresetsViewModel>();
        }

        /// <summary>
        /// The cancel flag and the initial date go to Init as given.
        /// </summary>
        public AcceptCancelDaysViewModel CreateAcceptCancelDays(DateTime initialDate, bool cancel)
        {
            var vm = IoC.GetService<AcceptCancelDaysViewModel>();

            vm.Init(initialDate, cancel);

            return vm;
        }

        public OneNoteFileTagViewModel CreateOneNoteFileTag(OneNoteFileTag file)
        {
            var vm = IoC.GetService<OneNoteFileTagViewModel>();

            vm.Init(file);

            return vm;
        }

        /// <summary>
        /// Each status model keeps the edit-attendance model that owns it.
        /// </summary>
        public RemarkStatusViewModel CreateRemarkStatus(EditAttendanceViewModel editAttendance, RemarkStatus remarkStatus)
        {
            var vm = IoC.GetService<RemarkStatusViewModel>();

            vm.Init(editAttendance, remarkStatus);

            return vm;
        }

        /// <summary>
        /// The appointment count is passed as given. This factory does not validate it.
        /// </summary>
        public RemarkStatusSumViewModel CreateRemarkStatusSum(int allAppointmentsCount, Student student, CourseMembership courseMembership, RemarkStatus remarkStatus)
        {
            var vm = IoC.GetService<RemarkStatusSumViewModel>();

            vm.Init(allAppointmentsCount, student, courseMembership, remarkStatus);

            return vm;
        }

        /// <summary>
        /// Resolved and returned without Init.
        /// </summary>
        public ChooseRemarkStatusPictureViewModel CreateChooseRemarkStatusPicture()
        {
            var vm = IoC.GetService<ChooseRemarkStatusPictureViewModel>();

            return vm;
        }

        /// <summary>
        /// isVisible defaults to true. Pass false to create a cell that starts hidden.
        /// </summary>
        public StudentPerformanceCellViewModel CreateStudentPerformanceCell(StudentPerformanceCellType type,
                                                                            string displayName,
                                                                            StudentPerformanceViewModel student,
                                                                            bool isVisible = true)
        {
            var vm = IoC.GetService<StudentPerformanceCellViewModel>();

            vm.Init(type, displayName, student, isVisible);

            return vm;
        }

        public StudentPerformanceGradeCellViewModel CreateStudentPerformanceGradeCell(Course course,
                                                                                      Student student,
                                                                                      StudentPerformanceGradeViewModel grade)
        {
            // This overload builds the cell from an existing StudentPerformanceGradeViewModel.
            var vm = IoC.GetService<StudentPerformanceGradeCellViewModel>();

            vm.Init(course, student, grade);

            return vm;
        }

        /// <summary>
        /// This overload builds the cell from a grading criteria instead of an existing grade
        /// model, using the same cell type.
        /// </summary>
        public StudentPerformanceGradeCellViewModel CreateStudentPerformanceGradeCell(Course course, 
                                                                                      Student student, 
                                                                                      GradingCriteria gradingCritera)
        {
            var vm = IoC.GetService<StudentPerformanceGradeCellViewModel>();

            vm.Init(course, student, gradingCritera);

            return vm;
        }

        /// <summary>
        /// Init receives the provider whose calendars are listed.
        /// </summary>
        public ChooseCalendarsViewModel CreateChooseCalendars(CloudProvider cloudProvider)
        {
            var vm = IoC.GetService<ChooseCalendarsViewModel>();

            vm.Init(cloudProvider);

            return vm;
        }

        /// <summary>
        /// This is the only model built with new rather than resolved from the container, so
        /// container registrations and injected dependencies do not apply to it.
        /// </summary>
        public CalendarViewModel CreateCalendar(string title, string id, bool isSelected)
        {
            var vm = new CalendarViewModel(title, id, isSelected);

            return vm;
        }

        /// <summary>
        /// Init receives the appointment whose lesson plan is changed.
        /// </summary>
        public ChangeLessonPlanQuickViewModel CreateChangeLessonPlanQuick(Appointment appointment)
        {
            var vm = IoC.GetService<ChangeLessonPlanQuickViewModel>();

            vm.Init(appointment);

            return vm;
        }

        /// <summary>
        /// Each call builds a new collection with a new CourseViewModel per course. When the data
        /// service returns no courses, the result is an empty collection, not null.
        /// </summary>
        public ObservableCollection<CourseViewModel> CreateCourses(bool includeTerms, bool includeHidden)
        {
            var result = new ObservableCollection<CourseViewModel>();

            // The natural sort compares embedded numbers by value, so a title like "Class 2" sorts
            // before "Class 10".
            foreach (var course in _dataService.GetCourses(includeTerms, includeHidden).OrderBy(course => course.title, new NaturalSortComparer<string>(true)))
            {
                // Each course goes through CreateCourse(Course), so the items are resolved and
                // initialised one by one in sorted order.
                var courseItem = CreateCourse(course);
                result.Add(courseItem);
            }

            return result;
        }

        /// <summary>
        /// The location, day, time, delete and title/notes creators come in threes: one takes a
        /// single Appointment, one an AppointmentRule, and one a rule plus a first day.
        /// </summary>
        public ChangeAppointmentLocationViewModel? CreateChangeAppointmentLocation(Appointment appointment)
        {
            var vm = IoC.GetService<ChangeAppointmentLocationViewModel>();

            vm.Init(appointment);

            return vm;
        }

        /// <summary>
        /// Rule variant of the location change. It takes the AppointmentRule instead of one
        /// appointment.
        /// </summary>
        public ChangeAppointmentRuleLocationViewModel? CreateChangeAppointmentRuleLocation(AppointmentRule appointmentRule)
        {
            var vm = IoC.GetService<ChangeAppointmentRuleLocationViewModel>();

            vm.Init(appointmentRule);

            return vm;
        }

        /// <summary>
        /// The firstDay value goes to Init together with the rule, marking where the series change
        /// starts.
        /// </summary>
        public ChangeAppointmentsLocationViewModel? CreateChangeAppointmentsLocation(AppointmentRule appointmentRule, DateTime firstDay)
        {
            var vm = IoC.GetService<ChangeAppointmentsLocationViewModel>();

            vm.Init(appointmentRule, firstDay);

            return vm;
        }
        
        /// <summary>
        /// Single-appointment variant of the day change.
        /// </summary>
        public ChangeAppointmentDayViewModel? CreateChangeAppointmentDay(Appointment appointment)
        {
            var vm = IoC.GetService<ChangeAppointmentDayViewModel>();

            vm.Init(appointment);

            return vm;
        }

        public ChangeAppointmentRuleDayViewModel? CreateChangeAppointmentRuleDay(AppointmentRule appointmentRule)
        {
            var vm = IoC.GetService<ChangeAppointmentRuleDayViewModel>();

            vm.Init(appointmentRule);

            return vm;
        }

        /// <summary>
        /// Rule plus first-day variant of the day change.
        /// </summary>
        public ChangeAppointmentsDayViewModel? CreateChangeAppointmentsDay(AppointmentRule appointmentRule, DateTime firstDay)
        {
            var vm = IoC.GetService<ChangeAppointmentsDayViewModel>();

            vm.Init(appointmentRule, firstDay);

            return vm;
        }

        /// <summary>
        /// Single-appointment variant of the time change.
        /// </summary>
        public ChangeAppointmentTimeViewModel? CreateChangeAppointmentTime(Appointment appointment)
        {
            var vm = IoC.GetService<ChangeAppointmentTimeViewModel>();

            vm.Init(appointment);

            return vm;
        }

        public ChangeAppointmentRuleTimeViewModel? CreateChangeAppointmentRuleTime(AppointmentRule appointmentRule)
        {
            var vm = IoC.GetService<ChangeAppointmentRuleTimeViewModel>();

            vm.Init(appointmentRule);

            return vm;
        }

        /// <summary>
        /// Rule plus first-day variant of the time change.
        /// </summary>
        public ChangeAppointmentsTimeViewModel? CreateChangeAppointmentsTime(AppointmentRule appointmentRule, DateTime firstDay)
        {
            var vm = IoC.GetService<ChangeAppointmentsTimeViewModel>();

            vm.Init(appointmentRule, firstDay);

            return vm;
        }

        /// <summary>
        /// Single-appointment variant of deletion.
        /// </summary>
        public DeleteAppointmentViewModel? CreateDeleteAppointment(Appointment appointment)
        {
            var vm = IoC.GetService<DeleteAppointmentViewModel>();

            vm.Init(appointment);

            return vm;
        }

        public DeleteAppointmentRuleViewModel? CreateDeleteAppointmentRule(AppointmentRule appointmentRule)
        {
            var vm = IoC.GetService<DeleteAppointmentRuleViewModel>();

            vm.Init(appointmentRule);

            return vm;
        }

        /// <summary>
        /// Rule plus first-day variant of deletion.
        /// </summary>
        public DeleteAppointmentsViewModel? CreateDeleteAppointments(AppointmentRule appointmentRule, DateTime firstDay)
        {
            var vm = IoC.GetService<DeleteAppointmentsViewModel>();

            vm.Init(appointmentRule, firstDay);

            return vm;
        }

        /// <summary>
        /// Single-appointment variant of the title and notes edit.
        /// </summary>
        public EditAppointmentTitleNotesViewModel CreateEditAppointmentTitleNotes(Appointment appointment)
        {
            var vm = IoC.GetService<EditAppointmentTitleNotesViewModel>();

            vm.Init(appointment);

            return vm;
        }

        public EditAppointmentRuleTitleNotesViewModel CreateEditAppointmentRuleTitleNotes(AppointmentRule appointmentRule)
        {
            var vm = IoC.GetService<EditAppointmentRuleTitleNotesViewModel>();

            vm.Init(appointmentRule);

            return vm;
        }

        /// <summary>
        /// Rule plus first-day variant of the title and notes edit.
        /// </summary>
        public EditAppointmentsTitleNotesViewModel CreateEditAppointmentsTitleNotes(AppointmentRule appointmentRule, DateTime firstDay)
        {
            var vm = IoC.GetService<EditAppointmentsTitleNotesViewModel>();

            vm.Init(appointmentRule, firstDay);

            return vm;
        }

        /// <summary>
        /// Built from a StudentCourseAggregate rather than a Student record.
        /// </summary>
        public StudentItemViewModel CreateStudentItem(StudentCourseAggregate studentCourse)
        {
            var vm = IoC.GetService<StudentItemViewModel>();

            vm.Init(studentCourse);

            return vm;
        }

        public StudentsMasterDetailViewModel CreateStudentsMasterDetail()
        {
            return IoC.GetService<StudentsMasterDetailViewModel>();
        }

        /// <summary>
        /// The detail model receives the master-detail owner along with the aggregate.
        /// </summary>
        public StudentDetailViewModel CreateStudentDetail(IMasterDetail masterDetail, StudentCourseAggregate studentCourse)
        {
            var vm = IoC.GetService<StudentDetailViewModel>();

            vm.Init(masterDetail, studentCourse);

            return vm;
        }

        /// <summary>
        /// Returned without Init.
        /// </summary>
        public WebDavLoginViewModel CreateWebDavLogin()
        {
            return IoC.GetService<WebDavLoginViewModel>();
        }

        /// <summary>
        /// The grading system goes to Init with the course for the new key.
        /// </summary>
        public AddGradingKeyViewModel CreateAddGradingKey(Course course, GradingSystemEnum gradingSystem)
        {
            var vm = IoC.GetService<AddGradingKeyViewModel>();

            vm.Init(course, gradingSystem);

            return vm;
        }

        /// <summary>
        /// Init receives the key that is edited.
        /// </summary>
        public EditGradingKeyViewModel CreateEditGradingKey(Course course, GradingKey gradingKey)
        {
            var vm = IoC.GetService<EditGradingKeyViewModel>();

            vm.Init(course, gradingKey);

            return vm;
        }

        public GradingKeysViewModel CreateGradingKeys(Course course)
        {
            var vm = IoC.GetService<GradingKeysViewModel>();

            vm.Init(course);

            return vm;
        }

        /// <summary>
        /// The sorting model receives the master-detail owner whose list it sorts.
        /// </summary>
        public StudentSortingViewModel CreateStudentSorting(IMasterDetail masterDetail)
        {
            var vm = IoC.GetService<StudentSortingViewModel>();

            vm.Init(masterDetail);

            return vm;
        }

        /// <summary>
        /// Only a display name is passed.
        /// </summary>
        public ItemFilterViewModel CreateItemFilter(string displayName)
        {
            var vm = IoC.GetService<ItemFilterViewModel>();

            vm.Init(displayName);

            return vm;
        }

        public ItemFilterCourseViewModel CreateItemFilterCourse(Course course)
        {
            var vm = IoC.GetService<ItemFilterCourseViewModel>();

            vm.Init(course);

            return vm;
        }

        public GradingKeyViewModel CreateGradingKey(Course course, GradingKey gradingKey)
        {
            var vm = IoC.GetService<GradingKeyViewModel>();

            vm.Init(course, gradingKey);

            return vm;
        }

        public GradingKeySelectionViewModel CreateGradingKeySelection(GradingKey gradingKey)
        {
            var vm = IoC.GetService<GradingKeySelectionViewModel>();

            vm.Init(gradingKey);

            return vm;
        }

        /// <summary>
        /// courseId is nullable and goes to Init as given.
        /// </summary>
        public StudentDetailGradesViewModel CreateStudentDetailGrades(StudentCourseAggregate studentCourse, int? courseId)
        {
            var vm = IoC.GetService<StudentDetailGradesViewModel>();

            vm.Init(studentCourse, courseId);

            return vm;
        }

        public StudentDetailTermViewModel CreateStudentDetailTerm(StudentCourseAggregate studentCourse, Course course)
        {
            var vm = IoC.GetService<StudentDetailTermViewModel>();

            vm.Init(studentCourse, course);

            return vm;
        }

        /// <summary>
        /// Init receives the student record.
        /// </summary>
        public StudentAvatarViewModel CreateStudentAvatar(Student student)
        {
            var vm = IoC.GetService<StudentAvatarViewModel>();

            vm.Init(student);

            return vm;
        }

        /// <summary>
        /// This creator's name has no Create prefix. It resolves and initialises like the others.
        /// </summary>
        public StudentDetailContactInfoViewModel StudentDetailContactInfo(Student student)
        {
            var vm = IoC.GetService<StudentDetailContactInfoViewModel>();

            vm.Init(student);

            return vm;
        }

        /// <summary>
        /// Phone and email contact info models each take the student and one Contact.
        /// </summary>
        public PhoneContactInfoViewModel? CreatePhoneContactInfo(Student student, Contact contact)
        {
            var vm = IoC.GetService<PhoneContactInfoViewModel>();

            vm.Init(student, contact);

            return vm;
        }

        public EmailContactInfoViewModel CreateEmailContactInfo(Student student, Contact contact)
        {
            var vm = IoC.GetService<EmailContactInfoViewModel>();

            vm.Init(student, contact);

            return vm;
        }

        /// <summary>
        /// Address info takes only the student.
        /// </summary>
        public AddressContactInfoViewModel CreateAddressContactInfo(Student student)
        {
            var vm = IoC.GetService<AddressContactInfoViewModel>();

            vm.Init(student);

            return vm;
        }

        /// <summary>
        /// parent is nullable, so a grade model can be created with no parent grade model.
        /// </summary>
        public StudentDetailGradeViewModel CreateStudentDetailGrade(StudentDetailGradeViewModel? parent,
                                                                    Student student,
                                                                    CourseAggregate course, 
                                                                    GradingCriteriaRecordAggregate gradingRoot)
        {
            var vm = IoC.GetService<StudentDetailGradeViewModel>();

            vm.Init(parent, student, course, gradingRoot);

            return vm;
        }

        public CourseSelectionViewModel CreateCourseSelection(StudentCourseAggregate studentCourse)
        {
            var vm = IoC.GetService<CourseSelectionViewModel>();

            vm.Init(studentCourse);

            return vm;
        }

        /// <summary>
        /// The CreatCourseTerm name is used as it stands, and the course is a CourseAggregate.
        /// </summary>
        public CourseTermViewModel CreatCourseTerm(CourseAggregate course)
        {
            var vm = IoC.GetService<CourseTermViewModel>();

            vm.Init(course);

            return vm;
        }

        public StudentDetailHeaderViewModel CreateStudentDetailHeader(StudentCourseAggregate studentCourse)
        {
            var vm = IoC.GetService<StudentDetailHeaderViewModel>();

            vm.Init(studentCourse);

            return vm;
        }

        /// <summary>
        /// Init receives the whole aggregate.
        /// </summary>
        public StudentDetailAttendanceSumViewModel CreateStudentDetailAttendanceSum(StudentAttendanceSumAggregate studentAttendanceSum)
        {
            var vm = IoC.GetService<StudentDetailAttendanceSumViewModel>();

            vm.Init(studentAttendanceSum);

            return vm;
        }

        public StudentDetailAttendanceRemarkStatusSumViewModel CreateStudentDetailAttendanceRemarkStatusSum(StudentRemarkStatusAggregate studentRemarkStatus)
        {
            var vm = IoC.GetService<StudentDetailAttendanceRemarkStatusSumViewModel>();

            vm.Init(studentRemarkStatus);

            return vm;
        }

        public StudentDetailLessonViewModel CreateStudentDetailLesson(Course course, StudentLessonAggregate lesson)
        {
            var vm = IoC.GetService<StudentDetailLessonViewModel>();

            vm.Init(course, lesson);

            return vm;
        }

        public StudentDetailLessonsViewModel CreateStudentDetailLessons(StudentCourseAggregate studentCourseAggregate, Course course)
        {
            var vm = IoC.GetService<StudentDetailLessonsViewModel>();

            vm.Init(studentCourseAggregate, course);

            return vm;
        }

        /// <summary>
        /// This overload takes only a RemarkStatus and returns a different model type than the
        /// two-argument CreateRemarkStatus.
        /// </summary>
        public StudentDetailRemarkStatusViewModel CreateRemarkStatus(RemarkStatus remarkStatus)
        {
            var vm = IoC.GetService<StudentDetailRemarkStatusViewModel>();

            vm.Init(remarkStatus);

            return vm;
        }

        /// <summary>
        /// Edit models take an existing Contact. The add models below take the Student instead.
        /// </summary>
        public EditEmailContactInfoViewModel CreateEditEmail(Contact contact)
        {
            var vm = IoC.GetService<EditEmailContactInfoViewModel>();

            vm.Init(contact);

            return vm;
        }

        public EditPhoneContactInfoViewModel CreateEditPhone(Contact contact)
        {
            var vm = IoC.GetService<EditPhoneContactInfoViewModel>();

            vm.Init(contact);

            return vm;
        }

        /// <summary>
        /// The add-email model only receives the student.
        /// </summary>
        public AddEmailContactInfoViewModel CreateAddEmail(Student student)
        {
            var vm = IoC.GetService<AddEmailContactInfoViewModel>();

            vm.Init(student);

            return vm;
        }

        public AddPhoneContactInfoViewModel CreateAddPhone(Student student)
        {
            var vm = IoC.GetService<AddPhoneContactInfoViewModel>();

            vm.Init(student);

            return vm;
        }

        /// <summary>
        /// Init receives the student whose name is edited.
        /// </summary>
        public EditStudentNameViewModel CreateEditStudentName(Student student)
        {
            var vm = IoC.GetService<EditStudentNameViewModel>();

            vm.Init(student);

            return vm;

        }

        /// <summary>
        /// Lesson models are built from an AppointmentAggregate.
        /// </summary>
        public LessonItemViewModel CreateLessonItem(AppointmentAggregate appointment)
        {
            var vm = IoC.GetService<LessonItemViewModel>();

            vm.Init(appointment);

            return vm;
        }

        /// <summary>
        /// Like CreateStudentDetail, the detail model receives its master-detail owner.
        /// </summary>
        public LessonDetailViewModel CreateLessonDetail(IMasterDetail masterDetail, AppointmentAggregate appointment)
        {
            var vm = IoC.GetService<LessonDetailViewModel>();

            vm.Init(masterDetail, appointment);

            return vm;
        }

        public LessonDetailHeaderViewModel CreateLessonDetailHeader(AppointmentAggregate appointmentAggregate)
        {
            var vm = IoC.GetService<LessonDetailHeaderViewModel>();

            vm.Init(appointmentAggregate);

            return vm;
        }

        /// <summary>
        /// Each cell pairs one student's lesson aggregate with one RemarkStatus.
        /// </summary>
        public RemarkStatusCellViewModel CreateLessondDetailRemarkStatusCell(StudentLessonAggregate studentLessonAggregate,
                                                                             RemarkStatus remarkStatus)
        {
            var vm = IoC.GetService<RemarkStatusCellViewModel>();

            vm.Init(studentLessonAggregate, remarkStatus);

            return vm;
        }

        public LessonDetailTableViewModel CreateLessonDetailStudentTable(AppointmentAggregate appointmentAggregate)
        {
            var vm = IoC.GetService<LessonDetailTableViewModel>();

            vm.Init(appointmentAggregate);

            return vm;
        }

        /// <summary>
        /// The RemarkStatus list is passed by reference and is not copied.
        /// </summary>
        public LessonDetailStudentRowViewModel CreateLessonDetailStudentRow(Course course, 
                                                                            StudentLessonAggregate studentLessonAggregate,
                                                                            List<RemarkStatus> remarkStatuus,
                                                                            LessonGradesAggregate lessonGradesAggregate)
        {
            var vm = IoC.GetService<LessonDetailStudentRowViewModel>();

            vm.Init(course, studentLessonAggregate, remarkStatuus, lessonGradesAggregate);

            return vm;
        }

        public StudentCellViewModel CreateStudentCell(Course course, Student student)
        {
            var vm = IoC.GetService<StudentCellViewModel>();

            vm.Init(course, student);

            return vm;
        }

        /// <summary>
        /// The attendance, homework, material and remarks cells all take (Course, Student,
        /// Appointment, Attendance) and differ only in the model type they resolve.
        /// </summary>
        public AttendanceStatusCellViewModel CreateAttendanceStatusCell(Course course, 
                                                                        Student student,
                                                                        Appointment appointment,
                                                                        Attendance attendance)
        {
            var vm = IoC.GetService<AttendanceStatusCellViewModel>();

            vm.Init(course, student, appointment, attendance);

            return vm;
        }

        public HomeworkStatusCellViewModel CreateHomeworkStatusCell(Course course,
                                                     Student student,
                                                     Appointment appointment,
                                                     Attendance attendance)
        {
            var vm = IoC.GetService<HomeworkStatusCellViewModel>();

            vm.Init(course, student, appointment, attendance);

            return vm;
        }

        public MaterialStatusCellViewModel CreateMaterialStatusCell(Course course,
                                                     Student student,
                                                     Appointment appointment,
                                                     Attendance attendance)
        {
            var vm = IoC.GetService<MaterialStatusCellViewModel>();

            vm.Init(course, student, appointment, attendance);

            return vm;
        }

        public RemarksStatusCellViewModel CreateRemarksStatusCell(Course course,
                                                                  Student student,
                                                                  Appointment appointment,
                                                                  Attendance attendance)
        {
            var vm = IoC.GetService<RemarksStatusCellViewModel>();

            vm.Init(course, student, appointment, attendance);

            return vm;
        }

        /// <summary>
        /// Six values go to Init in the same order as the parameters.
        /// </summary>
        public GradeCellViewModel CreateGradeCell(Course course,
                                                  StudentLessonAggregate studentLessonAggregate,
                                                  GradingSystemEnum gradingSystem,
                                                  GradingKey gradingKey,
                                                  GradingCriteria gradingCriteria,
                                                  GradingRecord gradingRecord)
        {
            var vm = IoC.GetService<GradeCellViewModel>();

            vm.Init(course, studentLessonAggregate, gradingSystem, gradingKey, gradingCriteria, gradingRecord);

            return vm;
        }

        /// <summary>
        /// Only a title goes to Init.
        /// </summary>
        public LessonDetailStudentHeaderViewModel CreateLessonDetailStudentHeader(string title)
        {
            var vm = IoC.GetService<LessonDetailStudentHeaderViewModel>();

            vm.Init(title);

            return vm;
        }

        /// <summary>
        /// Init receives one criteria with the course and appointment for a grade column header.
        /// </summary>
        public LessonDetailStudentGradeHeaderViewModel CreateLessonDetailGradeStudentHeader(GradingCriteria gradingCriteria, Course course, Appointment appointment)
        {
            var vm = IoC.GetService<LessonDetailStudentGradeHeaderViewModel>();

            vm.Init(gradingCriteria, course, appointment);

            return vm;
        }

        /// <summary>
        /// A list item for one course. CreateCourse builds the CourseViewModel type instead.
        /// </summary>
        public CourseItemViewModel CreateCourseItem(Course course)
        {
            var vm = IoC.GetService<CourseItemViewModel>();

            vm.Init(course);

            return vm;
        }

        public CourseSortingViewModel CreateCourseSorting(IMasterDetail masterDetail)
        {
            var vm = IoC.GetService<CourseSortingViewModel>();

            vm.Init(masterDetail);

            return vm;
        }

        /// <summary>
        /// The detail model receives the master-detail owner and the course.
        /// </summary>
        public CourseDetailViewModel CreateCourseDetail(IMasterDetail masterDetail, Course course)
        {
            var vm = IoC.GetService<CourseDetailViewModel>();

            vm.Init(masterDetail, course);

            return vm;
        }

        public CourseDetailHeaderViewModel CreateCourseDetailHeader(Course course)
        {
            var vm = IoC.GetService<CourseDetailHeaderViewModel>();

            vm.Init(course);

            return vm;
        }

        /// <summary>
        /// Takes a GradingCriteriaAggregate rather than a plain GradingCriteria.
        /// </summary>
        public CourseDetailGradingCategoryViewModel CreateCourseDetailGradingCategory(Course course, GradingCriteriaAggregate gradingCriteria)
        {
            var vm = IoC.GetService<CourseDetailGradingCategoryViewModel>();

            vm.Init(course, gradingCriteria);

            return vm;
        }

        public CourseDetailGradingTreeViewModel CreateCourseDetailGradingTree(CourseGradingTreeAggregate courseGradingTreeAggregate)
        {
            var vm = IoC.GetService<CourseDetailGradingTreeViewModel>();

            vm.Init(courseGradingTreeAggregate);

            return vm;
        }

        /// <summary>
        /// Both flags go to Init as given.
        /// </summary>
        public CourseDetailTermViewModel CreateCourseDetailTerm(Course course, bool isRunningCourse, bool hasMultipleTerms)
        {
            var vm = IoC.GetService<CourseDetailTermViewModel>();

            vm.Init(course, isRunningCourse, hasMultipleTerms);

            return vm;
        }

        /// <summary>
        /// Returned without Init.
        /// </summary>
        public LicensingSettingsViewModel CreateLicensingSettings()
        {
            return IoC.GetService<LicensingSettingsViewModel>();
        }

        /// <summary>
        /// The icon text and modifier default to empty strings, so headers without an icon need no
        /// extra arguments.
        /// </summary>
        public StudentPerformanceHeaderViewModel CreateStudentPerformanceHeader(StudentPerformanceCellType type,
                                                                                string displayName,
                                                                                string iconText = "",
                                                                                string iconModifier = "")
        {
            var vm = IoC.GetService<StudentPerformanceHeaderViewModel>();

            vm.Init(type, displayName, iconText, iconModifier);

            return vm;
        }

        /// <summary>
        /// Init receives the course and the criteria for which a dated grade is added.
        /// </summary>
        public AddGradeAtDateDialogViewModel CreateAddGradeAtDateDialog(Course course, GradingCriteria gradingCriteria)
        {
            var vm = IoC.GetService<AddGradeAtDateDialogViewModel>();

            vm.Init(course, gradingCriteria);

            return vm;
        }

        /// <summary>
        /// The cloud service goes to Init, as in CreateManageOnlineBackups.
        /// </summary>
        public SetupAutoSyncViewModel CreateSetupAutoSync(ICloudDriveService cloudService)
        {
            var vm = IoC.GetService<SetupAutoSyncViewModel>();

            vm.Init(cloudService);

            return vm;
        }

        /// <summary>
        /// Init receives only the day.
        /// </summary>
        public AgendaItemDayViewModel CreateAgendaDayItem(DateTime day)
        {
            var vm = IoC.GetService<AgendaItemDayViewModel>();

            vm.Init(day);

            return vm;
        }

        /// <summary>
        /// Wraps an existing AppointmentViewModel instead of an Appointment record.
        /// </summary>
        public AgendaItemAppointmentViewModel CreateAgendaItemAppointment(AppointmentViewModel appointment)
        {
            var vm = IoC.GetService<AgendaItemAppointmentViewModel>();

            vm.Init(appointment);

            return vm;
        }

        /// <summary>
        /// Resolved and returned without Init.
        /// </summary>
        public EditReusableRemarksViewModel CreateEditReusableRemarks()
        {
            var vm = IoC.GetService<EditReusableRemarksViewModel>();

            return vm;
        }
    }
}

using System.Text.Json;
using System.Text.Json.Serialization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services;

// App
[JsonSerializable(typeof(CommandEvent))]

// Courses
[JsonSerializable(typeof(CourseAdded))]
[JsonSerializable(typeof(CourseImported))]
[JsonSerializable(typeof(NewStudentJoinedCourse))]
[JsonSerializable(typeof(StudentJoinedCourse))]
[JsonSerializable(typeof(StudentDeleted))]
[JsonSerializable(typeof(CourseDeleted))]
[JsonSerializable(typeof(CourseEdited))]
[JsonSerializable(typeof(CourseHidden))]
[JsonSerializable(typeof(CourseShown))]
[JsonSerializable(typeof(StudentRenamed))]
[JsonSerializable(typeof(StudentLeftCourse))]
[JsonSerializable(typeof(CourseContinued))]
[JsonSerializable(typeof(TermDeleted))]

// Contacts
[JsonSerializable(typeof(GenderChanged))]
[JsonSerializable(typeof(BirthdayDeleted))]
[JsonSerializable(typeof(BirthdayChanged))]
[JsonSerializable(typeof(AddressChanged))]
[JsonSerializable(typeof(EmailChanged))]
[JsonSerializable(typeof(PhoneChanged))]
[JsonSerializable(typeof(EmailAdded))]
[JsonSerializable(typeof(PhoneAdded))]
[JsonSerializable(typeof(ContactsDeleted))]
[JsonSerializable(typeof(ContactDeleted))]
[JsonSerializable(typeof(ContactChanged))]
[JsonSerializable(typeof(CourseRemarksChanged))]
[JsonSerializable(typeof(StudentPictureChanged))]
[JsonSerializable(typeof(StudentPictureDeleted))]
[JsonSerializable(typeof(StudentsDeleted))]
[JsonSerializable(typeof(CoursesDeleted))]
[JsonSerializable(typeof(StudentsToCourseAdded))]
[JsonSerializable(typeof(StudentUpdated))]

// Appointments
[JsonSerializable(typeof(LessonsAdded))]

[JsonSerializable(typeof(AppointmentsAdded))]

[JsonSerializable(typeof(AppointmentDeleted))]
[JsonSerializable(typeof(AppointmentsDeleted))]
[JsonSerializable(typeof(AppointmentRuleDeleted))]

[JsonSerializable(typeof(AppointmentDayChanged))]
[JsonSerializable(typeof(AppointmentRuleDayChanged))]
[JsonSerializable(typeof(AppointmentsDayChanged))]

[JsonSerializable(typeof(AppointmentLocationChanged))]
[JsonSerializable(typeof(AppointmentRuleLocationChanged))]
[JsonSerializable(typeof(AppointmentsLocationChanged))]

[JsonSerializable(typeof(AppointmentTimeChanged))]
[JsonSerializable(typeof(AppointmentRuleTimeChanged))]
[JsonSerializable(typeof(AppointmentsTimeChanged))]

[JsonSerializable(typeof(AppointmentTitleDescriptionChanged))]
[JsonSerializable(typeof(AppointmentRuleTitleDescriptionChanged))]
[JsonSerializable(typeof(AppointmentsTitleDescriptionChanged))]

[JsonSerializable(typeof(AppointmentCanceled))]
[JsonSerializable(typeof(AppointmentAccepted))]
[JsonSerializable(typeof(OneNotePageChanged))]
[JsonSerializable(typeof(OneNotePageRemoved))]
[JsonSerializable(typeof(LessonPlanUpdated))]
[JsonSerializable(typeof(LessonPlansOfCoursePostponed))]
[JsonSerializable(typeof(LessonPlansOfCoursePreponed))]
[JsonSerializable(typeof(LessonPlansOfDateRangePostponed))]
[JsonSerializable(typeof(AppointmentRescheduled))]
[JsonSerializable(typeof(AdhocLessonCreated))]
[JsonSerializable(typeof(LessonPreparationsChanged))]
[JsonSerializable(typeof(GradingKeyChanged))]
[JsonSerializable(typeof(AppointmentIsDoubleChanged))]
[JsonSerializable(typeof(AppointmentRuleIsDoubleChanged))]
[JsonSerializable(typeof(AppointmentIsBlockingLessonsChanged))]
[JsonSerializable(typeof(AppointmentRuleIsBlockingLessonsChanged))]
[JsonSerializable(typeof(DaysCanceled))]
[JsonSerializable(typeof(DaysAccepted))]
[JsonSerializable(typeof(HolidaysChanged))]

// Grades
[JsonSerializable(typeof(GradeAdded))]
[JsonSerializable(typeof(GradingCategoryAdded))]
[JsonSerializable(typeof(GradingCategoryMoved))]
[JsonSerializable(typeof(GradingKeyAdded))]
[JsonSerializable(typeof(GradingKeyDeleted))]
[JsonSerializable(typeof(HomeworkMissingChanged))]
[JsonSerializable(typeof(MaterialIsMissingChanged))]
[JsonSerializable(typeof(AttendanceRemarkToggled))]
[JsonSerializable(typeof(NewGradeAtDateAdded))]
[JsonSerializable(typeof(GradingSchemeChanged))]
[JsonSerializable(typeof(GradeWeightChanged))]
[JsonSerializable(typeof(GradeChanged))]
[JsonSerializable(typeof(GradeContinued))]
[JsonSerializable(typeof(NewGradeAtAppointmentAdded))]
[JsonSerializable(typeof(GradingCategoryEdited))]
[JsonSerializable(typeof(AttendanceRemarkAdded))]
[JsonSerializable(typeof(AttendanceRemarkRemoved))]
[JsonSerializable(typeof(AttendanceRemarkUpdated))]
[JsonSerializable(typeof(AttendanceUpdated))]
[JsonSerializable(typeof(AttendanceMinutesLateChanged))]
[JsonSerializable(typeof(BatchGradingPrepared))]
[JsonSerializable(typeof(GradeOverwritten))]
[JsonSerializable(typeof(GradeCalculated))]
[JsonSerializable(typeof(GradePointsChanged))]
[JsonSerializable(typeof(GradeRemarkChanged))]
[JsonSerializable(typeof(MissingAttendancesCreated))]
[JsonSerializable(typeof(AdditionalStudentsGraded))]
[JsonSerializable(typeof(GradingDeleted))]
[JsonSerializable(typeof(GradeDeleted))]

// Remarks
[JsonSerializable(typeof(RemarkStatusDeleted))]
[JsonSerializable(typeof(RemarkStatusAdded))]
[JsonSerializable(typeof(RemarkStatusUpdated))]
[JsonSerializable(typeof(CourseRemarkUpdated))]
[JsonSerializable(typeof(StudentRemarkUpdated))]

// Checklists
[JsonSerializable(typeof(ChecklistAdded))]
[JsonSerializable(typeof(ChecklistRemoved))]
[JsonSerializable(typeof(TodoListAdded))]
[JsonSerializable(typeof(StudentsAddedToChecklist))]
[JsonSerializable(typeof(TodosChanged))]
[JsonSerializable(typeof(ChecklistEntryRemarkChanged))]
[JsonSerializable(typeof(ChecklistChanged))]
[JsonSerializable(typeof(ChecklistEntryChecked))]
[JsonSerializable(typeof(ChecklistEntryRemoved))]

// Tools
[JsonSerializable(typeof(SeatingPlanUpdated))]
[JsonSerializable(typeof(PicturesOptimized))]
[JsonSerializable(typeof(StudentImported))]

// Dev
[JsonSerializable(typeof(DemoDataRemoved))]
[JsonSerializable(typeof(FixDatabase))]
public partial class SerializationJsonContext : JsonSerializerContext;

/*
 * Registers the command event payload types with System.Text.Json source generation, so that they
 * can be serialized and deserialized without runtime reflection. The using aliases give each type
 * a short name, and the JsonSerializable attributes below refer to those short names. Every alias
 * except CommandEvent points into the V1 interface namespace. At build time the source generator
 * reads the attributes on SerializationJsonContext and emits metadata and members for this partial
 * class. The context, or one of its typed metadata properties, can then be handed to
 * JsonSerializer in place of reflection-based options.
 */
using CommandEvent = DrateTo.TeacherStudio.ServiceInterfaces.CommandEvent;
using CourseAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseAdded;
using CourseImported = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseImported;
using NewStudentJoinedCourse = DrateTo.TeacherStudio.ServiceInterfaces.V1.NewStudentJoinedCourse;
using StudentJoinedCourse = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentJoinedCourse;
using StudentDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentDeleted;
using CourseDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseDeleted;
using CourseEdited = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseEdited;
using CourseHidden = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseHidden;
using CourseShown = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseShown;
using StudentRenamed = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRenamed;
using StudentLeftCourse = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentLeftCourse;
using CourseContinued = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseContinued;
using TermDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.TermDeleted;
using GenderChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.GenderChanged;
using BirthdayDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayDeleted;
using BirthdayChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.BirthdayChanged;
using AddressChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AddressChanged;
using EmailChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.EmailChanged;
using PhoneChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneChanged;
using EmailAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.EmailAdded;
using PhoneAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.PhoneAdded;
using ContactsDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactsDeleted;
using ContactDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactDeleted;
using ContactChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.ContactChanged;
using CourseRemarksChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarksChanged;
using StudentPictureChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentPictureChanged;
using StudentPictureDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentPictureDeleted;
using StudentsDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsDeleted;
using CoursesDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.CoursesDeleted;
using StudentsToCourseAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsToCourseAdded;
using StudentUpdated = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentUpdated;
using LessonsAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonsAdded;
using AppointmentsAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsAdded;
using AppointmentDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentDeleted;
using AppointmentsDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDeleted;
using AppointmentRuleDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleDeleted;
using AppointmentDayChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentDayChanged;
using AppointmentRuleDayChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleDayChanged;
using AppointmentsDayChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsDayChanged;
using AppointmentLocationChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentLocationChanged;
using AppointmentRuleLocationChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleLocationChanged;
using AppointmentsLocationChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsLocationChanged;
using AppointmentTimeChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentTimeChanged;
using AppointmentRuleTimeChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTimeChanged;
using AppointmentsTimeChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsTimeChanged;
using AppointmentTitleDescriptionChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentTitleDescriptionChanged;
using AppointmentRuleTitleDescriptionChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleTitleDescriptionChanged;
using AppointmentsTitleDescriptionChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentsTitleDescriptionChanged;
using AppointmentCanceled = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentCanceled;
using AppointmentAccepted = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentAccepted;
using OneNotePageChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageChanged;
using OneNotePageRemoved = DrateTo.TeacherStudio.ServiceInterfaces.V1.OneNotePageRemoved;
using LessonPlanUpdated = DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlanUpdated;
using LessonPlansOfCoursePostponed = DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfCoursePostponed;
using LessonPlansOfCoursePreponed = DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfCoursePreponed;
using LessonPlansOfDateRangePostponed = DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPlansOfDateRangePostponed;
using AppointmentRescheduled = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRescheduled;
using AdhocLessonCreated = DrateTo.TeacherStudio.ServiceInterfaces.V1.AdhocLessonCreated;
using LessonPreparationsChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.LessonPreparationsChanged;
using GradingKeyChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyChanged;
using AppointmentIsDoubleChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentIsDoubleChanged;
using AppointmentRuleIsDoubleChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleIsDoubleChanged;
using AppointmentIsBlockingLessonsChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentIsBlockingLessonsChanged;
using AppointmentRuleIsBlockingLessonsChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AppointmentRuleIsBlockingLessonsChanged;
using DaysCanceled = DrateTo.TeacherStudio.ServiceInterfaces.V1.DaysCanceled;
using DaysAccepted = DrateTo.TeacherStudio.ServiceInterfaces.V1.DaysAccepted;
using HolidaysChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.HolidaysChanged;
using GradeAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeAdded;
using GradingCategoryAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryAdded;
using GradingCategoryMoved = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryMoved;
using GradingKeyAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyAdded;
using GradingKeyDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingKeyDeleted;
using HomeworkMissingChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.HomeworkMissingChanged;
using MaterialIsMissingChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.MaterialIsMissingChanged;
using AttendanceRemarkToggled = DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkToggled;
using NewGradeAtDateAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtDateAdded;
using GradingSchemeChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingSchemeChanged;
using GradeWeightChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeWeightChanged;
using GradeChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeChanged;
using GradeContinued = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeContinued;
using NewGradeAtAppointmentAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.NewGradeAtAppointmentAdded;
using GradingCategoryEdited = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingCategoryEdited;
using AttendanceRemarkAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkAdded;
using AttendanceRemarkRemoved = DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkRemoved;
using AttendanceRemarkUpdated = DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceRemarkUpdated;
using AttendanceUpdated = DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceUpdated;
using AttendanceMinutesLateChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.AttendanceMinutesLateChanged;
using BatchGradingPrepared = DrateTo.TeacherStudio.ServiceInterfaces.V1.BatchGradingPrepared;
using GradeOverwritten = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeOverwritten;
using GradeCalculated = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeCalculated;
using GradePointsChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradePointsChanged;
using GradeRemarkChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeRemarkChanged;
using MissingAttendancesCreated = DrateTo.TeacherStudio.ServiceInterfaces.V1.MissingAttendancesCreated;
using AdditionalStudentsGraded = DrateTo.TeacherStudio.ServiceInterfaces.V1.AdditionalStudentsGraded;
using GradingDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradingDeleted;
using GradeDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.GradeDeleted;
using RemarkStatusDeleted = DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusDeleted;
using RemarkStatusAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusAdded;
using RemarkStatusUpdated = DrateTo.TeacherStudio.ServiceInterfaces.V1.RemarkStatusUpdated;
using CourseRemarkUpdated = DrateTo.TeacherStudio.ServiceInterfaces.V1.CourseRemarkUpdated;
using StudentRemarkUpdated = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentRemarkUpdated;
using ChecklistAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistAdded;
using ChecklistRemoved = DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistRemoved;
using TodoListAdded = DrateTo.TeacherStudio.ServiceInterfaces.V1.TodoListAdded;
using StudentsAddedToChecklist = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentsAddedToChecklist;
using TodosChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.TodosChanged;
using ChecklistEntryRemarkChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryRemarkChanged;
using ChecklistChanged = DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistChanged;
using ChecklistEntryChecked = DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryChecked;
using ChecklistEntryRemoved = DrateTo.TeacherStudio.ServiceInterfaces.V1.ChecklistEntryRemoved;
using SeatingPlanUpdated = DrateTo.TeacherStudio.ServiceInterfaces.V1.SeatingPlanUpdated;
using PicturesOptimized = DrateTo.TeacherStudio.ServiceInterfaces.V1.PicturesOptimized;
using StudentImported = DrateTo.TeacherStudio.ServiceInterfaces.V1.StudentImported;
using DemoDataRemoved = DrateTo.TeacherStudio.ServiceInterfaces.V1.DemoDataRemoved;
using FixDatabase = DrateTo.TeacherStudio.ServiceInterfaces.V1.FixDatabase;

using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace DrateTo.TeacherStudio.Services;

// Each attribute makes the generator produce JsonTypeInfo metadata for that type and for the types
// reachable through its serialized properties. The metadata is exposed as a property named after
// the type, such as Default.CourseAdded or Default.GradeChanged. A type left off this list gets no
// metadata unless it is reachable from a listed one, so a new event record needs both an alias and
// an attribute line here before it can go through this context. The class must stay partial and
// derive from JsonSerializerContext, because the generator supplies its constructors, the static
// Default instance and the GetTypeInfo override.
[JsonSerializable(typeof(CommandEvent))]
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
[JsonSerializable(typeof(RemarkStatusDeleted))]
[JsonSerializable(typeof(RemarkStatusAdded))]
[JsonSerializable(typeof(RemarkStatusUpdated))]
[JsonSerializable(typeof(CourseRemarkUpdated))]
[JsonSerializable(typeof(StudentRemarkUpdated))]
[JsonSerializable(typeof(ChecklistAdded))]
[JsonSerializable(typeof(ChecklistRemoved))]
[JsonSerializable(typeof(TodoListAdded))]
[JsonSerializable(typeof(StudentsAddedToChecklist))]
[JsonSerializable(typeof(TodosChanged))]
[JsonSerializable(typeof(ChecklistEntryRemarkChanged))]
[JsonSerializable(typeof(ChecklistChanged))]
[JsonSerializable(typeof(ChecklistEntryChecked))]
[JsonSerializable(typeof(ChecklistEntryRemoved))]
[JsonSerializable(typeof(SeatingPlanUpdated))]
[JsonSerializable(typeof(PicturesOptimized))]
[JsonSerializable(typeof(StudentImported))]
[JsonSerializable(typeof(DemoDataRemoved))]
[JsonSerializable(typeof(FixDatabase))]
public partial class SerializationJsonContext : JsonSerializerContext
{
}

/*
 * Turns command event objects into stored Event records and turns those records back into objects.
 * CreateEvent picks the source-generated JSON contract that matches the object's exact runtime
 * type and serializes the object with it. It then wraps the JSON with a fresh GUID, the type's
 * full name, a UTC timestamp and a hash built from those four values. IsEvent reverses this: it
 * uses the stored full name as a key into EventDeserializers and runs the matching parser over the
 * stored JSON. The type-name string is the only link between writing and reading, so both
 * directions must agree on each type's FullName. Both lookup tables are static and are filled
 * once, before the class is first used.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services;

/// <summary>
/// Holds no instance state. Both tables are static, so every instance behaves the same way and all
/// instances share the same two dictionaries.
/// </summary>
public class EventCreatorService : IEventCreatorService
{
    /// <summary>
    /// Maps each event type's full name to its Type object. The key is the same string that
    /// CreateEvent stores in Event.type. The collection initializer calls Add for each pair, so a
    /// repeated key would throw while the static fields are being initialized, and every later use
    /// of the class would fail with a TypeInitializationException. Keys come from
    /// typeof(...).FullName, which includes the namespace, so renaming or moving a type changes its
    /// key.
    /// </summary>
    private static readonly Dictionary<string, Type> EventTypeMap = new()
    {
        { typeof(CourseAdded).FullName, typeof(CourseAdded) },
        { typeof(CourseImported).FullName, typeof(CourseImported) },
        { typeof(NewStudentJoinedCourse).FullName, typeof(NewStudentJoinedCourse) },
        { typeof(StudentJoinedCourse).FullName, typeof(StudentJoinedCourse) },
        { typeof(StudentDeleted).FullName, typeof(StudentDeleted) },
        { typeof(CourseDeleted).FullName, typeof(CourseDeleted) },
        { typeof(CourseEdited).FullName, typeof(CourseEdited) },
        { typeof(CourseHidden).FullName, typeof(CourseHidden) },
        { typeof(CourseShown).FullName, typeof(CourseShown) },
        { typeof(StudentRenamed).FullName, typeof(StudentRenamed) },
        { typeof(StudentLeftCourse).FullName, typeof(StudentLeftCourse) },
        { typeof(CourseContinued).FullName, typeof(CourseContinued) },
        { typeof(TermDeleted).FullName, typeof(TermDeleted) },
        { typeof(GenderChanged).FullName, typeof(GenderChanged) },
        { typeof(BirthdayDeleted).FullName, typeof(BirthdayDeleted) },
        { typeof(BirthdayChanged).FullName, typeof(BirthdayChanged) },
        { typeof(AddressChanged).FullName, typeof(AddressChanged) },
        { typeof(EmailChanged).FullName, typeof(EmailChanged) },
        { typeof(PhoneChanged).FullName, typeof(PhoneChanged) },
        { typeof(EmailAdded).FullName, typeof(EmailAdded) },
        { typeof(PhoneAdded).FullName, typeof(PhoneAdded) },
        { typeof(ContactsDeleted).FullName, typeof(ContactsDeleted) },
        { typeof(ContactDeleted).FullName, typeof(ContactDeleted) },
        { typeof(ContactChanged).FullName, typeof(ContactChanged) },
        { typeof(CourseRemarksChanged).FullName, typeof(CourseRemarksChanged) },
        { typeof(StudentPictureChanged).FullName, typeof(StudentPictureChanged) },
        { typeof(StudentPictureDeleted).FullName, typeof(StudentPictureDeleted) },
        { typeof(StudentsDeleted).FullName, typeof(StudentsDeleted) },
        { typeof(CoursesDeleted).FullName, typeof(CoursesDeleted) },
        { typeof(StudentsToCourseAdded).FullName, typeof(StudentsToCourseAdded) },
        { typeof(StudentUpdated).FullName, typeof(StudentUpdated) },
        { typeof(LessonsAdded).FullName, typeof(LessonsAdded) },
        { typeof(AppointmentsAdded).FullName, typeof(AppointmentsAdded) },
        { typeof(AppointmentDeleted).FullName, typeof(AppointmentDeleted) },
        { typeof(AppointmentsDeleted).FullName, typeof(AppointmentsDeleted) },
        { typeof(AppointmentRuleDeleted).FullName, typeof(AppointmentRuleDeleted) },
        { typeof(AppointmentDayChanged).FullName, typeof(AppointmentDayChanged) },
        { typeof(AppointmentRuleDayChanged).FullName, typeof(AppointmentRuleDayChanged) },
        { typeof(AppointmentsDayChanged).FullName, typeof(AppointmentsDayChanged) },
        { typeof(AppointmentLocationChanged).FullName, typeof(AppointmentLocationChanged) },
        { typeof(AppointmentRuleLocationChanged).FullName, typeof(AppointmentRuleLocationChanged) },
        { typeof(AppointmentsLocationChanged).FullName, typeof(AppointmentsLocationChanged) },
        { typeof(AppointmentTimeChanged).FullName, typeof(AppointmentTimeChanged) },
        { typeof(AppointmentRuleTimeChanged).FullName, typeof(AppointmentRuleTimeChanged) },
        { typeof(AppointmentsTimeChanged).FullName, typeof(AppointmentsTimeChanged) },
        { typeof(AppointmentTitleDescriptionChanged).FullName, typeof(AppointmentTitleDescriptionChanged) },
        { typeof(AppointmentRuleTitleDescriptionChanged).FullName, typeof(AppointmentRuleTitleDescriptionChanged) },
        { typeof(AppointmentsTitleDescriptionChanged).FullName, typeof(AppointmentsTitleDescriptionChanged) },
        { typeof(AppointmentCanceled).FullName, typeof(AppointmentCanceled) },
        { typeof(AppointmentAccepted).FullName, typeof(AppointmentAccepted) },
        { typeof(OneNotePageChanged).FullName, typeof(OneNotePageChanged) },
        { typeof(OneNotePageRemoved).FullName, typeof(OneNotePageRemoved) },
        { typeof(LessonPlanUpdated).FullName, typeof(LessonPlanUpdated) },
        { typeof(LessonPlansOfCoursePostponed).FullName, typeof(LessonPlansOfCoursePostponed) },
        { typeof(LessonPlansOfCoursePreponed).FullName, typeof(LessonPlansOfCoursePreponed) },
        { typeof(LessonPlansOfDateRangePostponed).FullName, typeof(LessonPlansOfDateRangePostponed) },
        { typeof(AppointmentRescheduled).FullName, typeof(AppointmentRescheduled) },
        { typeof(AdhocLessonCreated).FullName, typeof(AdhocLessonCreated) },
        { typeof(LessonPreparationsChanged).FullName, typeof(LessonPreparationsChanged) },
        { typeof(GradingKeyChanged).FullName, typeof(GradingKeyChanged) },
        { typeof(AppointmentIsDoubleChanged).FullName, typeof(AppointmentIsDoubleChanged) },
        { typeof(AppointmentRuleIsDoubleChanged).FullName, typeof(AppointmentRuleIsDoubleChanged) },
        { typeof(AppointmentIsBlockingLessonsChanged).FullName, typeof(AppointmentIsBlockingLessonsChanged) },
        { typeof(AppointmentRuleIsBlockingLessonsChanged).FullName, typeof(AppointmentRuleIsBlockingLessonsChanged) },
        { typeof(DaysCanceled).FullName, typeof(DaysCanceled) },
        { typeof(DaysAccepted).FullName, typeof(DaysAccepted) },
        { typeof(HolidaysChanged).FullName, typeof(HolidaysChanged) },
        { typeof(GradeAdded).FullName, typeof(GradeAdded) },
        { typeof(GradingCategoryAdded).FullName, typeof(GradingCategoryAdded) },
        { typeof(GradingCategoryMoved).FullName, typeof(GradingCategoryMoved) },
        { typeof(GradingKeyAdded).FullName, typeof(GradingKeyAdded) },
        { typeof(GradingKeyDeleted).FullName, typeof(GradingKeyDeleted) },
        { typeof(HomeworkMissingChanged).FullName, typeof(HomeworkMissingChanged) },
        { typeof(MaterialIsMissingChanged).FullName, typeof(MaterialIsMissingChanged) },
        { typeof(AttendanceRemarkToggled).FullName, typeof(AttendanceRemarkToggled) },
        { typeof(NewGradeAtDateAdded).FullName, typeof(NewGradeAtDateAdded) },
        { typeof(GradingSchemeChanged).FullName, typeof(GradingSchemeChanged) },
        { typeof(GradeWeightChanged).FullName, typeof(GradeWeightChanged) },
        { typeof(GradeChanged).FullName, typeof(GradeChanged) },
        { typeof(GradeContinued).FullName, typeof(GradeContinued) },
        { typeof(NewGradeAtAppointmentAdded).FullName, typeof(NewGradeAtAppointmentAdded) },
        { typeof(GradingCategoryEdited).FullName, typeof(GradingCategoryEdited) },
        { typeof(AttendanceRemarkAdded).FullName, typeof(AttendanceRemarkAdded) },
        { typeof(AttendanceRemarkRemoved).FullName, typeof(AttendanceRemarkRemoved) },
        { typeof(AttendanceRemarkUpdated).FullName, typeof(AttendanceRemarkUpdated) },
        { typeof(AttendanceUpdated).FullName, typeof(AttendanceUpdated) },
        { typeof(AttendanceMinutesLateChanged).FullName, typeof(AttendanceMinutesLateChanged) },
        { typeof(BatchGradingPrepared).FullName, typeof(BatchGradingPrepared) },
        { typeof(GradeOverwritten).FullName, typeof(GradeOverwritten) },
        { typeof(GradeCalculated).FullName, typeof(GradeCalculated) },
        { typeof(GradePointsChanged).FullName, typeof(GradePointsChanged) },
        { typeof(GradeRemarkChanged).FullName, typeof(GradeRemarkChanged) },
        { typeof(MissingAttendancesCreated).FullName, typeof(MissingAttendancesCreated) },
        { typeof(AdditionalStudentsGraded).FullName, typeof(AdditionalStudentsGraded) },
        { typeof(GradingDeleted).FullName, typeof(GradingDeleted) },
        { typeof(GradeDeleted).FullName, typeof(GradeDeleted) },
        { typeof(RemarkStatusDeleted).FullName, typeof(RemarkStatusDeleted) },
        { typeof(RemarkStatusAdded).FullName, typeof(RemarkStatusAdded) },
        { typeof(RemarkStatusUpdated).FullName, typeof(RemarkStatusUpdated) },
        { typeof(CourseRemarkUpdated).FullName, typeof(CourseRemarkUpdated) },
        { typeof(StudentRemarkUpdated).FullName, typeof(StudentRemarkUpdated) },
        { typeof(ChecklistAdded).FullName, typeof(ChecklistAdded) },
        { typeof(ChecklistRemoved).FullName, typeof(ChecklistRemoved) },
        { typeof(TodoListAdded).FullName, typeof(TodoListAdded) },
        { typeof(StudentsAddedToChecklist).FullName, typeof(StudentsAddedToChecklist) },
        { typeof(TodosChanged).FullName, typeof(TodosChanged) },
        { typeof(ChecklistEntryRemarkChanged).FullName, typeof(ChecklistEntryRemarkChanged) },
        { typeof(ChecklistChanged).FullName, typeof(ChecklistChanged) },
        { typeof(ChecklistEntryChecked).FullName, typeof(ChecklistEntryChecked) },
        { typeof(ChecklistEntryRemoved).FullName, typeof(ChecklistEntryRemoved) },
        { typeof(SeatingPlanUpdated).FullName, typeof(SeatingPlanUpdated) },
        { typeof(PicturesOptimized).FullName, typeof(PicturesOptimized) },
        { typeof(StudentImported).FullName, typeof(StudentImported) },
        { typeof(DemoDataRemoved).FullName, typeof(DemoDataRemoved) },
        { typeof(FixDatabase).FullName, typeof(FixDatabase) }
    };
    
    /// <summary>
    /// Maps a stored type name to a function that parses JSON into that concrete type and returns
    /// it typed as CommandEvent. Each lambda passes the matching JsonTypeInfo from
    /// SerializationJsonContext.Default, so parsing uses that context's metadata for the exact
    /// type. A lambda returns null when the JSON text is the literal null. It throws JsonException
    /// when the text does not fit the type, and nothing here catches it. A stored name missing from
    /// this table cannot be read back by IsEvent.
    /// </summary>
    private static readonly Dictionary<string, Func<string, CommandEvent>> EventDeserializers = new()
    {
        { typeof(CourseAdded).FullName, content => JsonSerializer.Deserialize<CourseAdded>(content, SerializationJsonContext.Default.CourseAdded) },
        { typeof(CourseImported).FullName, content => JsonSerializer.Deserialize<CourseImported>(content, SerializationJsonContext.Default.CourseImported) },
        { typeof(NewStudentJoinedCourse).FullName, content => JsonSerializer.Deserialize<NewStudentJoinedCourse>(content, SerializationJsonContext.Default.NewStudentJoinedCourse) },
        { typeof(StudentJoinedCourse).FullName, content => JsonSerializer.Deserialize<StudentJoinedCourse>(content, SerializationJsonContext.Default.StudentJoinedCourse) },
        { typeof(StudentDeleted).FullName, content => JsonSerializer.Deserialize<StudentDeleted>(content, SerializationJsonContext.Default.StudentDeleted) },
        { typeof(CourseDeleted).FullName, content => JsonSerializer.Deserialize<CourseDeleted>(content, SerializationJsonContext.Default.CourseDeleted) },
        { typeof(CourseEdited).FullName, content => JsonSerializer.Deserialize<CourseEdited>(content, SerializationJsonContext.Default.CourseEdited) },
        { typeof(CourseHidden).FullName, content => JsonSerializer.Deserialize<CourseHidden>(content, SerializationJsonContext.Default.CourseHidden) },
        { typeof(CourseShown).FullName, content => JsonSerializer.Deserialize<CourseShown>(content, SerializationJsonContext.Default.CourseShown) },
        { typeof(StudentRenamed).FullName, content => JsonSerializer.Deserialize<StudentRenamed>(content, SerializationJsonContext.Default.StudentRenamed) },
        { typeof(StudentLeftCourse).FullName, content => JsonSerializer.Deserialize<StudentLeftCourse>(content, SerializationJsonContext.Default.StudentLeftCourse) },
        { typeof(CourseContinued).FullName, content => JsonSerializer.Deserialize<CourseContinued>(content, SerializationJsonContext.Default.CourseContinued) },
        { typeof(TermDeleted).FullName, content => JsonSerializer.Deserialize<TermDeleted>(content, SerializationJsonContext.Default.TermDeleted) },
        { typeof(GenderChanged).FullName, content => JsonSerializer.Deserialize<GenderChanged>(content, SerializationJsonContext.Default.GenderChanged) },
        { typeof(BirthdayDeleted).FullName, content => JsonSerializer.Deserialize<BirthdayDeleted>(content, SerializationJsonContext.Default.BirthdayDeleted) },
        { typeof(BirthdayChanged).FullName, content => JsonSerializer.Deserialize<BirthdayChanged>(content, SerializationJsonContext.Default.BirthdayChanged) },
        { typeof(AddressChanged).FullName, content => JsonSerializer.Deserialize<AddressChanged>(content, SerializationJsonContext.Default.AddressChanged) },
        { typeof(EmailChanged).FullName, content => JsonSerializer.Deserialize<EmailChanged>(content, SerializationJsonContext.Default.EmailChanged) },
        { typeof(PhoneChanged).FullName, content => JsonSerializer.Deserialize<PhoneChanged>(content, SerializationJsonContext.Default.PhoneChanged) },
        { typeof(EmailAdded).FullName, content => JsonSerializer.Deserialize<EmailAdded>(content, SerializationJsonContext.Default.EmailAdded) },
        { typeof(PhoneAdded).FullName, content => JsonSerializer.Deserialize<PhoneAdded>(content, SerializationJsonContext.Default.PhoneAdded) },
        { typeof(ContactsDeleted).FullName, content => JsonSerializer.Deserialize<ContactsDeleted>(content, SerializationJsonContext.Default.ContactsDeleted) },
        { typeof(ContactDeleted).FullName, content => JsonSerializer.Deserialize<ContactDeleted>(content, SerializationJsonContext.Default.ContactDeleted) },
        { typeof(ContactChanged).FullName, content => JsonSerializer.Deserialize<ContactChanged>(content, SerializationJsonContext.Default.ContactChanged) },
        { typeof(CourseRemarksChanged).FullName, content => JsonSerializer.Deserialize<CourseRemarksChanged>(content, SerializationJsonContext.Default.CourseRemarksChanged) },
        { typeof(StudentPictureChanged).FullName, content => JsonSerializer.Deserialize<StudentPictureChanged>(content, SerializationJsonContext.Default.StudentPictureChanged) },
        { typeof(StudentPictureDeleted).FullName, content => JsonSerializer.Deserialize<StudentPictureDeleted>(content, SerializationJsonContext.Default.StudentPictureDeleted) },
        { typeof(StudentsDeleted).FullName, content => JsonSerializer.Deserialize<StudentsDeleted>(content, SerializationJsonContext.Default.StudentsDeleted) },
        { typeof(CoursesDeleted).FullName, content => JsonSerializer.Deserialize<CoursesDeleted>(content, SerializationJsonContext.Default.CoursesDeleted) },
        { typeof(StudentsToCourseAdded).FullName, content => JsonSerializer.Deserialize<StudentsToCourseAdded>(content, SerializationJsonContext.Default.StudentsToCourseAdded) },
        { typeof(StudentUpdated).FullName, content => JsonSerializer.Deserialize<StudentUpdated>(content, SerializationJsonContext.Default.StudentUpdated) },
        { typeof(LessonsAdded).FullName, content => JsonSerializer.Deserialize<LessonsAdded>(content, SerializationJsonContext.Default.LessonsAdded) },
        { typeof(AppointmentsAdded).FullName, content => JsonSerializer.Deserialize<AppointmentsAdded>(content, SerializationJsonContext.Default.AppointmentsAdded) },
        { typeof(AppointmentDeleted).FullName, content => JsonSerializer.Deserialize<AppointmentDeleted>(content, SerializationJsonContext.Default.AppointmentDeleted) },
        { typeof(AppointmentsDeleted).FullName, content => JsonSerializer.Deserialize<AppointmentsDeleted>(content, SerializationJsonContext.Default.AppointmentsDeleted) },
        { typeof(AppointmentRuleDeleted).FullName, content => JsonSerializer.Deserialize<AppointmentRuleDeleted>(content, SerializationJsonContext.Default.AppointmentRuleDeleted) },
        { typeof(AppointmentDayChanged).FullName, content => JsonSerializer.Deserialize<AppointmentDayChanged>(content, SerializationJsonContext.Default.AppointmentDayChanged) },
        { typeof(AppointmentRuleDayChanged).FullName, content => JsonSerializer.Deserialize<AppointmentRuleDayChanged>(content, SerializationJsonContext.Default.AppointmentRuleDayChanged) },
        { typeof(AppointmentsDayChanged).FullName, content => JsonSerializer.Deserialize<AppointmentsDayChanged>(content, SerializationJsonContext.Default.AppointmentsDayChanged) },
        { typeof(AppointmentLocationChanged).FullName, content => JsonSerializer.Deserialize<AppointmentLocationChanged>(content, SerializationJsonContext.Default.AppointmentLocationChanged) },
        { typeof(AppointmentRuleLocationChanged).FullName, content => JsonSerializer.Deserialize<AppointmentRuleLocationChanged>(content, SerializationJsonContext.Default.AppointmentRuleLocationChanged) },
        { typeof(AppointmentsLocationChanged).FullName, content => JsonSerializer.Deserialize<AppointmentsLocationChanged>(content, SerializationJsonContext.Default.AppointmentsLocationChanged) },
        { typeof(AppointmentTimeChanged).FullName, content => JsonSerializer.Deserialize<AppointmentTimeChanged>(content, SerializationJsonContext.Default.AppointmentTimeChanged) },
        { typeof(AppointmentRuleTimeChanged).FullName, content => JsonSerializer.Deserialize<AppointmentRuleTimeChanged>(content, SerializationJsonContext.Default.AppointmentRuleTimeChanged) },
        { typeof(AppointmentsTimeChanged).FullName, content => JsonSerializer.Deserialize<AppointmentsTimeChanged>(content, SerializationJsonContext.Default.AppointmentsTimeChanged) },
        { typeof(AppointmentTitleDescriptionChanged).FullName, content => JsonSerializer.Deserialize<AppointmentTitleDescriptionChanged>(content, SerializationJsonContext.Default.AppointmentTitleDescriptionChanged) },
        { typeof(AppointmentRuleTitleDescriptionChanged).FullName, content => JsonSerializer.Deserialize<AppointmentRuleTitleDescriptionChanged>(content, SerializationJsonContext.Default.AppointmentRuleTitleDescriptionChanged) },
        { typeof(AppointmentsTitleDescriptionChanged).FullName, content => JsonSerializer.Deserialize<AppointmentsTitleDescriptionChanged>(content, SerializationJsonContext.Default.AppointmentsTitleDescriptionChanged) },
        { typeof(AppointmentCanceled).FullName, content => JsonSerializer.Deserialize<AppointmentCanceled>(content, SerializationJsonContext.Default.AppointmentCanceled) },
        { typeof(AppointmentAccepted).FullName, content => JsonSerializer.Deserialize<AppointmentAccepted>(content, SerializationJsonContext.Default.AppointmentAccepted) },
        { typeof(OneNotePageChanged).FullName, content => JsonSerializer.Deserialize<OneNotePageChanged>(content, SerializationJsonContext.Default.OneNotePageChanged) },
        { typeof(OneNotePageRemoved).FullName, content => JsonSerializer.Deserialize<OneNotePageRemoved>(content, SerializationJsonContext.Default.OneNotePageRemoved) },
        { typeof(LessonPlanUpdated).FullName, content => JsonSerializer.Deserialize<LessonPlanUpdated>(content, SerializationJsonContext.Default.LessonPlanUpdated) },
        { typeof(LessonPlansOfCoursePostponed).FullName, content => JsonSerializer.Deserialize<LessonPlansOfCoursePostponed>(content, SerializationJsonContext.Default.LessonPlansOfCoursePostponed) },
        { typeof(LessonPlansOfCoursePreponed).FullName, content => JsonSerializer.Deserialize<LessonPlansOfCoursePreponed>(content, SerializationJsonContext.Default.LessonPlansOfCoursePreponed) },
        { typeof(LessonPlansOfDateRangePostponed).FullName, content => JsonSerializer.Deserialize<LessonPlansOfDateRangePostponed>(content, SerializationJsonContext.Default.LessonPlansOfDateRangePostponed) },
        { typeof(AppointmentRescheduled).FullName, content => JsonSerializer.Deserialize<AppointmentRescheduled>(content, SerializationJsonContext.Default.AppointmentRescheduled) },
        { typeof(AdhocLessonCreated).FullName, content => JsonSerializer.Deserialize<AdhocLessonCreated>(content, SerializationJsonContext.Default.AdhocLessonCreated) },
        { typeof(LessonPreparationsChanged).FullName, content => JsonSerializer.Deserialize<LessonPreparationsChanged>(content, SerializationJsonContext.Default.LessonPreparationsChanged) },
        { typeof(GradingKeyChanged).FullName, content => JsonSerializer.Deserialize<GradingKeyChanged>(content, SerializationJsonContext.Default.GradingKeyChanged) },
        { typeof(AppointmentIsDoubleChanged).FullName, content => JsonSerializer.Deserialize<AppointmentIsDoubleChanged>(content, SerializationJsonContext.Default.AppointmentIsDoubleChanged) },
        { typeof(AppointmentRuleIsDoubleChanged).FullName, content => JsonSerializer.Deserialize<AppointmentRuleIsDoubleChanged>(content, SerializationJsonContext.Default.AppointmentRuleIsDoubleChanged) },
        { typeof(AppointmentIsBlockingLessonsChanged).FullName, content => JsonSerializer.Deserialize<AppointmentIsBlockingLessonsChanged>(content, SerializationJsonContext.Default.AppointmentIsBlockingLessonsChanged) },
        { typeof(AppointmentRuleIsBlockingLessonsChanged).FullName, content => JsonSerializer.Deserialize<AppointmentRuleIsBlockingLessonsChanged>(content, SerializationJsonContext.Default.AppointmentRuleIsBlockingLessonsChanged) },
        { typeof(DaysCanceled).FullName, content => JsonSerializer.Deserialize<DaysCanceled>(content, SerializationJsonContext.Default.DaysCanceled) },
        { typeof(DaysAccepted).FullName, content => JsonSerializer.Deserialize<DaysAccepted>(content, SerializationJsonContext.Default.DaysAccepted) },
        { typeof(HolidaysChanged).FullName, content => JsonSerializer.Deserialize<HolidaysChanged>(content, SerializationJsonContext.Default.HolidaysChanged) },
        { typeof(GradeAdded).FullName, content => JsonSerializer.Deserialize<GradeAdded>(content, SerializationJsonContext.Default.GradeAdded) },
        { typeof(GradingCategoryAdded).FullName, content => JsonSerializer.Deserialize<GradingCategoryAdded>(content, SerializationJsonContext.Default.GradingCategoryAdded) },
        { typeof(GradingCategoryMoved).FullName, content => JsonSerializer.Deserialize<GradingCategoryMoved>(content, SerializationJsonContext.Default.GradingCategoryMoved) },
        { typeof(GradingKeyAdded).FullName, content => JsonSerializer.Deserialize<GradingKeyAdded>(content, SerializationJsonContext.Default.GradingKeyAdded) },
        { typeof(GradingKeyDeleted).FullName, content => JsonSerializer.Deserialize<GradingKeyDeleted>(content, SerializationJsonContext.Default.GradingKeyDeleted) },
        { typeof(HomeworkMissingChanged).FullName, content => JsonSerializer.Deserialize<HomeworkMissingChanged>(content, SerializationJsonContext.Default.HomeworkMissingChanged) },
        { typeof(MaterialIsMissingChanged).FullName, content => JsonSerializer.Deserialize<MaterialIsMissingChanged>(content, SerializationJsonContext.Default.MaterialIsMissingChanged) },
        { typeof(AttendanceRemarkToggled).FullName, content => JsonSerializer.Deserialize<AttendanceRemarkToggled>(content, SerializationJsonContext.Default.AttendanceRemarkToggled) },
        { typeof(NewGradeAtDateAdded).FullName, content => JsonSerializer.Deserialize<NewGradeAtDateAdded>(content, SerializationJsonContext.Default.NewGradeAtDateAdded) },
        { typeof(GradingSchemeChanged).FullName, content => JsonSerializer.Deserialize<GradingSchemeChanged>(content, SerializationJsonContext.Default.GradingSchemeChanged) },
        { typeof(GradeWeightChanged).FullName, content => JsonSerializer.Deserialize<GradeWeightChanged>(content, SerializationJsonContext.Default.GradeWeightChanged) },
        { typeof(GradeChanged).FullName, content => JsonSerializer.Deserialize<GradeChanged>(content, SerializationJsonContext.Default.GradeChanged) },
        { typeof(GradeContinued).FullName, content => JsonSerializer.Deserialize<GradeContinued>(content, SerializationJsonContext.Default.GradeContinued) },
        { typeof(NewGradeAtAppointmentAdded).FullName, content => JsonSerializer.Deserialize<NewGradeAtAppointmentAdded>(content, SerializationJsonContext.Default.NewGradeAtAppointmentAdded) },
        { typeof(GradingCategoryEdited).FullName, content => JsonSerializer.Deserialize<GradingCategoryEdited>(content, SerializationJsonContext.Default.GradingCategoryEdited) },
        { typeof(AttendanceRemarkAdded).FullName, content => JsonSerializer.Deserialize<AttendanceRemarkAdded>(content, SerializationJsonContext.Default.AttendanceRemarkAdded) },
        { typeof(AttendanceRemarkRemoved).FullName, content => JsonSerializer.Deserialize<AttendanceRemarkRemoved>(content, SerializationJsonContext.Default.AttendanceRemarkRemoved) },
        { typeof(AttendanceRemarkUpdated).FullName, content => JsonSerializer.Deserialize<AttendanceRemarkUpdated>(content, SerializationJsonContext.Default.AttendanceRemarkUpdated) },
        { typeof(AttendanceUpdated).FullName, content => JsonSerializer.Deserialize<AttendanceUpdated>(content, SerializationJsonContext.Default.AttendanceUpdated) },
        { typeof(AttendanceMinutesLateChanged).FullName, content => JsonSerializer.Deserialize<AttendanceMinutesLateChanged>(content, SerializationJsonContext.Default.AttendanceMinutesLateChanged) },
        { typeof(BatchGradingPrepared).FullName, content => JsonSerializer.Deserialize<BatchGradingPrepared>(content, SerializationJsonContext.Default.BatchGradingPrepared) },
        { typeof(GradeOverwritten).FullName, content => JsonSerializer.Deserialize<GradeOverwritten>(content, SerializationJsonContext.Default.GradeOverwritten) },
        { typeof(GradeCalculated).FullName, content => JsonSerializer.Deserialize<GradeCalculated>(content, SerializationJsonContext.Default.GradeCalculated) },
        { typeof(GradePointsChanged).FullName, content => JsonSerializer.Deserialize<GradePointsChanged>(content, SerializationJsonContext.Default.GradePointsChanged) },
        { typeof(GradeRemarkChanged).FullName, content => JsonSerializer.Deserialize<GradeRemarkChanged>(content, SerializationJsonContext.Default.GradeRemarkChanged) },
        { typeof(MissingAttendancesCreated).FullName, content => JsonSerializer.Deserialize<MissingAttendancesCreated>(content, SerializationJsonContext.Default.MissingAttendancesCreated) },
        { typeof(AdditionalStudentsGraded).FullName, content => JsonSerializer.Deserialize<AdditionalStudentsGraded>(content, SerializationJsonContext.Default.AdditionalStudentsGraded) },
        { typeof(GradingDeleted).FullName, content => JsonSerializer.Deserialize<GradingDeleted>(content, SerializationJsonContext.Default.GradingDeleted) },
        { typeof(GradeDeleted).FullName, content => JsonSerializer.Deserialize<GradeDeleted>(content, SerializationJsonContext.Default.GradeDeleted) },
        { typeof(RemarkStatusDeleted).FullName, content => JsonSerializer.Deserialize<RemarkStatusDeleted>(content, SerializationJsonContext.Default.RemarkStatusDeleted) },
        { typeof(RemarkStatusAdded).FullName, content => JsonSerializer.Deserialize<RemarkStatusAdded>(content, SerializationJsonContext.Default.RemarkStatusAdded) },
        { typeof(RemarkStatusUpdated).FullName, content => JsonSerializer.Deserialize<RemarkStatusUpdated>(content, SerializationJsonContext.Default.RemarkStatusUpdated) },
        { typeof(CourseRemarkUpdated).FullName, content => JsonSerializer.Deserialize<CourseRemarkUpdated>(content, SerializationJsonContext.Default.CourseRemarkUpdated) },
        { typeof(StudentRemarkUpdated).FullName, content => JsonSerializer.Deserialize<StudentRemarkUpdated>(content, SerializationJsonContext.Default.StudentRemarkUpdated) },
        { typeof(ChecklistAdded).FullName, content => JsonSerializer.Deserialize<ChecklistAdded>(content, SerializationJsonContext.Default.ChecklistAdded) },
        { typeof(ChecklistRemoved).FullName, content => JsonSerializer.Deserialize<ChecklistRemoved>(content, SerializationJsonContext.Default.ChecklistRemoved) },
        { typeof(TodoListAdded).FullName, content => JsonSerializer.Deserialize<TodoListAdded>(content, SerializationJsonContext.Default.TodoListAdded) },
        { typeof(StudentsAddedToChecklist).FullName, content => JsonSerializer.Deserialize<StudentsAddedToChecklist>(content, SerializationJsonContext.Default.StudentsAddedToChecklist) },
        { typeof(TodosChanged).FullName, content => JsonSerializer.Deserialize<TodosChanged>(content, SerializationJsonContext.Default.TodosChanged) },
        { typeof(ChecklistEntryRemarkChanged).FullName, content => JsonSerializer.Deserialize<ChecklistEntryRemarkChanged>(content, SerializationJsonContext.Default.ChecklistEntryRemarkChanged) },
        { typeof(ChecklistChanged).FullName, content => JsonSerializer.Deserialize<ChecklistChanged>(content, SerializationJsonContext.Default.ChecklistChanged) },
        { typeof(ChecklistEntryChecked).FullName, content => JsonSerializer.Deserialize<ChecklistEntryChecked>(content, SerializationJsonContext.Default.ChecklistEntryChecked) },
        { typeof(ChecklistEntryRemoved).FullName, content => JsonSerializer.Deserialize<ChecklistEntryRemoved>(content, SerializationJsonContext.Default.ChecklistEntryRemoved) },
        { typeof(SeatingPlanUpdated).FullName, content => JsonSerializer.Deserialize<SeatingPlanUpdated>(content, SerializationJsonContext.Default.SeatingPlanUpdated) },
        { typeof(PicturesOptimized).FullName, content => JsonSerializer.Deserialize<PicturesOptimized>(content, SerializationJsonContext.Default.PicturesOptimized) },
        { typeof(StudentImported).FullName, content => JsonSerializer.Deserialize<StudentImported>(content, SerializationJsonContext.Default.StudentImported) },
        { typeof(DemoDataRemoved).FullName, content => JsonSerializer.Deserialize<DemoDataRemoved>(content, SerializationJsonContext.Default.DemoDataRemoved) },
        { typeof(FixDatabase).FullName, content => JsonSerializer.Deserialize<FixDatabase>(content, SerializationJsonContext.Default.FixDatabase) }
    };
    
    /// <summary>
    /// Builds a new Event for one command event in three steps: serialize the object, stamp it with
    /// identity and time, then seal it with a hash. A null argument fails at the first GetType call
    /// with a NullReferenceException, before anything is built. Each call gets its own guid and
    /// timestamp. Passing the same object twice therefore yields two records with identical content
    /// but different guids and hashes.
    /// </summary>
    public Event CreateEvent(CommandEvent commandEvent)
    {
        // The exact runtime type, not the declared CommandEvent type, decides which contract is
        // used. A subclass of a listed type matches none of the == tests below and falls through
        // to the final else.
        var type = commandEvent.GetType();
        // Left unassigned on purpose. C# definite-assignment rules then prove that every branch,
        // including the final else, sets it before it is read.
        string serialized;
        // The tests run from top to bottom, so a type near the end costs more Type comparisons
        // than one near the top. Each test is exact equality, so the order affects only speed,
        // never which branch runs.
        if (type == typeof(CourseAdded)) {
            // The cast gives the generic Serialize<T> overload a value whose static type matches
            // the JsonTypeInfo<T> argument. Without it, T would be inferred as both CommandEvent
            // and CourseAdded, and the call would not compile.
            serialized = JsonSerializer.Serialize((CourseAdded)commandEvent, SerializationJsonContext.Default.CourseAdded);
        }
        else if (type == typeof(CourseImported)) {
            // Worked trace: for a CourseImported instance the CourseAdded test fails, this test
            // succeeds, and serialized receives the JSON written by the CourseImported contract.
            // No later branch is evaluated.
            serialized = JsonSerializer.Serialize((CourseImported)commandEvent, SerializationJsonContext.Default.CourseImported);
        }
        else if (type == typeof(NewStudentJoinedCourse)) {
            serialized = JsonSerializer.Serialize((NewStudentJoinedCourse)commandEvent, SerializationJsonContext.Default.NewStudentJoinedCourse);
        }
        else if (type == typeof(StudentJoinedCourse)) {
            // Exact equality keeps this branch apart from the previous one, whatever the
            // inheritance between the two types. An is-test would let an earlier base-type branch
            // capture a derived instance.
            serialized = JsonSerializer.Serialize((StudentJoinedCourse)commandEvent, SerializationJsonContext.Default.StudentJoinedCourse);
        }
        else if (type == typeof(StudentDeleted)) {
            serialized = JsonSerializer.Serialize((StudentDeleted)commandEvent, SerializationJsonContext.Default.StudentDeleted);
        }
        else if (type == typeof(CourseDeleted)) {
            serialized = JsonSerializer.Serialize((CourseDeleted)commandEvent, SerializationJsonContext.Default.CourseDeleted);
        }
        else if (type == typeof(CourseEdited)) {
            serialized = JsonSerializer.Serialize((CourseEdited)commandEvent, SerializationJsonContext.Default.CourseEdited);
        }
        else if (type == typeof(CourseHidden)) {
            serialized = JsonSerializer.Serialize((CourseHidden)commandEvent, SerializationJsonContext.Default.CourseHidden);
        }
        else if (type == typeof(CourseShown)) {
            serialized = JsonSerializer.Serialize((CourseShown)commandEvent, SerializationJsonContext.Default.CourseShown);
        }
        else if (type == typeof(StudentRenamed)) {
            serialized = JsonSerializer.Serialize((StudentRenamed)commandEvent, SerializationJsonContext.Default.StudentRenamed);
        }
        else if (type == typeof(StudentLeftCourse)) {
            serialized = JsonSerializer.Serialize((StudentLeftCourse)commandEvent, SerializationJsonContext.Default.StudentLeftCourse);
        }
        else if (type == typeof(CourseContinued)) {
            serialized = JsonSerializer.Serialize((CourseContinued)commandEvent, SerializationJsonContext.Default.CourseContinued);
        }
        else if (type == typeof(TermDeleted)) {
            serialized = JsonSerializer.Serialize((TermDeleted)commandEvent, SerializationJsonContext.Default.TermDeleted);
        }
        else if (type == typeof(GenderChanged)) {
            serialized = JsonSerializer.Serialize((GenderChanged)commandEvent, SerializationJsonContext.Default.GenderChanged);
        }
        else if (type == typeof(BirthdayDeleted)) {
            serialized = JsonSerializer.Serialize((BirthdayDeleted)commandEvent, SerializationJsonContext.Default.BirthdayDeleted);
        }
        else if (type == typeof(BirthdayChanged)) {
            serialized = JsonSerializer.Serialize((BirthdayChanged)commandEvent, SerializationJsonContext.Default.BirthdayChanged);
        }
        else if (type == typeof(AddressChanged)) {
            serialized = JsonSerializer.Serialize((AddressChanged)commandEvent, SerializationJsonContext.Default.AddressChanged);
        }
        else if (type == typeof(EmailChanged)) {
            serialized = JsonSerializer.Serialize((EmailChanged)commandEvent, SerializationJsonContext.Default.EmailChanged);
        }
        else if (type == typeof(PhoneChanged)) {
            serialized = JsonSerializer.Serialize((PhoneChanged)commandEvent, SerializationJsonContext.Default.PhoneChanged);
        }
        else if (type == typeof(EmailAdded)) {
            serialized = JsonSerializer.Serialize((EmailAdded)commandEvent, SerializationJsonContext.Default.EmailAdded);
        }
        else if (type == typeof(PhoneAdded)) {
            serialized = JsonSerializer.Serialize((PhoneAdded)commandEvent, SerializationJsonContext.Default.PhoneAdded);
        }
        else if (type == typeof(ContactsDeleted)) {
            serialized = JsonSerializer.Serialize((ContactsDeleted)commandEvent, SerializationJsonContext.Default.ContactsDeleted);
        }
        else if (type == typeof(ContactDeleted)) {
            serialized = JsonSerializer.Serialize((ContactDeleted)commandEvent, SerializationJsonContext.Default.ContactDeleted);
        }
        else if (type == typeof(ContactChanged)) {
            serialized = JsonSerializer.Serialize((ContactChanged)commandEvent, SerializationJsonContext.Default.ContactChanged);
        }
        else if (type == typeof(CourseRemarksChanged)) {
            serialized = JsonSerializer.Serialize((CourseRemarksChanged)commandEvent, SerializationJsonContext.Default.CourseRemarksChanged);
        }
        else if (type == typeof(StudentPictureChanged)) {
            serialized = JsonSerializer.Serialize((StudentPictureChanged)commandEvent, SerializationJsonContext.Default.StudentPictureChanged);
        }
        else if (type == typeof(StudentPictureDeleted)) {
            serialized = JsonSerializer.Serialize((StudentPictureDeleted)commandEvent, SerializationJsonContext.Default.StudentPictureDeleted);
        }
        else if (type == typeof(StudentsDeleted)) {
            serialized = JsonSerializer.Serialize((StudentsDeleted)commandEvent, SerializationJsonContext.Default.StudentsDeleted);
        }
        else if (type == typeof(CoursesDeleted)) {
            serialized = JsonSerializer.Serialize((CoursesDeleted)commandEvent, SerializationJsonContext.Default.CoursesDeleted);
        }
        else if (type == typeof(StudentsToCourseAdded)) {
            serialized = JsonSerializer.Serialize((StudentsToCourseAdded)commandEvent, SerializationJsonContext.Default.StudentsToCourseAdded);
        }
        else if (type == typeof(StudentUpdated)) {
            serialized = JsonSerializer.Serialize((StudentUpdated)commandEvent, SerializationJsonContext.Default.StudentUpdated);
        }
        else if (type == typeof(LessonsAdded)) {
            serialized = JsonSerializer.Serialize((LessonsAdded)commandEvent, SerializationJsonContext.Default.LessonsAdded);
        }
        else if (type == typeof(AppointmentsAdded)) {
            serialized = JsonSerializer.Serialize((AppointmentsAdded)commandEvent, SerializationJsonContext.Default.AppointmentsAdded);
        }
        else if (type == typeof(AppointmentDeleted)) {
            // The single, plural and rule variants that follow are separate types, each with its
            // own contract and branch. Merging them into one branch would serialize every one of
            // them through a single contract.
            serialized = JsonSerializer.Serialize((AppointmentDeleted)commandEvent, SerializationJsonContext.Default.AppointmentDeleted);
        }
        else if (type == typeof(AppointmentsDeleted)) {
            serialized = JsonSerializer.Serialize((AppointmentsDeleted)commandEvent, SerializationJsonContext.Default.AppointmentsDeleted);
        }
        else if (type == typeof(AppointmentRuleDeleted)) {
            serialized = JsonSerializer.Serialize((AppointmentRuleDeleted)commandEvent, SerializationJsonContext.Default.AppointmentRuleDeleted);
        }
        else if (type == typeof(AppointmentDayChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentDayChanged)commandEvent, SerializationJsonContext.Default.AppointmentDayChanged);
        }
        else if (type == typeof(AppointmentRuleDayChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentRuleDayChanged)commandEvent, SerializationJsonContext.Default.AppointmentRuleDayChanged);
        }
        else if (type == typeof(AppointmentsDayChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentsDayChanged)commandEvent, SerializationJsonContext.Default.AppointmentsDayChanged);
        }
        else if (type == typeof(AppointmentLocationChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentLocationChanged)commandEvent, SerializationJsonContext.Default.AppointmentLocationChanged);
        }
        else if (type == typeof(AppointmentRuleLocationChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentRuleLocationChanged)commandEvent, SerializationJsonContext.Default.AppointmentRuleLocationChanged);
        }
        else if (type == typeof(AppointmentsLocationChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentsLocationChanged)commandEvent, SerializationJsonContext.Default.AppointmentsLocationChanged);
        }
        else if (type == typeof(AppointmentTimeChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentTimeChanged)commandEvent, SerializationJsonContext.Default.AppointmentTimeChanged);
        }
        else if (type == typeof(AppointmentRuleTimeChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentRuleTimeChanged)commandEvent, SerializationJsonContext.Default.AppointmentRuleTimeChanged);
        }
        else if (type == typeof(AppointmentsTimeChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentsTimeChanged)commandEvent, SerializationJsonContext.Default.AppointmentsTimeChanged);
        }
        else if (type == typeof(AppointmentTitleDescriptionChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentTitleDescriptionChanged)commandEvent, SerializationJsonContext.Default.AppointmentTitleDescriptionChanged);
        }
        else if (type == typeof(AppointmentRuleTitleDescriptionChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentRuleTitleDescriptionChanged)commandEvent, SerializationJsonContext.Default.AppointmentRuleTitleDescriptionChanged);
        }
        else if (type == typeof(AppointmentsTitleDescriptionChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentsTitleDescriptionChanged)commandEvent, SerializationJsonContext.Default.AppointmentsTitleDescriptionChanged);
        }
        else if (type == typeof(AppointmentCanceled)) {
            serialized = JsonSerializer.Serialize((AppointmentCanceled)commandEvent, SerializationJsonContext.Default.AppointmentCanceled);
        }
        else if (type == typeof(AppointmentAccepted)) {
            serialized = JsonSerializer.Serialize((AppointmentAccepted)commandEvent, SerializationJsonContext.Default.AppointmentAccepted);
        }
        else if (type == typeof(OneNotePageChanged)) {
            serialized = JsonSerializer.Serialize((OneNotePageChanged)commandEvent, SerializationJsonContext.Default.OneNotePageChanged);
        }
        else if (type == typeof(OneNotePageRemoved)) {
            serialized = JsonSerializer.Serialize((OneNotePageRemoved)commandEvent, SerializationJsonContext.Default.OneNotePageRemoved);
        }
        else if (type == typeof(LessonPlanUpdated)) {
            serialized = JsonSerializer.Serialize((LessonPlanUpdated)commandEvent, SerializationJsonContext.Default.LessonPlanUpdated);
        }
        else if (type == typeof(LessonPlansOfCoursePostponed)) {
            serialized = JsonSerializer.Serialize((LessonPlansOfCoursePostponed)commandEvent, SerializationJsonContext.Default.LessonPlansOfCoursePostponed);
        }
        else if (type == typeof(LessonPlansOfCoursePreponed)) {
            serialized = JsonSerializer.Serialize((LessonPlansOfCoursePreponed)commandEvent, SerializationJsonContext.Default.LessonPlansOfCoursePreponed);
        }
        else if (type == typeof(LessonPlansOfDateRangePostponed)) {
            serialized = JsonSerializer.Serialize((LessonPlansOfDateRangePostponed)commandEvent, SerializationJsonContext.Default.LessonPlansOfDateRangePostponed);
        }
        else if (type == typeof(AppointmentRescheduled)) {
            serialized = JsonSerializer.Serialize((AppointmentRescheduled)commandEvent, SerializationJsonContext.Default.AppointmentRescheduled);
        }
        else if (type == typeof(AdhocLessonCreated)) {
            serialized = JsonSerializer.Serialize((AdhocLessonCreated)commandEvent, SerializationJsonContext.Default.AdhocLessonCreated);
        }
        else if (type == typeof(LessonPreparationsChanged)) {
            serialized = JsonSerializer.Serialize((LessonPreparationsChanged)commandEvent, SerializationJsonContext.Default.LessonPreparationsChanged);
        }
        else if (type == typeof(GradingKeyChanged)) {
            serialized = JsonSerializer.Serialize((GradingKeyChanged)commandEvent, SerializationJsonContext.Default.GradingKeyChanged);
        }
        else if (type == typeof(AppointmentIsDoubleChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentIsDoubleChanged)commandEvent, SerializationJsonContext.Default.AppointmentIsDoubleChanged);
        }
        else if (type == typeof(AppointmentRuleIsDoubleChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentRuleIsDoubleChanged)commandEvent, SerializationJsonContext.Default.AppointmentRuleIsDoubleChanged);
        }
        else if (type == typeof(AppointmentIsBlockingLessonsChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentIsBlockingLessonsChanged)commandEvent, SerializationJsonContext.Default.AppointmentIsBlockingLessonsChanged);
        }
        else if (type == typeof(AppointmentRuleIsBlockingLessonsChanged)) {
            serialized = JsonSerializer.Serialize((AppointmentRuleIsBlockingLessonsChanged)commandEvent, SerializationJsonContext.Default.AppointmentRuleIsBlockingLessonsChanged);
        }
        else if (type == typeof(DaysCanceled)) {
            serialized = JsonSerializer.Serialize((DaysCanceled)commandEvent, SerializationJsonContext.Default.DaysCanceled);
        }
        else if (type == typeof(DaysAccepted)) {
            serialized = JsonSerializer.Serialize((DaysAccepted)commandEvent, SerializationJsonContext.Default.DaysAccepted);
        }
        else if (type == typeof(HolidaysChanged)) {
            // SerializationJsonContext.Default is one shared static context, so every branch
            // reuses the same metadata instead of building serializer options per call.
            serialized = JsonSerializer.Serialize((HolidaysChanged)commandEvent, SerializationJsonContext.Default.HolidaysChanged);
        }
        else if (type == typeof(GradeAdded)) {
            serialized = JsonSerializer.Serialize((GradeAdded)commandEvent, SerializationJsonContext.Default.GradeAdded);
        }
        else if (type == typeof(GradingCategoryAdded)) {
            serialized = JsonSerializer.Serialize((GradingCategoryAdded)commandEvent, SerializationJsonContext.Default.GradingCategoryAdded);
        }
        else if (type == typeof(GradingCategoryMoved)) {
            serialized = JsonSerializer.Serialize((GradingCategoryMoved)commandEvent, SerializationJsonContext.Default.GradingCategoryMoved);
        }
        else if (type == typeof(GradingKeyAdded)) {
            serialized = JsonSerializer.Serialize((GradingKeyAdded)commandEvent, SerializationJsonContext.Default.GradingKeyAdded);
        }
        else if (type == typeof(GradingKeyDeleted)) {
            serialized = JsonSerializer.Serialize((GradingKeyDeleted)commandEvent, SerializationJsonContext.Default.GradingKeyDeleted);
        }
        else if (type == typeof(HomeworkMissingChanged)) {
            serialized = JsonSerializer.Serialize((HomeworkMissingChanged)commandEvent, SerializationJsonContext.Default.HomeworkMissingChanged);
        }
        else if (type == typeof(MaterialIsMissingChanged)) {
            serialized = JsonSerializer.Serialize((MaterialIsMissingChanged)commandEvent, SerializationJsonContext.Default.MaterialIsMissingChanged);
        }
        else if (type == typeof(AttendanceRemarkToggled)) {
            serialized = JsonSerializer.Serialize((AttendanceRemarkToggled)commandEvent, SerializationJsonContext.Default.AttendanceRemarkToggled);
        }
        else if (type == typeof(NewGradeAtDateAdded)) {
            serialized = JsonSerializer.Serialize((NewGradeAtDateAdded)commandEvent, SerializationJsonContext.Default.NewGradeAtDateAdded);
        }
        else if (type == typeof(GradingSchemeChanged)) {
            serialized = JsonSerializer.Serialize((GradingSchemeChanged)commandEvent, SerializationJsonContext.Default.GradingSchemeChanged);
        }
        else if (type == typeof(GradeWeightChanged)) {
            serialized = JsonSerializer.Serialize((GradeWeightChanged)commandEvent, SerializationJsonContext.Default.GradeWeightChanged);
        }
        else if (type == typeof(GradeChanged)) {
            serialized = JsonSerializer.Serialize((GradeChanged)commandEvent, SerializationJsonContext.Default.GradeChanged);
        }
        else if (type == typeof(GradeContinued)) {
            serialized = JsonSerializer.Serialize((GradeContinued)commandEvent, SerializationJsonContext.Default.GradeContinued);
        }
        else if (type == typeof(NewGradeAtAppointmentAdded)) {
            serialized = JsonSerializer.Serialize((NewGradeAtAppointmentAdded)commandEvent, SerializationJsonContext.Default.NewGradeAtAppointmentAdded);
        }
        else if (type == typeof(GradingCategoryEdited)) {
            serialized = JsonSerializer.Serialize((GradingCategoryEdited)commandEvent, SerializationJsonContext.Default.GradingCategoryEdited);
        }
        else if (type == typeof(AttendanceRemarkAdded)) {
            serialized = JsonSerializer.Serialize((AttendanceRemarkAdded)commandEvent, SerializationJsonContext.Default.AttendanceRemarkAdded);
        }
        else if (type == typeof(AttendanceRemarkRemoved)) {
            serialized = JsonSerializer.Serialize((AttendanceRemarkRemoved)commandEvent, SerializationJsonContext.Default.AttendanceRemarkRemoved);
        }
        else if (type == typeof(AttendanceRemarkUpdated)) {
            serialized = JsonSerializer.Serialize((AttendanceRemarkUpdated)commandEvent, SerializationJsonContext.Default.AttendanceRemarkUpdated);
        }
        else if (type == typeof(AttendanceUpdated)) {
            serialized = JsonSerializer.Serialize((AttendanceUpdated)commandEvent, SerializationJsonContext.Default.AttendanceUpdated);
        }
        else if (type == typeof(AttendanceMinutesLateChanged)) {
            serialized = JsonSerializer.Serialize((AttendanceMinutesLateChanged)commandEvent, SerializationJsonContext.Default.AttendanceMinutesLateChanged);
        }
        else if (type == typeof(BatchGradingPrepared)) {
            serialized = JsonSerializer.Serialize((BatchGradingPrepared)commandEvent, SerializationJsonContext.Default.BatchGradingPrepared);
        }
        else if (type == typeof(GradeOverwritten)) {
            serialized = JsonSerializer.Serialize((GradeOverwritten)commandEvent, SerializationJsonContext.Default.GradeOverwritten);
        }
        else if (type == typeof(GradeCalculated)) {
            serialized = JsonSerializer.Serialize((GradeCalculated)commandEvent, SerializationJsonContext.Default.GradeCalculated);
        }
        else if (type == typeof(GradePointsChanged)) {
            serialized = JsonSerializer.Serialize((GradePointsChanged)commandEvent, SerializationJsonContext.Default.GradePointsChanged);
        }
        else if (type == typeof(GradeRemarkChanged)) {
            serialized = JsonSerializer.Serialize((GradeRemarkChanged)commandEvent, SerializationJsonContext.Default.GradeRemarkChanged);
        }
        else if (type == typeof(MissingAttendancesCreated)) {
            serialized = JsonSerializer.Serialize((MissingAttendancesCreated)commandEvent, SerializationJsonContext.Default.MissingAttendancesCreated);
        }
        else if (type == typeof(AdditionalStudentsGraded)) {
            serialized = JsonSerializer.Serialize((AdditionalStudentsGraded)commandEvent, SerializationJsonContext.Default.AdditionalStudentsGraded);
        }
        else if (type == typeof(GradingDeleted)) {
            serialized = JsonSerializer.Serialize((GradingDeleted)commandEvent, SerializationJsonContext.Default.GradingDeleted);
        }
        else if (type == typeof(GradeDeleted)) {
            serialized = JsonSerializer.Serialize((GradeDeleted)commandEvent, SerializationJsonContext.Default.GradeDeleted);
        }
        else if (type == typeof(RemarkStatusDeleted)) {
            serialized = JsonSerializer.Serialize((RemarkStatusDeleted)commandEvent, SerializationJsonContext.Default.RemarkStatusDeleted);
        }
        else if (type == typeof(RemarkStatusAdded)) {
            serialized = JsonSerializer.Serialize((RemarkStatusAdded)commandEvent, SerializationJsonContext.Default.RemarkStatusAdded);
        }
        else if (type == typeof(RemarkStatusUpdated)) {
            serialized = JsonSerializer.Serialize((RemarkStatusUpdated)commandEvent, SerializationJsonContext.Default.RemarkStatusUpdated);
        }
        else if (type == typeof(CourseRemarkUpdated)) {
            serialized = JsonSerializer.Serialize((CourseRemarkUpdated)commandEvent, SerializationJsonContext.Default.CourseRemarkUpdated);
        }
        else if (type == typeof(StudentRemarkUpdated)) {
            serialized = JsonSerializer.Serialize((StudentRemarkUpdated)commandEvent, SerializationJsonContext.Default.StudentRemarkUpdated);
        }
        else if (type == typeof(ChecklistAdded)) {
            serialized = JsonSerializer.Serialize((ChecklistAdded)commandEvent, SerializationJsonContext.Default.ChecklistAdded);
        }
        else if (type == typeof(ChecklistRemoved)) {
            serialized = JsonSerializer.Serialize((ChecklistRemoved)commandEvent, SerializationJsonContext.Default.ChecklistRemoved);
        }
        else if (type == typeof(TodoListAdded)) {
            serialized = JsonSerializer.Serialize((TodoListAdded)commandEvent, SerializationJsonContext.Default.TodoListAdded);
        }
        else if (type == typeof(StudentsAddedToChecklist)) {
            serialized = JsonSerializer.Serialize((StudentsAddedToChecklist)commandEvent, SerializationJsonContext.Default.StudentsAddedToChecklist);
        }
        else if (type == typeof(TodosChanged)) {
            serialized = JsonSerializer.Serialize((TodosChanged)commandEvent, SerializationJsonContext.Default.TodosChanged);
        }
        else if (type == typeof(ChecklistEntryRemarkChanged)) {
            serialized = JsonSerializer.Serialize((ChecklistEntryRemarkChanged)commandEvent, SerializationJsonContext.Default.ChecklistEntryRemarkChanged);
        }
        else if (type == typeof(ChecklistChanged)) {
            serialized = JsonSerializer.Serialize((ChecklistChanged)commandEvent, SerializationJsonContext.Default.ChecklistChanged);
        }
        else if (type == typeof(ChecklistEntryChecked)) {
            serialized = JsonSerializer.Serialize((ChecklistEntryChecked)commandEvent, SerializationJsonContext.Default.ChecklistEntryChecked);
        }
        else if (type == typeof(ChecklistEntryRemoved)) {
            serialized = JsonSerializer.Serialize((ChecklistEntryRemoved)commandEvent, SerializationJsonContext.Default.ChecklistEntryRemoved);
        }
        else if (type == typeof(SeatingPlanUpdated)) {
            serialized = JsonSerializer.Serialize((SeatingPlanUpdated)commandEvent, SerializationJsonContext.Default.SeatingPlanUpdated);
        }
        else if (type == typeof(PicturesOptimized)) {
            serialized = JsonSerializer.Serialize((PicturesOptimized)commandEvent, SerializationJsonContext.Default.PicturesOptimized);
        }
        else if (type == typeof(StudentImported)) {
            serialized = JsonSerializer.Serialize((StudentImported)commandEvent, SerializationJsonContext.Default.StudentImported);
        }
        else if (type == typeof(DemoDataRemoved)) {
            serialized = JsonSerializer.Serialize((DemoDataRemoved)commandEvent, SerializationJsonContext.Default.DemoDataRemoved);
        }
        else if (type == typeof(FixDatabase)) {
            // This is the last typed branch. A new type must be placed above the final else;
            // otherwise it is written through the CommandEvent contract, even though its own name
            // is still stored in Event.type.
            serialized = JsonSerializer.Serialize((FixDatabase)commandEvent, SerializationJsonContext.Default.FixDatabase);
        }
        else {
            // Fallback for any runtime type not listed above, including subclasses of listed
            // types. The object is written with the CommandEvent contract, so the JSON holds what
            // that contract describes, which may not include members of the runtime type.
            // Event.type still records the runtime type's full name, so IsEvent returns false for
            // the record unless EventDeserializers has an entry under that exact name.
            serialized = JsonSerializer.Serialize(commandEvent, SerializationJsonContext.Default.CommandEvent);
        }
        
        // Guid.NewGuid().ToString() uses the default format: 32 hex digits in five hyphenated
        // groups, 36 characters in total. The ! after FullName only silences the nullable warning,
        // since the runtime type of an existing object has a full name. createdAt uses UTC, so
        // records made in different time zones share one clock. hash is set separately below
        // because GetHash reads the other four fields from this object.
        var @event = new Event
        {
            guid = Guid.NewGuid().ToString(),
            type = commandEvent.GetType().FullName!,
            content = serialized,
            createdAt = DateTime.UtcNow,
        };
        // Must run after guid, type, content and createdAt are all set. Hashing earlier would
        // cover empty or default values, and the stored hash would not match a later recomputation
        // from the finished record.
        @event.hash = GetHash(@event);
        // The Event is only returned, not stored anywhere in this method, so persisting it is left
        // to the caller.
        return @event;
    }

    /// <summary>
    /// Derives a fingerprint from guid, type, content and createdAt, and returns whatever
    /// HashHelper.GetMD5Hash produces for them. Changing any of those fields after creation makes a
    /// recomputed value differ from the stored hash, so such edits must also recompute the hash.
    /// </summary>
    private string GetHash(Event @event)
    {
        // Joins the four values in a fixed order with no separator: the 36-character guid, then
        // the type name, the JSON content and the timestamp text. createdAt is converted with
        // DateTime's default ToString under the current culture, which omits fractional seconds.
        // Recomputing the hash elsewhere therefore needs the same field order, the same culture
        // and the same formatting.
        var merge = $"{@event.guid}{@event.type}{@event.content}{@event.createdAt}";
        // The merged string is the only input, so two records hash alike exactly when their merged
        // strings are equal.
        return HashHelper.GetMD5Hash(merge);
    }

    /// <summary>
    /// Tries to turn a stored Event back into its command event object. Returns true only when the
    /// stored type name has a parser and parsing produced a non-null object; content then holds
    /// that object. Returns false with content set to null for an unknown type name, and also when
    /// the stored JSON is the literal null. Malformed JSON is not caught, so the JsonException
    /// reaches the caller. A null type name makes TryGetValue throw ArgumentNullException.
    /// </summary>
    public bool IsEvent(Event @event, out CommandEvent? content)
    {
        // The lookup uses the dictionary's default string comparer, which is exact and
        // case-sensitive. The stored name must therefore equal, namespace included, what
        // CreateEvent wrote from GetType().FullName.
        if (EventDeserializers.TryGetValue(@event.type, out var deserializer))
        {
            // Worked trace: a record that CreateEvent made from a GradeAdded instance carries
            // typeof(GradeAdded).FullName. It finds the GradeAdded lambda here and gets back a
            // GradeAdded object typed as CommandEvent, which callers can pattern-match to reach
            // the concrete type.
            content = deserializer(@event.content);
            // content is assigned before this test. When the JSON is the literal null, content is
            // already null as false is returned, so callers can rely on content being non-null
            // whenever the result is true.
            return content != null;
        }
        // An out parameter must be assigned on every path, and null here marks that no parser
        // exists for the stored name.
        content = null;
        return false;
    }
}

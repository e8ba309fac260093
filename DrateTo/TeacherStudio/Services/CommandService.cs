/*
 * Each public method packs its arguments into a command record, has the event creator turn that
 * record into an Event, and passes the Event to the data service's AddEvent. Every public method
 * goes through that one write path. Methods with a result await AddEvent and cast its untyped
 * result with `as`, so a null or differently typed result comes back as null instead of throwing.
 * The two bool methods unbox the result instead, and those throw on such a result. Methods
 * returning a plain Task still await AddEvent so its failures reach the caller; only AppendEvent
 * does not await.
 */
#region Usings
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
#endregion

namespace DrateTo.TeacherStudio.Services;

/// <summary>
/// The primary-constructor parameters are used only to initialise the two fields below. Every
/// method reaches the services through those fields, and the class holds no other state.
/// </summary>
public class CommandService(IDataService dataService, IEventCreatorService eventCreatorService) : ICommandService
{
    /// <summary>
    /// Readonly, so the services cannot be swapped after construction. _dataService receives every
    /// event produced in this class.
    /// </summary>
    private readonly IDataService _dataService = dataService;
    /// <summary>
    /// Used only inside CreateEvent, so changing how commands become stored events touches just
    /// that one call.
    /// </summary>
    private readonly IEventCreatorService _eventCreatorService = eventCreatorService;

    /// <summary>
    /// The single point where a command record becomes an Event. Every public method passes its
    /// record through here before AddEvent, so whatever the creator adds to an event applies to all
    /// commands alike.
    /// </summary>
    private Event CreateEvent(CommandEvent @event)
    {
        return _eventCreatorService.CreateEvent(@event);
    }

    /// <summary>
    /// Entry for a caller that has already built a command record. Unlike the other methods it is
    /// void and does not await AddEvent. The caller therefore continues before the event has been
    /// handled, gets no result, and an exception carried by the returned task is not observed here.
    /// </summary>
    public void AppendEvent(CommandEvent @event)
    {
        _dataService.AddEvent(CreateEvent(@event));
    }

    /// <summary>
    /// The enum is converted to its underlying int for the event, whereas GradeAdded,
    /// GradingSchemeChanged and GradingCategoryEdited take GradingSystemEnum directly. `await`
    /// binds tighter than `as`, so the cast applies to the awaited result: a Course comes back as
    /// is, while anything else or null gives null.
    /// </summary>
    public async Task<Course?> AddCourse(string title, string color, GradingSystemEnum gradingSystemEnum)
    {
        return await _dataService.AddEvent(CreateEvent(new CourseAdded(title, color, (int)gradingSystemEnum))) as Course;
    }

    /// <summary>
    /// Same shape as AddCourse, plus the id of the course to import from. The two import flags are
    /// carried in the event unchanged and are not inspected here.
    /// </summary>
    public async Task<Course?> ImportCourse(int importCourseId, string title, string color, GradingSystemEnum gradingSystemEnum, bool importStudents, bool importGradingTree)
    {
        return await _dataService.AddEvent(CreateEvent(new CourseImported(importCourseId, title, color, (int)gradingSystemEnum, importStudents, importGradingTree))) as Course;
    }

    /// <summary>
    /// Only the two ids go into the event, with the student id first. The passed instances are
    /// neither modified nor returned, and a null course or student throws here on the .id access.
    /// </summary>
    public async Task AddStudentToCourse(Course course, Student student)
    {
        await _dataService.AddEvent(CreateEvent(new StudentJoinedCourse(student.id, course.id)));
    }

    /// <summary>
    /// Gender defaults to Gender.Undefined when omitted. The course object is reduced to its id,
    /// and a null result means AddEvent returned something other than a Student.
    /// </summary>
    public async Task<Student?> AddNewStudentToCourse(string firstName, string lastName, Course course, Gender gender = Gender.Undefined)
    {
        return await _dataService.AddEvent(CreateEvent(new NewStudentJoinedCourse(firstName, lastName, course.id, gender))) as Student;
    }

    /// <summary>
    /// deleteStudents is only forwarded in the event; this method does not look at it and discards
    /// what AddEvent returns.
    /// </summary>
    public async Task DeleteCourse(int courseId, bool deleteStudents)
    {
        await _dataService.AddEvent(CreateEvent(new CourseDeleted(courseId, deleteStudents)));
    }

    /// <summary>
    /// courseId selects the course. The string id travels as a value beside title and color and is
    /// separate from the int courseId.
    /// </summary>
    public async Task<Course?> EditCourse(int courseId, string title, string id, string color)
    {
        return await _dataService.AddEvent(CreateEvent(new CourseEdited(courseId, title, id, color))) as Course;
    }

    /// <summary>
    /// Hiding and showing are two separate event types rather than one flag, and both cast the
    /// result to Course.
    /// </summary>
    public async Task<Course?> HideCourse(int courseId)
    {
        return await _dataService.AddEvent(CreateEvent(new CourseHidden(courseId))) as Course;
    }

    public async Task<Course?> ShowCourse(int courseId)
    {
        return await _dataService.AddEvent(CreateEvent(new CourseShown(courseId))) as Course;
    }

    /// <summary>
    /// The event takes the course id first, the reverse of StudentJoinedCourse in
    /// AddStudentToCourse. Both ids are int, so swapping them when editing either call compiles
    /// without error and sends the ids in the wrong order.
    /// </summary>
    public async Task LeaveCourse(int courseId, int studentId)
    {
        await _dataService.AddEvent(CreateEvent(new StudentLeftCourse(courseId, studentId)));
    }

    /// <summary>
    /// id may be null and is passed through untouched together with the new names.
    /// </summary>
    public async Task<Student?> RenameStudent(int studentId, string firstName, string lastName, string? id)
    {
        return await _dataService.AddEvent(CreateEvent(new StudentRenamed(studentId, firstName, lastName, id))) as Student;
    }

    public async Task<Course?> ContinueCourse(int courseId)
    {
        return await _dataService.AddEvent(CreateEvent(new CourseContinued(courseId))) as Course;
    }

    public async Task DeleteTerm(int courseId)
    {
        await _dataService.AddEvent(CreateEvent(new TermDeleted(courseId)));
    }

    public async Task<Student?> ChangeGender(int studentId, Gender gender)
    {
        return await _dataService.AddEvent(CreateEvent(new GenderChanged(studentId, gender))) as Student;
    }

    /// <summary>
    /// DeleteContact removes one contact by its id, while DeleteContacts below takes a student id.
    /// The plural form is therefore keyed by the owning student, not by a list of contact ids.
    /// </summary>
    public async Task DeleteContact(int contactId)
    {
        await _dataService.AddEvent(CreateEvent(new ContactDeleted(contactId)));
    }

    public async Task DeleteContacts(int studentId)
    {
        await _dataService.AddEvent(CreateEvent(new ContactsDeleted(studentId)));
    }

    /// <summary>
    /// One event covers both creating and editing a contact: isNew, contactId and studentId travel
    /// together, and content, name and type may each be null.
    /// </summary>
    public async Task<Contact?> ChangeContact(int contactId, string? content, bool isNew, string? name, string? type, int studentId)
    {
        return await _dataService.AddEvent(CreateEvent(new ContactChanged(contactId, content, isNew, name, type, studentId))) as Contact;
    }

    public async Task<Student?> ChangeCourseRemarks(int courseId, int studentId, string remarks)
    {
        return await _dataService.AddEvent(CreateEvent(new CourseRemarksChanged(courseId, studentId, remarks))) as Student;
    }

    /// <summary>
    /// The picture arrives as a string and is put into the event unchanged; this class neither
    /// converts nor checks it.
    /// </summary>
    public async Task ChangeStudentPicture(int studentId, string picture)
    {
        await _dataService.AddEvent(CreateEvent(new StudentPictureChanged(studentId, picture)));
    }

    public async Task DeleteStudentPicture(int studentId)
    {
        await _dataService.AddEvent(CreateEvent(new StudentPictureDeleted(studentId)));
    }

    /// <summary>
    /// DeleteStudents and DeleteCourses send one event for the whole list instead of one event per
    /// id. An empty list is still sent.
    /// </summary>
    public async Task DeleteStudents(List<int> studentIds)
    {
        await _dataService.AddEvent(CreateEvent(new StudentsDeleted(studentIds)));
    }

    public async Task DeleteCourses(List<int> courseIds)
    {
        await _dataService.AddEvent(CreateEvent(new CoursesDeleted(courseIds)));
    }

    /// <summary>
    /// The tuple element names play no part in the `as` cast. Any other collection type, or null,
    /// yields null.
    /// </summary>
    public async Task<IList<(Course, Student)>?> AddStudentsToCourse(int courseId, List<int> studentIds)
    {
        return await _dataService.AddEvent(CreateEvent(new StudentsToCourseAdded(courseId, studentIds))) as IList<(Course, Student)>;
    }

    /// <summary>
    /// Most fields are nullable and passed through as they are. hasBirthday travels separately from
    /// the nullable birthday, while gender is required.
    /// </summary>
    public async Task UpdateStudent(int studentId, string? firstName, string? lastName, string? id, bool hasBirthday, DateTime? birthday, string? address, string? picture, Gender gender)
    {
        await _dataService.AddEvent(CreateEvent(new StudentUpdated(studentId, firstName, lastName, id, hasBirthday, birthday, address, picture, gender)));
    }

    /// <summary>
    /// A whole lesson series is described by a date range, a daily time window and a repetition
    /// rule, and is sent as one event. Nothing is returned to the caller.
    /// </summary>
    public async Task AddLessons(int courseId, string location, DateTime firstDay, DateTime lastDay, TimeSpan startTime, TimeSpan endTime, AppointmentRuleRepetitionEnum frequency, bool isDouble)
    {
        await _dataService.AddEvent(CreateEvent(new LessonsAdded(courseId, location, firstDay, lastDay, startTime, endTime, frequency, isDouble)));
    }

    /// <summary>
    /// Like AddLessons but without a course. cancelsLessons and isAllDay are forwarded, and nothing
    /// is returned.
    /// </summary>
    public async Task AddAppointments(string title, string description, string location, DateTime firstDay, DateTime lastDay, TimeSpan startTime, TimeSpan endTime, AppointmentRuleRepetitionEnum frequency, bool cancelsLessons, bool isAllDay)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentsAdded(title, description, location, firstDay, lastDay, startTime, endTime, frequency, cancelsLessons, isAllDay)));
    }

    /// <summary>
    /// Appointment edits come in three shapes, each with its own event type. The Appointment… forms
    /// take one appointment id, the AppointmentRule… forms take a rule id, and the plural
    /// Appointments… forms take a rule id plus a firstDay.
    /// </summary>
    public async Task DeleteAppointment(int appointmentId)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentDeleted(appointmentId)));
    }

    public async Task DeleteAppointments(int appointmentRuleId, DateTime firstDay)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentsDeleted(appointmentRuleId, firstDay)));
    }

    public async Task DeleteAppointmentRule(int appointmentRuleId)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentRuleDeleted(appointmentRuleId)));
    }

    /// <summary>
    /// The single-appointment form takes a full date, while the rule and series forms below take
    /// only a DayOfWeek.
    /// </summary>
    public async Task ChangeAppointmentDay(int appointmentId, DateTime day)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentDayChanged(appointmentId, day)));
    }

    public async Task ChangeAppointmentRuleDay(int appointmentRuleId, DayOfWeek dayOfWeek)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentRuleDayChanged(appointmentRuleId, dayOfWeek)));
    }

    public async Task ChangeAppointmentsDay(int appointmentRuleId, DayOfWeek dayOfWeek, DateTime firstDay)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentsDayChanged(appointmentRuleId, dayOfWeek, firstDay)));
    }

    public async Task ChangeAppointmentLocation(int appointmentId, string location)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentLocationChanged(appointmentId, location)));
    }

    public async Task ChangeAppointmentRuleLocation(int appointmentRuleId, string location)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentRuleLocationChanged(appointmentRuleId, location)));
    }

    public async Task ChangeAppointmentsLocation(int appointmentRuleId, string location, DateTime firstDay)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentsLocationChanged(appointmentRuleId, location, firstDay)));
    }

    public async Task ChangeAppointmentTime(int appointmentId, TimeSpan startTime, TimeSpan endTime)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentTimeChanged(appointmentId, startTime, endTime)));
    }

    public async Task ChangeAppointmentRuleTime(int appointmentRuleId, TimeSpan startTime, TimeSpan endTime)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentRuleTimeChanged(appointmentRuleId, startTime, endTime)));
    }

    public async Task ChangeAppointmentsTime(int appointmentRuleId, TimeSpan startTime, TimeSpan endTime, DateTime firstDay)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentsTimeChanged(appointmentRuleId, startTime, endTime, firstDay)));
    }

    /// <summary>
    /// In all three title and description setters, either value may be null and is forwarded as is.
    /// </summary>
    public async Task ChangeAppointmentTitleDescription(int appointmentId, string? title, string? description)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentTitleDescriptionChanged(appointmentId, title, description)));
    }

    public async Task ChangeAppointmentRuleTitleDescription(int appointmentRuleId, string? title, string? description)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentRuleTitleDescriptionChanged(appointmentRuleId, title, description)));
    }

    public async Task ChangeAppointmentsTitleDescription(int appointmentRuleId, string? title, string? description, DateTime firstDay)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentsTitleDescriptionChanged(appointmentRuleId, title, description, firstDay)));
    }

    /// <summary>
    /// These four flag setters return the changed item. The appointment forms cast to Appointment
    /// and the rule forms cast to AppointmentRule, so a result of the other type comes back as
    /// null.
    /// </summary>
    public async Task<Appointment?> ChangeAppointmentIsDouble(int appointmentId, bool isDouble)
    {
        return await _dataService.AddEvent(CreateEvent(new AppointmentIsDoubleChanged(appointmentId, isDouble))) as Appointment;
    }

    public async Task<AppointmentRule?> ChangeAppointmentRuleIsDouble(int appointmentRuleId, bool isDouble)
    {
        return await _dataService.AddEvent(CreateEvent(new AppointmentRuleIsDoubleChanged(appointmentRuleId, isDouble)))
            as AppointmentRule;
    }

    public async Task<Appointment?> ChangeAppointmentIsBlockingLessons(int appointmentId, bool isBlockingLessons)
    {
        return await _dataService.AddEvent(CreateEvent(new AppointmentIsBlockingLessonsChanged(appointmentId, isBlockingLessons))) as Appointment;
    }

    public async Task<AppointmentRule?> ChangeAppointmentRuleIsBlockingLessons(int appointmentRuleId, bool isBlockingLessons)
    {
        return await _dataService.AddEvent(CreateEvent(new AppointmentRuleIsBlockingLessonsChanged(appointmentRuleId, isBlockingLessons))) as AppointmentRule;
    }

    /// <summary>
    /// Both day-range methods send the two dates as given and cast the result to
    /// IList&lt;Appointment&gt;. CancelDays also carries an optional reason.
    /// </summary>
    public async Task<IList<Appointment>?> AcceptDays(DateTime firstDate, DateTime lastDate)
    {
        return await _dataService.AddEvent(CreateEvent(new DaysAccepted(firstDate, lastDate))) as IList<Appointment>;
    }

    public async Task<IList<Appointment>?> CancelDays(DateTime firstDate, DateTime lastDate, string? cancelReason)
    {
        return await _dataService.AddEvent(CreateEvent(new DaysCanceled(firstDate, lastDate, cancelReason))) as IList<Appointment>;
    }

    /// <summary>
    /// A null regionCode is forwarded as null.
    /// </summary>
    public async Task ChangeHolidays(string? regionCode)
    {
        await _dataService.AddEvent(CreateEvent(new HolidaysChanged(regionCode)));
    }

    /// <summary>
    /// Cancelling or accepting a single appointment returns nothing, unlike CancelDays and
    /// AcceptDays, which return the affected appointments.
    /// </summary>
    public async Task CancelAppointment(int appointmentId, string reason)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentCanceled(appointmentId, reason)));
    }

    public async Task AcceptAppointment(int appointmentId)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentAccepted(appointmentId)));
    }

    /// <summary>
    /// Setting and removing the linked page are separate events, and both return the Appointment.
    /// </summary>
    public async Task<Appointment?> ChangeOneNotePage(int appointmentId, string pageId)
    {
        return await _dataService.AddEvent(CreateEvent(new OneNotePageChanged(appointmentId, pageId))) as Appointment;
    }

    public async Task<Appointment?> RemoveOneNotePage(int appointmentId)
    {
        return await _dataService.AddEvent(CreateEvent(new OneNotePageRemoved(appointmentId))) as Appointment;
    }

    /// <summary>
    /// topic is required and description is optional; the updated Appointment is returned.
    /// </summary>
    public async Task<Appointment?> UpdateLessonPlan(int appointmentId, string topic, string? description)
    {
        return await _dataService.AddEvent(CreateEvent(new LessonPlanUpdated(appointmentId, topic, description))) as Appointment;
    }

    /// <summary>
    /// The birthday, address, AddEmail and AddPhone methods take a student id and return the
    /// Student. ChangeEmail and ChangePhone take a contact id and return the Contact.
    /// </summary>
    public async Task<Student?> DeleteBirthday(int studentId)
    {
        return await _dataService.AddEvent(CreateEvent(new BirthdayDeleted(studentId))) as Student;
    }

    public async Task<Student?> ChangeBirthday(int studentId, DateTime birthday)
    {
        return await _dataService.AddEvent(CreateEvent(new BirthdayChanged(studentId, birthday))) as Student;
    }

    public async Task<Student?> ChangeAddress(int studentId, string address)
    {
        return await _dataService.AddEvent(CreateEvent(new AddressChanged(studentId, address))) as Student;
    }

    public async Task<Contact?> ChangeEmail(int contactId, string? name, string email)
    {
        return await _dataService.AddEvent(CreateEvent(new EmailChanged(contactId, name, email))) as Contact;
    }

    public async Task<Contact?> ChangePhone(int contactId, string? name, string phone)
    {
        return await _dataService.AddEvent(CreateEvent(new PhoneChanged(contactId, name, phone))) as Contact;
    }

    public async Task<Student?> AddEmail(int studentId, string? name, string email)
    {
        return await _dataService.AddEvent(CreateEvent(new EmailAdded(studentId, name, email))) as Student;
    }

    public async Task<Student?> AddPhone(int studentId, string? name, string phone)
    {
        return await _dataService.AddEvent(CreateEvent(new PhoneAdded(studentId, name, phone))) as Student;
    }

    /// <summary>
    /// Two overloads share this name: this one selects by course and starting appointment, and the
    /// one below selects by a date range. Each sends a different event type, and C# picks between
    /// them from the argument types (int, int) versus (DateTime, DateTime).
    /// </summary>
    public async Task<MoveLessonsResult?> PostponeLessonPlans(int courseId, int startingAppointmentId)
    {
        return await _dataService.AddEvent(CreateEvent(new LessonPlansOfCoursePostponed(courseId, startingAppointmentId))) as MoveLessonsResult;
    }

    public async Task<MoveLessonsResult?> PreponeLessonPlans(int courseId, int startingAppointmentId)
    {
        return await _dataService.AddEvent(CreateEvent(new LessonPlansOfCoursePreponed(courseId, startingAppointmentId))) as MoveLessonsResult;
    }

    public async Task<MoveLessonsResult?> PostponeLessonPlans(DateTime firstDate, DateTime lastDate)
    {
        return await _dataService.AddEvent(CreateEvent(new LessonPlansOfDateRangePostponed(firstDate, lastDate))) as MoveLessonsResult;
    }

    /// <summary>
    /// All nine values go into a single event, including both the rule id and the appointment id
    /// and the three booleans. Nothing is derived or checked here.
    /// </summary>
    public async Task RescheduleAppointment(int appointmentRuleId, int appointmentId, DateTime newStartsAtDate, TimeSpan newStartsAtTime, TimeSpan newEndsAtTime, string room, bool isCourseAppointment, bool isTimeChanged, bool isDouble)
    {
        await _dataService.AddEvent(CreateEvent(new AppointmentRescheduled(appointmentRuleId, appointmentId, newStartsAtDate, newStartsAtTime, newEndsAtTime, room, isCourseAppointment, isTimeChanged, isDouble)));
    }

    /// <summary>
    /// The date is forwarded as given and the result is cast to Appointment.
    /// </summary>
    public async Task<Appointment?> CreateAdHocLesson(int courseId, DateTime date, bool createMissingAttendances)
    {
        return await _dataService.AddEvent(CreateEvent(new AdhocLessonCreated(courseId, date, createMissingAttendances))) as Appointment;
    }

    public async Task ChangeLessonPreparations(int appointmentId, string? preparations)
    {
        await _dataService.AddEvent(CreateEvent(new LessonPreparationsChanged(appointmentId, preparations)));
    }

    /// <summary>
    /// limits is a plain string forwarded without parsing; maximumPoints and usePercent travel
    /// beside it.
    /// </summary>
    public async Task UpdateGradingKey(int gradingKeyId, string name, string limits, int maximumPoints, bool usePercent, GradingKeyType type)
    {
        await _dataService.AddEvent(CreateEvent(new GradingKeyChanged(gradingKeyId, name, limits, maximumPoints, usePercent, type)));
    }

    /// <summary>
    /// AddGrade and AddGradingCategory both return GradingCriteria, so the return type alone does
    /// not tell a grade from a category.
    /// </summary>
    public async Task<GradingCriteria?> AddGrade(GradingSystemEnum gradingSystem, int gradingCategoryId, string title, string? description, int weight)
    {
        return await _dataService.AddEvent(CreateEvent(new GradeAdded(gradingSystem, gradingCategoryId, title, description, weight))) as GradingCriteria;
    }

    public async Task<GradingCriteria?> AddGradingCategory(int courseId, int parentGradingCategoryId, string title, string description, int weight)
    {
        return await _dataService.AddEvent(CreateEvent(new GradingCategoryAdded(courseId, parentGradingCategoryId, title, description, weight))) as GradingCriteria;
    }

    public async Task MoveGradingCategory(int gradingCategoryId, int parentGradingCategoryId)
    {
        await _dataService.AddEvent(CreateEvent(new GradingCategoryMoved(gradingCategoryId, parentGradingCategoryId)));
    }

    /// <summary>
    /// gradingSystem is a string here, unlike the GradingSystemEnum taken by AddGrade and
    /// ChangeGradingScheme.
    /// </summary>
    public async Task<GradingKey?> AddGradingKey(int courseId, string gradingSystem, string name, string limits, int maxPoints, bool usePercent, GradingKeyType gradingKeyType)
    {
        return await _dataService.AddEvent(CreateEvent(new GradingKeyAdded(courseId, gradingSystem, name, limits, maxPoints, usePercent, gradingKeyType))) as GradingKey;
    }

    public async Task DeleteGradingKey(int gradingKeyId)
    {
        await _dataService.AddEvent(CreateEvent(new GradingKeyDeleted(gradingKeyId)));
    }

    /// <summary>
    /// The optional gradingKeyId, maxPoints and weight default to -1 and are forwarded as they are.
    /// This method gives -1 no meaning of its own.
    /// </summary>
    public async Task<GradingCriteria?> AddNewGradeAtDate(int parentGradingCategoryId, string title, int courseId, DateTime date, int gradingKeyId = -1, int maxPoints = -1, int weight = -1)
    {
        return await _dataService.AddEvent(CreateEvent(new NewGradeAtDateAdded(parentGradingCategoryId, title, courseId, date, gradingKeyId, maxPoints, weight))) as GradingCriteria;
    }

    public async Task ChangeGradingScheme(int courseId, GradingSystemEnum gradingSystemEnum)
    {
        await _dataService.AddEvent(CreateEvent(new GradingSchemeChanged(courseId, gradingSystemEnum)));
    }

    public async Task<GradingCriteria?> ChangeGradeWeight(int gradingCriteriaId, int weight)
    {
        return await _dataService.AddEvent(CreateEvent(new GradeWeightChanged(gradingCriteriaId, weight))) as GradingCriteria;
    }

    /// <summary>
    /// ChangeGrade takes an int? grade and ChangeGradePoints a float? points. Both carry the
    /// criterion, record, membership, attendance and appointment ids into the event.
    /// </summary>
    public async Task<GradingRecord?> ChangeGrade(int gradingCriteriaId, int gradingRecordId, int courseMembershipId,
        int attendanceId, int appointmentId, int? grade, string? remark)
    {
        return await _dataService.AddEvent(CreateEvent(new GradeChanged(gradingCriteriaId, gradingRecordId,
            courseMembershipId, attendanceId, appointmentId, grade, remark))) as GradingRecord;
    }

    public async Task<GradingCriteria?> EditGradingCategory(int gradingCriteriaId, string title, string description, int parentGradingCriteriaId, GradingSystemEnum gradingSystem, int weight)
    {
        return await _dataService.AddEvent(CreateEvent(new GradingCategoryEdited(gradingCriteriaId, title, description, parentGradingCriteriaId, gradingSystem, weight))) as GradingCriteria;
    }

    /// <summary>
    /// studentIds may be null and is forwarded as null.
    /// </summary>
    public async Task<List<PrepareBatchGradeStudent>> PrepareBatchGrading(int courseId, int gradingCriteriaId, List<int>? studentIds)
    {
        // The `!` only silences the nullability warning. If AddEvent returns null or anything
        // other than List<PrepareBatchGradeStudent>, the method still returns null despite its
        // non-nullable signature.
        return (await _dataService.AddEvent(CreateEvent(new BatchGradingPrepared(courseId, gradingCriteriaId, studentIds))) as List<PrepareBatchGradeStudent>)!;
    }

    public async Task<GradingRecord?> OverwriteGrade(int gradingCriteriaId, int courseMembershipId, int? grade, string? remarks)
    {
        return await _dataService.AddEvent(CreateEvent(new GradeOverwritten(gradingCriteriaId, courseMembershipId, grade, remarks))) as GradingRecord;
    }

    /// <summary>
    /// Sends only the record id and returns nothing.
    /// </summary>
    public async Task CalculateGrade(int gradingRecordId)
    {
        await _dataService.AddEvent(CreateEvent(new GradeCalculated(gradingRecordId)));
    }

    public async Task<GradingRecord?> ChangeGradePoints(int gradingCriteriaId, int gradingRecordId, int courseMembershipId,
        int attendanceId, int appointmentId, float? points, string? remark)
    {
        return await _dataService.AddEvent(CreateEvent(new GradePointsChanged(gradingCriteriaId, gradingRecordId,
            courseMembershipId, attendanceId, appointmentId, points, remark))) as GradingRecord;
    }

    /// <summary>
    /// This overload passes -1 for gradingCategory and courseMembershipId and identifies the grade
    /// only by gradingRecordId. The four-argument overload below lets the caller supply those two
    /// values.
    /// </summary>
    public async Task<GradingRecord?> ChangeGradeRemark(int gradingRecordId, string remark)
    {
        return await _dataService.AddEvent(CreateEvent(new GradeRemarkChanged(-1, -1, gradingRecordId, remark))) as GradingRecord;
    }

    public async Task<GradingRecord?> ChangeGradeRemark(int gradingCategory, int courseMembershipId, int gradingRecordId, string remark)
    {
        return await _dataService.AddEvent(CreateEvent(new GradeRemarkChanged(gradingCategory, courseMembershipId, gradingRecordId, remark))) as GradingRecord;
    }

    public async Task<bool> ContinueGrade(int gradingCategoryId, int appointmentId, int courseId, List<int> studentIds, bool gradeMissingStudents)
    {
        // The `(bool)` unbox runs on the awaited result. A null result throws
        // NullReferenceException and a non-bool result throws InvalidCastException; the `!`
        // prevents neither.
        return (bool)(await _dataService.AddEvent(CreateEvent(new GradeContinued(gradingCategoryId, appointmentId, courseId, studentIds, gradeMissingStudents))))!;
    }

    /// <summary>
    /// weight defaults to 1 here, while AddNewGradeAtDate defaults it to -1. gradingKeyId and
    /// maxPoints default to -1 in both.
    /// </summary>
    public async Task<AddNewGradeResult?> AddNewGrade(int gradingCategoryId, int appointmentId, List<int> studentIds, int courseId, string title, bool gradeMissingStudents, int gradingKeyId = -1, int maxPoints = -1, int weight = 1)
    {
        return await _dataService.AddEvent(CreateEvent(new NewGradeAtAppointmentAdded(gradingCategoryId, appointmentId, studentIds, courseId,
                title, gradeMissingStudents, gradingKeyId, maxPoints, weight))) as AddNewGradeResult;
    }

    /// <summary>
    /// studentIds and attendanceIds are two separate lists sent as given. preallocatedGrade is a
    /// double?, unlike the int? grade of ChangeGrade.
    /// </summary>
    public async Task GradeAdditionalStudents(List<int> studentIds, List<int> attendanceIds, int courseId, int gradingCriteriaId, int appointmentId, double? preallocatedGrade)
    {
        await _dataService.AddEvent(CreateEvent(new AdditionalStudentsGraded(studentIds, attendanceIds, courseId, gradingCriteriaId, appointmentId, preallocatedGrade)));
    }

    /// <summary>
    /// DeleteGrading takes a criterion id, while DeleteGrade below takes a record id.
    /// </summary>
    public async Task DeleteGrading(int gradingCriteriaId)
    {
        await _dataService.AddEvent(CreateEvent(new GradingDeleted(gradingCriteriaId)));
    }

    public async Task DeleteGrade(int gradingRecordId)
    {
        await _dataService.AddEvent(CreateEvent(new GradeDeleted(gradingRecordId)));
    }

    public async Task DeleteRemarkStatus(int remarkStatusId)
    {
        await _dataService.AddEvent(CreateEvent(new RemarkStatusDeleted(remarkStatusId)));
    }

    /// <summary>
    /// Adding returns the new RemarkStatus, while updating returns nothing. Both default iconId to
    /// null.
    /// </summary>
    public async Task<RemarkStatus?> AddRemarkStatus(string title, bool showInAttendance, string? iconId = null)
    {
        return await _dataService.AddEvent(CreateEvent(new RemarkStatusAdded(title, showInAttendance, iconId))) as RemarkStatus;
    }

    public async Task UpdateRemarkStatus(int remarkStatusId, string title, bool showInAttendance, string? iconId = null)
    {
        await _dataService.AddEvent(CreateEvent(new RemarkStatusUpdated(remarkStatusId, title, showInAttendance, iconId)));
    }

    /// <summary>
    /// Distinct from ChangeCourseRemarks above. That method takes course and student ids and
    /// returns a Student; this one takes a membership id and returns the CourseMembership.
    /// </summary>
    public async Task<CourseMembership?> UpdateCourseRemark(int courseMembershipId, string? remarks)
    {
        return await _dataService.AddEvent(CreateEvent(new CourseRemarkUpdated(courseMembershipId, remarks))) as CourseMembership;
    }

    public async Task<Student?> UpdateStudentRemark(int studentId, string? remark)
    {
        return await _dataService.AddEvent(CreateEvent(new StudentRemarkUpdated(studentId, remark))) as Student;
    }

    public async Task DeleteStudent(int studentId)
    {
        await _dataService.AddEvent(CreateEvent(new StudentDeleted(studentId)));
    }

    /// <summary>
    /// Adding a remark is keyed by remark status, appointment and membership, while removing it is
    /// keyed by remark status and attendance id.
    /// </summary>
    public async Task<Attendance?> AddAttendanceRemark(int remarkStatusId, int appointmentId, int courseMembershipId)
    {
        return await _dataService.AddEvent(CreateEvent(new AttendanceRemarkAdded(remarkStatusId, appointmentId, courseMembershipId))) as Attendance;
    }

    public async Task RemoveAttendanceRemark(int remarkStatusId, int attendanceId)
    {
        await _dataService.AddEvent(CreateEvent(new AttendanceRemarkRemoved(remarkStatusId, attendanceId)));
    }

    /// <summary>
    /// These attendance updates all carry the membership, appointment and attendance ids together
    /// and forward all three unchanged.
    /// </summary>
    public async Task UpdateAttendanceRemark(int courseMembershipId, int appointmentId, int attendanceId, string remark)
    {
        await _dataService.AddEvent(CreateEvent(new AttendanceRemarkUpdated(courseMembershipId, appointmentId, attendanceId, remark)));
    }

    public async Task<Attendance?> UpdateAttendance(int courseMembershipId, int appointmentId, int attendanceId, AttendanceStatusEnum status)
    {
        return await _dataService.AddEvent(CreateEvent(new AttendanceUpdated(courseMembershipId, appointmentId, attendanceId, status))) as Attendance;
    }

    public async Task<Attendance?> ChangeHomeworkMissing(int courseMembershipId, int appointmentId, int attendanceId, bool homeworkIsMissing)
    {
        return await _dataService.AddEvent(CreateEvent(new HomeworkMissingChanged(courseMembershipId, appointmentId, attendanceId, homeworkIsMissing))) as Attendance;
    }

    public async Task<Attendance?> ChangeMaterialMissing(int courseMembershipId, int appointmentId, int attendanceId, bool materialIsMissing)
    {
        return await _dataService.AddEvent(CreateEvent(new MaterialIsMissingChanged(courseMembershipId, appointmentId, attendanceId, materialIsMissing))) as Attendance;
    }

    public async Task<bool> ToggleAttendanceRemark(int attendanceId, RemarkStatus remarkStatus)
    {
        // Unlike the add and remove calls, this passes the RemarkStatus object rather than its id.
        // The result is unboxed as in ContinueGrade, so a null or non-bool result throws.
        return (bool)(await _dataService.AddEvent(CreateEvent(new AttendanceRemarkToggled(attendanceId, remarkStatus))))!;
    }

    public async Task CreateMissingAttendances(int courseId, int appointmentId)
    {
        await _dataService.AddEvent(CreateEvent(new MissingAttendancesCreated(courseId, appointmentId)));
    }

    public async Task<Attendance?> ChangeAttendanceMinutesLate(int courseMembershipId, int appointmentId, int attendanceId, int minutesLate)
    {
        return await _dataService.AddEvent(CreateEvent(new AttendanceMinutesLateChanged(courseMembershipId, appointmentId, attendanceId, minutesLate))) as Attendance;
    }

    public async Task AddChecklist(int courseId, string title, DateTime dueDate)
    {
        await _dataService.AddEvent(CreateEvent(new ChecklistAdded(courseId, title, dueDate)));
    }

    public async Task RemoveChecklist(int checklistId)
    {
        await _dataService.AddEvent(CreateEvent(new ChecklistRemoved(checklistId)));
    }

    public async Task AddTodoList(int courseId, int appointmentId, string title, DateTime dueDate, string todos)
    {
        await _dataService.AddEvent(CreateEvent(new TodoListAdded(courseId, appointmentId, title, dueDate, todos)));
    }

    /// <summary>
    /// Takes IList&lt;int&gt; rather than the List&lt;int&gt; used by the other bulk methods, so
    /// any list implementation can be passed.
    /// </summary>
    public async Task AddStudentsToChecklist(int checklistId, IList<int> studentIds)
    {
        await _dataService.AddEvent(CreateEvent(new StudentsAddedToChecklist(checklistId, studentIds)));
    }

    public async Task ChangeTodos(int checklistId, string todos)
    {
        await _dataService.AddEvent(CreateEvent(new TodosChanged(checklistId, todos)));
    }

    /// <summary>
    /// The entry-remark and checklist edits return the changed object, while CheckEntry and
    /// RemoveChecklistEntry return nothing.
    /// </summary>
    public async Task<ChecklistEntry?> ChangeChecklistEntryRemark(int checkListEntryId, string remark)
    {
        return await _dataService.AddEvent(CreateEvent(new ChecklistEntryRemarkChanged(checkListEntryId, remark))) as ChecklistEntry;
    }

    /// <summary>
    /// title and dueDate are both nullable and sent as is.
    /// </summary>
    public async Task<Checklist?> ChangeChecklist(int checkListId, string? title, DateTime? dueDate)
    {
        return await _dataService.AddEvent(CreateEvent(new ChecklistChanged(checkListId, title, dueDate))) as Checklist;
    }

    public async Task CheckEntry(int checklistEntryId, bool isChecked)
    {
        await _dataService.AddEvent(CreateEvent(new ChecklistEntryChecked(checklistEntryId, isChecked)));
    }

    public async Task RemoveChecklistEntry(int checklistEntryId)
    {
        await _dataService.AddEvent(CreateEvent(new ChecklistEntryRemoved(checklistEntryId)));
    }

    /// <summary>
    /// The whole seat list for the course goes into one event.
    /// </summary>
    public async Task UpdateSeatingPlan(int courseId, List<Seat> seats)
    {
        await _dataService.AddEvent(CreateEvent(new SeatingPlanUpdated(courseId, seats)));
    }

    /// <summary>
    /// PicturesOptimized, DemoDataRemoved and FixDatabase carry no data at all.
    /// </summary>
    public async Task OptimizePictures()
    {
        await _dataService.AddEvent(CreateEvent(new PicturesOptimized()));
    }

    /// <summary>
    /// Every field, including birthday and gender, arrives as a string and is forwarded
    /// unconverted; this method does no parsing.
    /// </summary>
    public async Task<Student?> ImportStudent(int courseId, string firstName, string lastName, string studentId, string birthday, string address, string phone, string email, string gender)
    {
        return await _dataService.AddEvent(CreateEvent(new StudentImported(courseId, firstName, lastName, studentId, birthday, address, phone, email, gender))) as Student;
    }

    public async Task RemoveDemoData()
    {
        await _dataService.AddEvent(CreateEvent(new DemoDataRemoved()));
    }

    public async Task FixDatabase()
    {
        // `new FixDatabase()` names the event type, not this method. An object-creation expression
        // only binds to a type, so the shared name does not cause recursion.
        await _dataService.AddEvent(CreateEvent(new FixDatabase()));
    }
}

/*
 * Declares the commands that change course, student, contact, appointment, grading, attendance and
 * checklist data. Every member except AppendEvent returns a Task, and many return the affected
 * entity. Most commands address entities by integer key rather than by object, so callers pass ids
 * they already hold.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces;

public interface ICommandService
{
    void AppendEvent(CommandEvent @event);

    Task<Course> AddCourse(string title, string color, GradingSystemEnum gradingSystemEnum);

    /// <summary>
    /// The two booleans are independent, so students and the grading tree can be requested
    /// separately alongside the course given by importCourseId.
    /// </summary>
    Task<Course> ImportCourse(int importCourseId, string title, string color, GradingSystemEnum gradingSystemEnum,
        bool importStudents, bool importGradingTree);

    /// <summary>
    /// Takes the Course object rather than its key; gender defaults to Gender.Undefined when
    /// omitted, and the Student is returned.
    /// </summary>
    Task<Student> AddNewStudentToCourse(string firstName, string lastName, Course course, Gender gender = Gender.Undefined);
    Task AddStudentToCourse(Course course, Student student);

    Task DeleteCourse(int courseId, bool deleteStudents);
    /// <summary>
    /// The string id is a value separate from the integer courseId key; RenameStudent keeps the
    /// same split.
    /// </summary>
    Task<Course> EditCourse(int courseId, string title, string id, string color);
    Task<Course> HideCourse(int courseId);
    Task<Course> ShowCourse(int courseId);
    Task<Student> RenameStudent(int studentId, string firstName, string lastName, string id);
    Task LeaveCourse(int courseId, int studentId);
    Task<Course> ContinueCourse(int courseId);
    Task DeleteTerm(int courseId);

    Task<Student> ChangeGender(int studentId, Gender gender);

    Task<Student> DeleteBirthday(int studentId);
    Task<Student> ChangeBirthday(int studentId, DateTime birthday);

    Task<Student> ChangeAddress(int studentId, string address);

    /// <summary>
    /// Change methods address an existing contact by contactId and return the Contact, while the
    /// Add methods take a studentId and return the Student.
    /// </summary>
    Task<Contact> ChangeEmail(int contactId, string name, string email);
    Task<Contact> ChangePhone(int contactId, string name, string phone);
    Task<Student> AddEmail(int studentId, string name, string email);
    Task<Student> AddPhone(int studentId, string name, string phone);

    Task DeleteContact(int contactId);

    Task DeleteContacts(int studentId);

    /// <summary>
    /// Takes contactId, studentId and an isNew flag together, with the contact type as a string
    /// instead of separate email and phone calls.
    /// </summary>
    Task<Contact> ChangeContact(int contactId, string content, bool isNew, string name, string type, int studentId);

    Task<Student> ChangeCourseRemarks(int courseId, int studentId, string remarks);

    Task ChangeStudentPicture(int studentId, string picture);
    Task DeleteStudentPicture(int studentId);

    Task DeleteStudents(List<int> studentIds);
    Task DeleteCourses(List<int> courseIds);
    Task<IList<(Course, Student)>> AddStudentsToCourse(int courseId, List<int> studentIds);
    /// <summary>
    /// hasBirthday travels next to a nullable birthday, and the picture is passed as a string as in
    /// ChangeStudentPicture.
    /// </summary>
    Task UpdateStudent(int studentId, string firstName, string lastName, string id, bool hasBirthday, DateTime? birthday, string address, string picture, Gender gender);
    Task DeleteStudent(int studentId);

    /// <summary>
    /// Lesson series belong to a course and take isDouble, whereas AddAppointments has no course
    /// but takes cancelsLessons and isAllDay; both take a date range, a daily time window and a
    /// frequency.
    /// </summary>
    Task AddLessons(int courseId, string location, DateTime firstDay, DateTime lastDay, TimeSpan startTime,
        TimeSpan endTime, AppointmentRuleRepetitionEnum frequency, bool isDouble);

    Task AddAppointments(string title, string description, string location, DateTime firstDay, DateTime lastDay,
        TimeSpan startTime, TimeSpan endTime, AppointmentRuleRepetitionEnum frequency, bool cancelsLessons, bool isAllDay);
    /// <summary>
    /// Appointment edits come in three scopes: one appointment by appointmentId, a whole rule by
    /// appointmentRuleId, and the plural form, which takes the rule id plus a firstDay.
    /// </summary>
    Task DeleteAppointment(int appointmentId);
    Task DeleteAppointments(int appointmentRuleId, DateTime firstDay);
    Task DeleteAppointmentRule(int appointmentRuleId);

    /// <summary>
    /// The single-appointment form takes a full date, while the rule and plural forms take only a
    /// DayOfWeek.
    /// </summary>
    Task ChangeAppointmentDay(int appointmentId, DateTime day);
    Task ChangeAppointmentRuleDay(int appointmentRuleId, DayOfWeek dayOfWeek);
    Task ChangeAppointmentsDay(int appointmentRuleId, DayOfWeek dayOfWeek, DateTime firstDay);

    Task ChangeAppointmentTime(int appointmentId, TimeSpan startTime, TimeSpan endTime);
    Task ChangeAppointmentRuleTime(int appointmentRuleId, TimeSpan startTime, TimeSpan endTime);
    Task ChangeAppointmentsTime(int appointmentRuleId, TimeSpan startTime, TimeSpan endTime, DateTime firstDay);

    Task ChangeAppointmentLocation(int appointmentId, string location);
    Task ChangeAppointmentRuleLocation(int appointmentRuleId, string location);
    Task ChangeAppointmentsLocation(int appointmentRuleId, string location, DateTime firstDay);

    Task ChangeAppointmentTitleDescription(int appointmentId, string title, string description);
    Task ChangeAppointmentRuleTitleDescription(int appointmentRuleId, string title, string description);
    Task ChangeAppointmentsTitleDescription(int appointmentRuleId, string title, string description, DateTime firstDay);


    /// <summary>
    /// Unlike most rule-level edits, these return the changed Appointment or AppointmentRule.
    /// </summary>
    Task<Appointment> ChangeAppointmentIsDouble(int appointmentId, bool isDouble);
    Task<AppointmentRule> ChangeAppointmentRuleIsDouble(int appointmentRuleId, bool isDouble);

    Task<Appointment> ChangeAppointmentIsBlockingLessons(int appointmentId, bool isBlockingLessons);
    Task<AppointmentRule> ChangeAppointmentRuleIsBlockingLessons(int appointmentRuleId, bool isBlockingLessons);

    /// <summary>
    /// Both work on a date range rather than on ids and return a list of appointments; only
    /// CancelDays takes a reason.
    /// </summary>
    Task<IList<Appointment>> AcceptDays(DateTime firstDate, DateTime lastDate);
    Task<IList<Appointment>> CancelDays(DateTime firstDate, DateTime lastDate, string cancelReason);
    Task ChangeHolidays(string regionCode);

    Task CancelAppointment(int appointmentId, string reason);
    Task AcceptAppointment(int appointmentId);

    Task<Appointment> ChangeOneNotePage(int appointmentId, string pageId);
    Task<Appointment> RemoveOneNotePage(int appointmentId);

    Task<Appointment> UpdateLessonPlan(int appointmentId, string topic, string description);

    /// <summary>
    /// The course form starts at a given appointment and the overload works on a date range;
    /// PreponeLessonPlans has only the course form, and all three return a MoveLessonsResult.
    /// </summary>
    Task<MoveLessonsResult> PostponeLessonPlans(int courseId, int startingAppointmentId);
    Task<MoveLessonsResult> PreponeLessonPlans(int courseId, int startingAppointmentId);
    Task<MoveLessonsResult> PostponeLessonPlans(DateTime firstDate, DateTime lastDate);

    /// <summary>
    /// Takes both the rule id and the appointment id, with the new date and the start and end times
    /// passed separately.
    /// </summary>
    Task RescheduleAppointment(int appointmentRuleId, int appointmentId, DateTime newStartsAtDate,
        TimeSpan newStartsAtTime, TimeSpan newEndsAtTime, string room, bool isCourseAppointment, bool isTimeChanged, bool isDouble);

    /// <summary>
    /// Here missing attendances are a flag, while CreateMissingAttendances is its own command
    /// taking a course and appointment.
    /// </summary>
    Task<Appointment> CreateAdHocLesson(int courseId, DateTime date, bool createMissingAttendances);

    Task ChangeLessonPreparations(int appointmentId, string preparations);

    /// <summary>
    /// Limits arrive as one string; AddGradingKey takes the same shape but names the grading system
    /// as a string instead of GradingSystemEnum.
    /// </summary>
    Task UpdateGradingKey(int gradingKeyId, string name, string limits, int maximumPoints, bool usePercent,
        GradingKeyType type);

    /// <summary>
    /// Grades and grading categories are both returned as GradingCriteria.
    /// </summary>
    Task<GradingCriteria> AddGrade(GradingSystemEnum gradingSystem, int gradingCategoryId, string title, string description,
        int weight);

    Task<GradingCriteria> AddGradingCategory(int courseId, int parentGradingCategoryId, string title,
        string description, int weight);
    Task MoveGradingCategory(int gradingCategoryId, int parentGradingCategoryId);

    Task<GradingKey> AddGradingKey(int courseId, string gradingSystem, string name, string limits, int maxPoints,
        bool usePercent, GradingKeyType gradingKeyType);

    Task DeleteGradingKey(int gradingKeyId);

    /// <summary>
    /// gradingKeyId, maxPoints and weight default to -1 when omitted; AddNewGrade defaults weight
    /// to 1, so the two calls differ when weight is left out.
    /// </summary>
    Task<GradingCriteria> AddNewGradeAtDate(int parentGradingCategoryId, string title, int courseId, DateTime date,
        int gradingKeyId = -1, int maxPoints = -1, int weight = -1);

    Task ChangeGradingScheme(int courseId, GradingSystemEnum gradingSystemEnum);
    Task<GradingCriteria> ChangeGradeWeight(int gradingCriteriaId, int weight);
    /// <summary>
    /// The grade is a nullable int here, while ChangeGradePoints takes a nullable float and
    /// GradeAdditionalStudents a nullable double.
    /// </summary>
    Task<GradingRecord> ChangeGrade(int gradingCriteriaId, int gradingRecordId, int coursMembershipId, int attendanceId,
        int appointmentId, int? grade, string remark);

    Task<GradingCriteria> EditGradingCategory(int gradingCriteriaId, string title, string description,
        int parentGradingCriteria, GradingSystemEnum gradingSystem, int weight);

    Task<List<PrepareBatchGradeStudent>> PrepareBatchGrading(int courseId, int gradingCriteriaId,
        List<int> studentIds);

    /// <summary>
    /// Finds the record by criteria and course membership instead of by gradingRecordId.
    /// </summary>
    Task<GradingRecord> OverwriteGrade(int gradingCriteriaId, int courseMembershipId, int? grade, string remarks);

    Task CalculateGrade(int gradingRecordId);

    Task<GradingRecord> ChangeGradePoints(int gradingCriteriaId, int gradingRecordId, int courseMembershipId,
        int attendanceId, int appointmentId, float? points, string remark);

    /// <summary>
    /// One overload takes only the record id; the other also takes the category and course
    /// membership.
    /// </summary>
    Task<GradingRecord> ChangeGradeRemark(int gradingRecordId, string remark);

    Task<GradingRecord> ChangeGradeRemark(int gradingCategory, int courseMembershipId, int gradingRecordId, string remark);

    /// <summary>
    /// Returns a bool rather than an entity; gradeMissingStudents is shared with AddNewGrade.
    /// </summary>
    Task<bool> ContinueGrade(int gradingCategoryId, int appointmentId, int courseId,
        List<int> studentIds, bool gradeMissingStudents);

    Task<AddNewGradeResult> AddNewGrade(int gradingCategoryId, int appointmentId, List<int> studentIds,
        int courseId, string title, bool gradeMissingStudents, int gradingKeyId = -1, int maxPoints = -1, int weight = 1);

    /// <summary>
    /// Student ids and attendance ids come as two separate lists.
    /// </summary>
    Task GradeAdditionalStudents(List<int> studentIds, List<int> attendanceIds, int courseId, int gradingCriteriaId,
        int appointmentId, double? preallocatedGrade);

    Task DeleteGrading(int gradingCriteriaId);
    Task DeleteGrade(int gradingRecordId);

    Task DeleteRemarkStatus(int remarkStatusId);
    /// <summary>
    /// iconId defaults to null in both AddRemarkStatus and UpdateRemarkStatus.
    /// </summary>
    Task<RemarkStatus> AddRemarkStatus(string title, bool showInAttendance, string iconId = null);
    Task UpdateRemarkStatus(int remarkStatusId, string title, bool showInAttendance, string iconId = null);

    Task<CourseMembership> UpdateCourseRemark(int courseMembershipId, string remarks);
    Task<Student> UpdateStudentRemark(int studentId, string remark);

    /// <summary>
    /// Adding is addressed by status, appointment and membership and returns the Attendance, while
    /// removing needs the attendanceId; ToggleAttendanceRemark takes the RemarkStatus object and
    /// returns a bool.
    /// </summary>
    Task<Attendance> AddAttendanceRemark(int remarkStatusId, int appointmentId, int courseMembershipId);
    Task RemoveAttendanceRemark(int remarkStatusId, int attendanceId);
    Task UpdateAttendanceRemark(int courseMembershipId, int appointmentId, int attendanceId, string remark);

    /// <summary>
    /// UpdateAttendance, the two missing flags and ChangeAttendanceMinutesLate share the
    /// membership, appointment and attendance id triple and return the Attendance.
    /// </summary>
    Task<Attendance> UpdateAttendance(int courseMembershipId, int appointmentId, int attendanceId,
        AttendanceStatusEnum status);

    Task<Attendance> ChangeHomeworkMissing(
        int courseMembershipId, int appointmentId, int attendanceId, bool homeworkIsMissing);
    Task<Attendance> ChangeMaterialMissing(
        int courseMembershipId, int appointmentId, int attendanceId, bool materialIsMissing);

    Task<bool> ToggleAttendanceRemark(int attendanceId, RemarkStatus remarkStatus);

    Task CreateMissingAttendances(int courseId, int appointmentId);

    Task<Attendance> ChangeAttendanceMinutesLate(int courseMembershipId, int appointmentId, int attendanceId,
        int minutesLate);

    Task AddChecklist(int courseId, string title, DateTime dueDate);
    Task RemoveChecklist(int checklistId);

    Task AddTodoList(int courseId, int appointmentId, string title, DateTime dueDate, string todos);

    Task AddStudentsToChecklist(int checklistId, IList<int> studentIds);

    Task ChangeTodos(int checklistId, string todos);
    Task<ChecklistEntry> ChangeChecklistEntryRemark(int checkListEntryId, string remark);
    Task<Checklist> ChangeChecklist(int checkListId, string title, DateTime? dueDate);

    Task CheckEntry(int checklistEntryId, bool isChecked);
    Task RemoveChecklistEntry(int checklistEntryId);

    /// <summary>
    /// The course's seats are passed as one list in a single call.
    /// </summary>
    Task UpdateSeatingPlan(int courseId, List<Seat> seats);

    Task OptimizePictures();

    /// <summary>
    /// Every field arrives as a string, including birthday and gender, unlike UpdateStudent, which
    /// takes a DateTime and a Gender.
    /// </summary>
    Task<Student> ImportStudent(int courseId, string firstName, string lastName, string studentId,
        string birthday, string address, string phone, string email, string gender);

    Task RemoveDemoData();
    Task FixDatabase();
}

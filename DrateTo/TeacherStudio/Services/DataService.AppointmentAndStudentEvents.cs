using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Microsoft.Extensions.Logging;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.Services;

/// <summary>
/// This class implements the data service and provides access to the (un)encrypted local database.
/// </summary>
public partial class DataService : IDataService
{
    #region UndoRedo
    private void ChangeAppointmentRuleTitleDescription(int appointmentRuleId, string title, string description)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);
        string oldTitle = appointmentRule.title;
        string oldDescription = appointmentRule.description;

        appointmentRule.title = title;
        appointmentRule.description = description;

        // An appointment's text is only replaced when it still matches the rule's old text, so
        // wording that was edited on a single appointment survives a rule rename.
        foreach (Appointment appointment in GetAppointments(appointmentRule))
        {
            if (appointment.descriptionShort == oldTitle)
            {
                appointment.descriptionShort = title;
            }
            if (appointment.descriptionLong == oldDescription)
            {
                appointment.descriptionLong = description;
            }
            UpdateObject(appointment);
        }
        // The rule is written after its appointments, and the old title and description were read
        // before being overwritten, since the loop compares against them.
        UpdateObject(appointmentRule);
    }

    private void ChangeAppointmentsTitleDescription(int appointmentRuleId, 
        string title, 
        string description,
        DateTime firstDay)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);

        // Only appointments on or after the date part of firstDay are changed, so earlier ones
        // keep their text; the time of day in firstDay plays no part.
        foreach (Appointment appointment in GetAppointments(appointmentRule)
            .Where(appointment => appointment.firstDay >= firstDay.Date))
        {
            appointment.descriptionShort = title;
            appointment.descriptionLong = description;
            UpdateObject(appointment);
        }
    }

    private void ChangeAppointmentRuleLocation(int appointmentRuleId, string location)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);
        appointmentRule.room = location;

        foreach (Appointment appointment in GetAppointments(appointmentRule))
        {
            appointment.room = location;
            UpdateObject(appointment);
        }
        UpdateObject(appointmentRule);
    }

    private void ChangeAppointmentsLocation(int appointmentRuleId, string location, DateTime firstDay)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);

        foreach (Appointment appointment in GetAppointments(appointmentRule)
            .Where(appointment => appointment.firstDay >= firstDay.Date))
        {
            appointment.room= location;
            UpdateObject(appointment);
        }
    }

    private void ChangeAppointmentDay(int appointmentId, DateTime day)
    {
        Appointment appointment = _connection.Get<Appointment>(appointmentId);
        TimeSpan diff = appointment.lastDay - appointment.firstDay;
        appointment.firstDay = day.Date;
        // Only the first day is taken from the argument; the span to lastDay is carried over, so a
        // three-day appointment stays three days long.
        appointment.lastDay = appointment.firstDay + diff;
        // The appointment is flagged as detached from its rule because its day now differs from
        // what the rule would produce.
        appointment.isDisconnected = true;
        UpdateObject(appointment);
    }

    private void ChangeAppointmentRuleDay(int appointmentRuleId, DayOfWeek dayofWeek)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);
        // Both ends of the rule move to the requested weekday, so appointments created from it
        // afterwards land on that day too.
        appointmentRule.firstDay = appointmentRule.firstDay.EquivalentWeekDay(dayofWeek);
        appointmentRule.lastDay = appointmentRule.lastDay.EquivalentWeekDay(dayofWeek);
        UpdateObject(appointmentRule);

        // Every appointment of the rule is shifted, including ones marked as disconnected.
        foreach (Appointment appointment in GetAppointments(appointmentRule))
        {
            appointment.firstDay = appointment.firstDay.EquivalentWeekDay(dayofWeek);
            appointment.lastDay = appointment.lastDay.EquivalentWeekDay(dayofWeek);
            UpdateObject(appointment);
        }

    }

    private void ChangeAppointmentsDay(int appointmentRuleId, DayOfWeek dayofWeek, DateTime firstDay)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);

        // Only appointments from firstDay's date onward move; the rule itself stays on its old
        // weekday.
        foreach (Appointment appointment in GetAppointments(appointmentRule)
            .Where(appointment => appointment.firstDay >= firstDay.Date))
        {
            appointment.firstDay = appointment.firstDay.EquivalentWeekDay(dayofWeek);
            appointment.lastDay = appointment.lastDay.EquivalentWeekDay(dayofWeek);
            UpdateObject(appointment);
        }
    }

    private void ChangeAppointmentTime(int appointmentId, TimeSpan startTime, TimeSpan endTime)
    {
        Appointment appointment = _connection.Get<Appointment>(appointmentId);
        appointment.startTime = startTime;
        appointment.endTime = endTime;
        appointment.isDisconnected = true;
        UpdateObject(appointment);
    }

    private void ChangeAppointmentRuleTime(int appointmentRuleId, TimeSpan startTime, TimeSpan endTime)
    {
        // Unlike the single-appointment change, this updates the rule and all of its appointments
        // without marking any as disconnected.
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);
        appointmentRule.startTime = startTime;
        appointmentRule.endTime = endTime;
        UpdateObject(appointmentRule);

        foreach (Appointment appointment in GetAppointments(appointmentRule))
        {
            appointment.startTime = startTime;
            appointment.endTime = endTime;
            UpdateObject(appointment);
        }
    }

    private void ChangeAppointmentsTime(int appointmentRuleId, TimeSpan startTime, TimeSpan endTime, DateTime firstDay)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);

        foreach (Appointment appointment in GetAppointments(appointmentRule)
            .Where(appointment => appointment.firstDay >= firstDay.Date))
        {
            appointment.startTime = startTime;
            appointment.endTime = endTime;
            // The disconnected flag is set only when the new times differ from the rule; if they
            // equal it the flag is left as it was, and it is never cleared here.
            if (appointment.startTime != appointmentRule.startTime || appointment.endTime != appointmentRule.endTime)
            {
                appointment.isDisconnected = true;
            }
            UpdateObject(appointment);
        }
    }

    private Appointment SetAppointmentIsDouble(int appointmentId, bool isDouble)
    {
        Appointment appointment = _connection.Get<Appointment>(appointmentId);
        appointment.isDouble = isDouble;
        UpdateObject(appointment);

        return appointment;
    }

    private AppointmentRule SetAppointmentRuleIsDouble(int appointmentRuleId, bool isDouble)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);
        appointmentRule.isDouble = isDouble;
        UpdateObject(appointmentRule);

        return appointmentRule;
    }

    private Appointment SetAppointmentIsBlockingLessons(int appointmentId, bool isBlockingLessons)
    {
        Appointment appointment = _connection.Get<Appointment>(appointmentId);
        appointment.cancelsLessons = isBlockingLessons;
        UpdateObject(appointment);

        return appointment;
    }

    private AppointmentRule SetAppointmentRuleIsBlockingLessons(int appointmentRuleId, bool isBlockingLessons)
    {
        AppointmentRule appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);
        appointmentRule.cancelsLessons = isBlockingLessons;
        UpdateObject(appointmentRule);

        return appointmentRule;
    }

    #endregion
    #region Database Creation

    public async Task DeleteDatabase()
    {
        // Close the db.
        await CloseConnection();

        // Get the existing database file.
        IStorageFileWrapper databaseFile = null;
        var folderWrapper = await _storageService.GetLocalFolder();
        databaseFile = await folderWrapper.GetFileAsync(DBName);

        // With no database file there is nothing to delete, so the connection is only reopened and
        // the data reloaded.
        if (databaseFile == null)
        {
            // The file doesn't exist: reopen the connection
            // and load the data into memory.
            await OpenConnection();
            await LoadInMemory();
        }
        else
        {
            // The database file exists, delete it.
            try
            {
                // The deletion flag is set only after DeleteAsync returns, so a failed delete
                // never triggers a full import.
                await databaseFile.DeleteAsync();

                // Set the flag so that the sync operation can
                // import all data after the next login.
                _settingsService.DatabaseHasBeenDeleted = true;
            }
            catch (Exception exception)
            {
                await _messageBoxService.ShowAsync(Resources.FileInUse + "\n" + exception.Message,
                    Resources.SyncImportFailedCaption);

                // On failure the old file stays in place, so the connection is reopened and the
                // data reloaded before returning; otherwise the service would be left closed.
                await OpenConnection();
                await LoadInMemory();
                return; // We're not allowed to delete the file!
            }

            // Now create a new and empty database.
            await OpenConnection();
            // The argument false is passed to the schema script reader; the lines it returns are
            // run on the async connection to build the empty database before it is loaded.
            var lines = await GenerateExecutionLinesFromFile(false);
            await ExecuteLinesAsync(_asyncConnection, lines);

            // Load the new database into memory.
            await LoadInMemory();
        }
    }

    #endregion

    #region Grading

    /// <summary>
    /// Get the (definite or test) grading system assigned to certain course.
    /// </summary>
    /// <param name="course"></param>
    /// <returns></returns>
    public string GetGradingSystemId(Course course)
    {
        // The grading system comes from the course's final-score criteria, not from a grading key.
        GradingCriteria gradingCriteria = GetFinalScoreCriteria(course);
        return gradingCriteria.gradingsystemFK;
    }

    /// <summary>
    /// Returns the grading system of the main grading criteria.
    /// </summary>
    /// <param name="course"></param>
    /// <returns></returns>
    public GradingSystemEnum GetGradingSystem(Course course)
    {
        return GradingSystemExtensions.GetGradingSystem(GetGradingSystemId(course));
    }

    /// <summary>
    /// Get all the grading key for the given course
    /// </summary>
    /// <param name="course"></param>
    public List<GradingKey> GetGradingKeys(Course course)
    {
        GradingCriteria gradingCriteria = GetFinalScoreCriteria(course);
        return GetGradingKeys(course, gradingCriteria.gradingsystemFK);
    }

    /// <summary>
    /// Get all the grading key for the given course and grading system
    /// </summary>
    /// <param name="course"></param>
    public List<GradingKey> GetGradingKeys(Course course, string gradingSystem)
    {
        // The filter runs over the in-memory key list, so keys written straight to the database do
        // not show up until the data is loaded again.
        return _gradingKeys.Where(gradingKey =>
            gradingKey.courseFK == course.id && gradingKey.gradingSystemFK == gradingSystem).ToList();
    }

    /// <summary>
    /// Insert a grading key for given course with extra parameters for given grading system.
    /// </summary>
    /// <param name="courseId">id of the course</param>
    /// <param name="gradingSystem">grading system, for example, GradingSystems.DefaultCSkills</param>
    /// <param name="name">name of the grading key</param>
    /// <param name="limits">limit is a json string, an array of double. If the value of maxPoints divides more then the number of data points, one to one correspondance is assumed. If the number of limits is more then the number of data points, we just ignore last few limits. All diffs between the neighboring two numbers is between 0 to 100. If usePercent is false, we first normalize the diffs by maxPoints, ensuring diffs sum up into 100</param>
    /// <param name="maxPoints">maxPoints, the maximum possible points</param>
    /// <param name="usePercent">whether to use percentage grading or discrete grading</param>
    /// <param name="gradingKeyType"></param>
    /// <returns></returns>
    private GradingKey InsertGradingKey(int courseId, string gradingSystem, string name, string limits, int maxPoints, bool usePercent, GradingKeyType gradingKeyType)
    {
        Course course = _connection.Get<Course>(courseId);
        GradingKey gradingKey = new GradingKey
        {
            courseFK = course.id,
            gradingSystemFK = gradingSystem,
            name = name,
            limits = limits,
            maxPoints = maxPoints,
            usePercent = usePercent,
            type = (int)gradingKeyType
        };
        InsertObject(gradingKey);
        return gradingKey;
    }

    /// <summary>
    /// Delete gradingKey by gradingKeyId and all the grading criteria associated with that.
    /// </summary>
    /// <param name="gradingKeyId"></param>
    private void DeleteGradingKey(int gradingKeyId)
    {
        GradingKey gradingKey = _connection.Get<GradingKey>(gradingKeyId);
        // The key is deleted before its criteria, but the criteria are read from the in-memory
        // list, which still holds them at this point.
        DeleteObject(gradingKey);
        List<GradingCriteria> criterias = GetGradingCriterias(gradingKey);
        foreach (GradingCriteria gradingCriteria in criterias)
        {
            DeleteObject(gradingCriteria);
        }
    }

    /// <summary>
    /// Update a gradingKey
    /// </summary>
    /// <param name="gradingKeyId"></param>
    /// <param name="name"></param>
    private void UpdateGradingKey(int gradingKeyId, string name, string limits, int maximumPoints, bool usePercent, GradingKeyType type)
    {
        GradingKey gradingKey = _connection.Get<GradingKey>(gradingKeyId);
        gradingKey.name = name;
        gradingKey.limits = limits;
        gradingKey.usePercent = usePercent;
        gradingKey.type = (int)type;
        gradingKey.maxPoints = maximumPoints;
        UpdateObject(gradingKey);
    }

    /// <summary>
    /// Get grading criterias for given grading key, which are loaded into memory
    /// </summary>
    /// <param name="gradingKey"></param>
    /// <returns></returns>
    public List<GradingCriteria> GetGradingCriterias(GradingKey gradingKey)
    {
        // Criteria with no grading key are skipped, so they are never returned for any key.
        return _gradingCriterias.Where(gradingCriteria => gradingCriteria.gradingKeyFk.HasValue &&
            gradingCriteria.gradingKeyFk.Value == gradingKey.id).ToList();
    }

    #endregion

    #region UndoRedo

    public Gender GetGender(int studentId)
    {
        Student student = _connection.Get<Student>(studentId);
        // The gender is read without decrypting the student, so the stored value is cast to the
        // enum as it is.
        return (Gender)student.gender;
    }

    private Student SetGender(int studentId, Gender gender)
    {
        Student student = _connection.Get<Student>(studentId);
        // The stored row is decrypted before the change so UpdateObject starts from plain values;
        // the same sequence is used by the other student and contact setters.
        DecryptStudent(GetEncryptionState(), student);
        student.gender = (int)gender;
        UpdateObject(student);
        return student;
    }

    /// <summary>
    /// DeleteBirthday
    /// </summary>
    /// <param name="studentId"></param>
    private Student DeleteBirthday(int studentId)
    {
        Student student = _connection.Get<Student>(studentId);
        DecryptStudent(GetEncryptionState(), student);
        student.birthday = null;
        UpdateObject(student);
        return student;
    }

    /// <summary>
    /// Changes the birthday of student.
    /// </summary>
    /// <param name="studentId"></param>
    /// <param name="birthday">New birthday.</param>
    private Student ChangeBirthday(int studentId, DateTime birthday)
    {
        Student student = _connection.Get<Student>(studentId);
        DecryptStudent(GetEncryptionState(), student);
        // The birthday is stored in the SQLite date format of the extension, not as the DateTime
        // itself.
        student.birthday = birthday.ToSqliteDateTime();
        UpdateObject(student);
        return student;
    }

    /// <summary>
    /// Changes the address of student.
    /// </summary>
    /// <param name="studentId"></param>
    /// <param name="address">New address.</param>
    private Student ChangeAddress(int studentId, string address)
    {
        Student student = _connection.Get<Student>(studentId);
        DecryptStudent(GetEncryptionState(), student);
        student.address = address;
        UpdateObject(student);
        return student;
    }

    /// <summary>
    /// This method changes the email address of the specified contact.
    /// </summary>
    /// <param name="contactId">Database ID of contact.</param>
    /// <param name="name">The new name of the email address.</param>
    /// <param name="email">The new email.</param>
    private Contact ChangeEmail(int contactId, string name, string email)
    {
        Contact contact = _connection.Get<Contact>(contactId);
        DecryptContact(GetEncryptionState(), contact);
        contact.contactName = name;
        contact.contactContent = email;
        UpdateObject(contact);
        return contact;
    }

    /// <summary>
    /// This method changes the phone number of the specified contact.
    /// </summary>
    /// <param name="contactId">Database ID of contact.</param>
    /// <param name="name">The new name of this phone.</param>
    /// <param name="phone">The new phone number.</param>
    private Contact ChangePhone(int contactId, string name, string phone)
    {
        Contact contact = _connection.Get<Contact>(contactId);
        DecryptContact(GetEncryptionState(), contact);
        contact.contactName = name;
        contact.contactContent = phone;
        UpdateObject(contact);
        return contact;
    }

    /// <summary>
    /// This method adds an email address to the specified student.
    /// </summary>
    /// <param name="studentId">Database ID of student.</param>
    /// <param name="name">The name of the email address to add.</param>
    /// <param name="email">The email to add.</param>
    private Contact AddEmail(int studentId, string name, string email)
    {
        Contact contact = new Contact
        {
            studentFK = studentId,
            contactName = name,
            contactContent = email,
            contactType = "mail"
        };
        InsertObject(contact);
        return contact;
    }

    /// <summary>
    /// This method adds a phone number to the specified student.
    /// </summary>
    /// <param name="studentId">Database ID of student.</param>
    /// <param name="name">The name of this phone.</param>
    /// <param name="phone">The phone number to add.</param>
    private Contact AddPhone(int studentId, string name, string phone)
    {
        Contact contact = new Contact
        {
            studentFK = studentId,
            contactName = name,
            contactContent = phone,
            contactType = "phone"
        };
        InsertObject(contact);
        return contact;
    }

    /// <summary>
    /// Get remarks of student the specified course.
    /// </summary>
    /// <param name="course"></param>
    /// <param name="student"></param>
    /// <returns></returns>
    public string GetTermRemarks(Course course, Student student)
    {
        return GetCourseMembership(course, student).remark;
    }

    /// <summary>
    /// Changes the remarks in 'course' of student specified by the 'studentId'
    /// </summary>
    /// <param name="courseId"></param>
    /// <param name="studentId">Database ID of student.</param>
    /// <param name="remarks">New remarks.</param>
    private Student ChangeCourseRemarks(int courseId, int studentId, string remarks)
    {
        Course course = _connection.Get<Course>(courseId);
        Student student = _connection.Get<Student>(studentId);
        DecryptStudent(GetEncryptionState(), student);
        // Single throws unless exactly one membership links this course and student, so a
        // duplicate or a missing membership fails here before anything is written.
        CourseMembership courseMembership = _connection.Table<CourseMembership>().Where(x => x.courseFK == course.id && x.studentFK == student.id).Single();
        DecryptCourseMembership(GetEncryptionState(), courseMembership);
        courseMembership.remark = remarks;
        UpdateObject(courseMembership);
        // The student is returned although only the course membership was changed.
        return student;
    }

    /// <summary>
    /// Changes the student's name and his/her id.
    /// </summary>
    /// <param name="studentId">Database ID of the student.</param>
    /// <param name="firstName">First name of the student.</param>
    /// <param name="lastName">Last name of the student.</param>
    /// <param name="id">ID of the student.</param>
    private Student ChangeStudentName(int studentId, string firstName, string lastName, string id)
    {
        Student student = _connection.Get<Student>(studentId);
        DecryptStudent(GetEncryptionState(), student);
        student.firstName = firstName;
        student.lastName = lastName;
        student.studentId = id;
        UpdateObject(student);
        return student;
    }

    /// <summary>
    /// Changes the picture.
    /// </summary>
    /// <param name="studentId"></param>
    /// <param name="image">Full path.</param>
    private void ChangePicture(int studentId, string image)
    {
        Student student = _connection.Get<Student>(studentId);
        DecryptStudent(GetEncryptionState(), student);
        student.picture = image;
        UpdateObject(student);
    }

    /// <summary>
    /// Deletes photo.
    /// </summary>
    /// <param name="studentId"></param>
    private void DeletePicture(int studentId)
    {
        Student student = _connection.Get<Student>(studentId);
        DecryptStudent(GetEncryptionState(), student);
        // A deleted picture is stored as an empty string, not null.
        student.picture = string.Empty;
        UpdateObject(student);
    }

    private void InsertOrUpdateAttendance(Attendance attendance)
    {
        // IsNew is cleared before inserting, so a second call with the same object updates the row
        // instead of inserting it twice.
        if (attendance.IsNew)
        {
            attendance.IsNew = false;
            InsertObject(attendance);
        }
        else
        {
            UpdateObject(attendance);
        }
    }

    /// <summary>
    /// Changes the attendance that specified by 'courseMembershipId' and 'appointmentId' for homeworkMissing status.
    /// </summary>
    /// <param name="courseMembershipId"></param>
    /// <param name="appointmentId"></param>
    /// <param name="homeworkMissing"></param>
    private Attendance ChangeHomeworkMissing(int courseMembershipId, int appointmentId, int attendanceId, bool homeworkMissing)
    {
        Attendance attendance = GetAttendance(courseMembershipId, appointmentId, attendanceId);
        attendance.homeworkMissing = homeworkMissing;

        InsertOrUpdateAttendance(attendance);
        return attendance;
    }

    /// <summary>
    /// Changes the attendance that specified by 'courseMembershipId' and 'appointmentId' for whether material is missing status.
    /// </summary> 
    /// <param name="courseMembershipId"></param>
    /// <param name="appointmentId"></param>
    /// <param name="materialMissing"></param>
    private Attendance ChangeMaterialMissing(int courseMembershipId, int appointmentId, int attendanceId, bool materialMissing)
    {
        Attendance attendance = GetAttendance(courseMembershipId, appointmentId, attendanceId);

        attendance.materialsMissing = materialMissing;
        InsertOrUpdateAttendance(attendance);

        return attendance;
    }

    /// <summary>
    /// Toggles the given remark status on an attendance: removes the remark if present, adds it otherwise.
    /// </summary>
    /// <param name="attendanceId"></param>
    /// <param name="remarkStatus"></param>
    /// <returns>True if the remark has been added, false if it has been removed.</returns>
    private bool ToggleAttendanceRemark(int attendanceId, RemarkStatus remarkStatus)
    {
        Attendance attendance = _connection.Get<Attendance>(attendanceId);
        DecryptAttendance(GetEncryptionState(), attendance);

        // SingleOrDefault throws if the same remark status is attached to this attendance more
        // than once; it works on the in-memory remark list, not the database.
        if (_attendanceRemarks.SingleOrDefault(attendanceRemark_ => attendanceRemark_.remarkStatusFK == remarkStatus.id &&
                attendanceRemark_.attendanceFK == attendance.id) != null)
        {
            RemoveAttendanceRemark(remarkStatus, attendance);
            return false;
        }

        AddAttendanceRemark(remarkStatus, attendance);
        return true;
    }

    #endregion

    #region Events

    public void StartEventApplication()
    {
        // While this flag is set, events are applied; StopEventApplication clears it again and
        // ClearEvents empties the queue without changing it.
        _applyEvents = true;
    }

    public void ClearEvents()
    {
        _events.Clear();
    }

    public void StopEventApplication()
    {
        _applyEvents = false;
    }

    /// <summary>
    /// Sets the demo appointments of all courses to the current week and applies the same for checklists.
    /// </summary>
    /// <param name="connection">The connection to use.</param>
    private void SetDemoAppointmentTimesForThisWeek(SQLiteConnection connection)
    {
        // Get the current date and time
        var currentTime = DateTime.Now;

        var courses = connection.Table<Course>().ToList();
        var courseAncestries = connection.Table<CourseAncestry>().ToList();

        // All courses that are not already moved to a future term (root of the course ancestry tree)
        foreach (var course in courses.Where(
                     course_ => !courseAncestries.Any(
                         (courseAncestry) => courseAncestry.parentId == course_.id)))
        {
            // Update weekly demo appointments using rules
            foreach (var appointmentRule in connection.Table<AppointmentRule>()
                         .Where(appointmentRule => appointmentRule.courseFK == course.id).ToList())
            {
                // How long to leave between firstDay and lastDay?
                var difference = (appointmentRule.lastDay - appointmentRule.firstDay)
                    .TotalDays;

                // Find last (or next) day that corresponds to the correct day of the week
                DateTime newFirstDay = GetMatchingDateForCurrentWeek(currentTime, appointmentRule.firstDay);
                // AddDays accepts fractional days, so a span that is not a whole number of days is
                // carried over unchanged.
                DateTime newLastDay = newFirstDay.AddDays(difference);

                // Move demo appointment to that day
                RescheduleWeeklyDemoAppointments(connection, appointmentRule, newFirstDay, newLastDay);
            }
        }

        foreach (var checklist in connection.Table<Checklist>().ToList())
        {
            // Checklists with no due date are left as they are.
            if (checklist.dueDate.HasValue)
            {
                checklist.dueDate = GetMatchingDateForCurrentWeek(currentTime, checklist.dueDate.Value);
                UpdateObject(connection, checklist);
            }
        }

        // Clear these one-time updates
        _transactionUpdateTypes.Clear();
    }

    #endregion
}

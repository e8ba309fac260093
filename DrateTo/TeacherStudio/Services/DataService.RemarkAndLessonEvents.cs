/*
 * Persists single edits to the teacher's data: grades, remarks, attendance, appointments,
 * checklists, courses and students. Most methods follow one pattern: load the row by primary key
 * through the SQLite connection, change fields, then save it with UpdateObject, InsertObject or
 * DeleteObject. Students, course memberships, attendances and fetched grading records are first
 * passed through the matching Decrypt helper with the current encryption state before their fields
 * are changed. Grade writers share CreateGradingRecordOnDemand, which finds or builds a record and
 * reports whether it must be inserted or updated. Appointment rules are inserted first and then
 * expanded into appointments by GenerateAppointments.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Platform.Storage;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.Common;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Microsoft.Extensions.Logging;
using SQLite;

namespace DrateTo.TeacherStudio.Services;



public partial class DataService : IDataService
{
	#region Custom Data Layer Methods

	/// <summary>
	/// Looks up the record for this criterion and membership. A missing one is created dated today;
	/// an existing one keeps its date and only gets the new grade. A null remarks argument leaves
	/// any stored remark untouched, while a null grade clears the grade.
	/// </summary>
	private GradingRecord OverwriteGrade(int gradingCriteriaId, int courseMembershipId, int? grade, string? remarks = null)
	{
		var gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);
		var courseMembership = _connection.Get<CourseMembership>(courseMembershipId);
		var gradingRecord = GetGradingRecord(gradingCriteria, courseMembership);
		if (gradingRecord == null)
		{
			// The factory takes the student key from the membership, so the record stays tied to
			// the student as well as the membership.
			gradingRecord = _modelFactory.CreateGradingRecord(gradingCriteria.id, courseMembership.id, courseMembership.studentFK);
			gradingRecord.grade = grade;
			gradingRecord.date = DateTime.Today.Date;
			if (remarks != null)
				gradingRecord.remark = remarks;

			InsertObject(gradingRecord);
		}
		else
		{
			gradingRecord.grade = grade;
			if (remarks != null)
				gradingRecord.remark = remarks;
			UpdateObject(gradingRecord);
		}
		return gradingRecord;
	}

	private void RemoveOverwrittenGrade(int gradingRecordId)
	{
		var gradingRecord = _connection.Get<GradingRecord>(gradingRecordId);
		DeleteObject(gradingRecord);
	}

	/// <summary>
	/// The membership is decrypted before the remark is set, so UpdateObject saves it with the
	/// decrypted values alongside the new remark.
	/// </summary>
	private CourseMembership UpdateCourseRemark(int courseMembershipId, string remark)
	{
		var courseMembership = _connection.Get<CourseMembership>(courseMembershipId);
		DecryptCourseMembership(GetEncryptionState(), courseMembership, false);
		courseMembership.remark = remark;
		UpdateObject(courseMembership);
		return courseMembership;
	}

	private Student UpdateStudentRemark(int studentId, string remark)
	{
		var student = _connection.Get<Student>(studentId);
		DecryptStudent(GetEncryptionState(), student, false);
		student.remark = remark;
		UpdateObject(student);
		return student;
	}

	/// <summary>
	/// Resolves the attendance through GetAttendance, so an attendanceId of 0 is accepted and
	/// looked up by membership and appointment.
	/// </summary>
	private Attendance UpdateAttendanceRemark(int courseMembershipId, int appointmentId, int attendanceId, string remark)
	{
		var attendance = GetAttendance(courseMembershipId, appointmentId, attendanceId);
		attendance.remark = remark;
		UpdateObject(attendance);
		return attendance;
	}

	private ChecklistEntry UpdateChecklistEntryRemark(int checklistEntryId, string remark)
	{
		var checklistEntry = _connection.Get<ChecklistEntry>(checklistEntryId);
		checklistEntry.remark = remark;
		UpdateObject(checklistEntry);
		return checklistEntry;
	}

	public void MoveGradingCategory(int gradingCriteriaId, int parentGradingCriteriaId)
	{
		var gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);
		var parentGradingCriteria = _connection.Get<GradingCriteria>(parentGradingCriteriaId);
		// The parent link is changed only when the parent row was found; the criterion is saved
		// either way.
		if (parentGradingCriteria != null)
			gradingCriteria.gradingcriteriaFK = parentGradingCriteria.id;
		UpdateObject(gradingCriteria);
	}

	private Course HideCourse(int courseId)
	{
		var course = GetCourseById(courseId);
		course.isHidden = true;
		UpdateObject(course);
		return course;
	}

	private Course ShowCourse(int courseId)
	{
		var course = GetCourseById(courseId);
		course.isHidden = false;
		UpdateObject(course);
		return course;
	}

	private Appointment UpdateOneNotePage(int appointmentId, string pageId)
	{
		var appointment = _connection.Get<Appointment>(appointmentId);
		appointment.oneNotePage = pageId;
		UpdateObject(appointment);
		return appointment;
	}

	private Appointment RemoveOneNotePage(int appointmentId)
	{
		var appointment = _connection.Get<Appointment>(appointmentId);
		// Clears the page reference by storing an empty string rather than null.
		appointment.oneNotePage = string.Empty;
		UpdateObject(appointment);
		return appointment;
	}

	public void UpdateAppointment(Appointment appointment)
	{
		UpdateObject(appointment);
	}
	
	private Checklist ChangeChecklist(int checklistId, string title, DateTime? date)
	{
		var checklist = _connection.Get<Checklist>(checklistId);
		checklist.title = title;
		// A null date keeps the current due date, while the title is always overwritten.
		if (date != null)
			checklist.dueDate = date.Value;
		UpdateObject(checklist);
		return checklist;
	}

	private void CheckChecklistEntry(int checklistEntryId, bool isChecked)
	{
		var checklistEntry = _connection.Get<ChecklistEntry>(checklistEntryId);
		// Skips the database write when the stored state already matches the requested one.
		if (isChecked != checklistEntry.completed)
		{
			checklistEntry.completed = isChecked;
			UpdateObject(checklistEntry);
		}
	}

	private Attendance SetAttendanceStatus(int courseMembershipId, int appointmentId, int attendanceId, AttendanceStatusEnum attendanceStatusEnum)
	{
		var attendance = GetAttendance(courseMembershipId, appointmentId, attendanceId);
		// The enum is mapped to its database key through GetDBId, not through its numeric value.
		attendance.attendancestatusFK = attendanceStatusEnum.GetDBId();
		UpdateObject(attendance);
		return attendance;
	}

	private void RescheduleAppointment(int appointmentRuleId, int appointmentId, DateTime newStartsAtDate, TimeSpan newStartsAtTime, TimeSpan newEndsAtTime, string room, bool isCourseAppointment, bool isTimeChanged, bool isDouble)
	{
		var appointmentRule = _connection.Get<AppointmentRule>(appointmentRuleId);
		var appointment = _connection.Get<Appointment>(appointmentId);

		// The whole-day shift between the old and new start. For example, moving from the 10th to
		// the 12th gives 10 - 12 = -2, and subtracting -2 moves lastDay two days later, so the
		// appointment keeps its length in days.
		int deltaDays = Convert.ToInt32((appointment.firstDay - newStartsAtDate.Date).TotalDays);

		appointment.firstDay = newStartsAtDate;
		appointment.startTime = newStartsAtTime;
		appointment.lastDay = appointment.lastDay.AddDays(-deltaDays).Date;
		appointment.endTime = newEndsAtTime;
		appointment.room = room;
		// For course appointments, isDouble stores a value only when it differs from the rule's
		// setting. When it matches, it is set to null, so only a deviation is kept on the
		// appointment.
		if (isCourseAppointment)
		{
			if (appointmentRule.isDouble != isDouble)
			{
				appointment.isDouble = isDouble;
			}
			else
				appointment.isDouble = null;
		}
		UpdateObject(appointment);
	}

	private void CancelAppointment(int appointmentId, string reason)
	{
		var appointment = _connection.Get<Appointment>(appointmentId);
		// The reason and the flag are set together, and AcceptAppointment clears both again.
		appointment.cancellation = reason;
		appointment.isCancelled = true;
		UpdateObject(appointment);
	}

	private void AcceptAppointment(int appointmentId)
	{
		var appointment = _connection.Get<Appointment>(appointmentId);
		appointment.cancellation = null;
		appointment.isCancelled = false;
		UpdateObject(appointment);
	}

	private Appointment UpdateLessonPlan(int appointmentId, string topic, string description)
	{
		var appointment = _connection.Get<Appointment>(appointmentId);
		appointment.descriptionShort = topic;
		appointment.descriptionLong = description;
		UpdateObject(appointment);
		return appointment;
	}

	/// <summary>
	/// An attendanceId of 0 means no id is known yet, so the lookup goes by membership and
	/// appointment through the other overload. Otherwise the row is loaded by id and decrypted
	/// before it is returned.
	/// </summary>
	private Attendance GetAttendance(int courseMembershipId, int appointmentId, int attendanceId)
	{
		if (attendanceId == 0)
			return GetAttendance(courseMembershipId, appointmentId, true);
		else
		{
			var attendance = _connection.Get<Attendance>(attendanceId);
			DecryptAttendance(GetEncryptionState(), attendance, false);
			return attendance;
		}
	}

	private Attendance UpdateAttendanceMinutesLate(int courseMembershipId, int appointmentId, int attendanceId, int minutesLate)
	{
		var attendance = GetAttendance(courseMembershipId, appointmentId, attendanceId);
		// The record is saved even when the value is unchanged.
		if (minutesLate != attendance.minutesLate)
			attendance.minutesLate = minutesLate;
		UpdateObject(attendance);
		return attendance;
	}

	private void UpdateStudent(
		int studentId,
		string firstName,
		string lastName,
		string id,
		bool hasBirthday,
		DateTime? birthday,
		string address,
		string picture,
		Gender gender)
	{
		var student = _connection.Get<Student>(studentId);
		DecryptStudent(GetEncryptionState(), student, false);
		student.firstName = firstName;
		student.lastName = lastName;
		student.studentId = id;
		// When hasBirthday is false, any incoming birthday is ignored and the stored value is
		// cleared to null. Otherwise the value is converted with ToSqliteDateTime before it is
		// stored.
		if (hasBirthday)
			student.birthday = birthday.ToSqliteDateTime()!;
		else
			student.birthday = null;
		student.address = address;
		student.picture = picture;
		// Gender is stored as its integer value.
		student.gender = (int)gender;

		UpdateObject(student);
	}

	private GradingCriteria UpdateGradingCriteriaWeight(int gradingCriteriaId, int weight)
	{
		var gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);
		gradingCriteria.weight = weight;
		UpdateObject(gradingCriteria);
		return gradingCriteria;
	}

	private void ChangeGradingScheme(int courseId, GradingSystemEnum gradingSystemEnum)
	{
		var course = _connection.Get<Course>(courseId);
		// Each criterion's existing grading records are deleted before its grading system key is
		// switched, so no stored grade stays on the previous system's scale.
		foreach (var gradingCriteria in GetGradingCriterias(course))
		{
			foreach (var gradingRecord in GetGradingRecords(gradingCriteria))
				DeleteObject(gradingRecord);
			gradingCriteria.gradingsystemFK = gradingSystemEnum.GetDBId();
			UpdateObject(gradingCriteria);
		}
	}

	/// <summary>
	/// Returns the given record unchanged with false when one is passed in. Otherwise it searches
	/// by attendance when one is given, else by course membership. A found record also returns
	/// false. Only a newly built, not yet saved record returns true, so the caller knows to insert
	/// rather than update.
	/// </summary>
	private (GradingRecord, bool) CreateGradingRecordOnDemand(
		GradingCriteria gradingCriteria
		, GradingRecord? gradingRecord
		, CourseMembership courseMembership
		, Attendance? attendance
		, Appointment? appointment)
	{
		if (gradingRecord == null)
		{
			if (attendance != null)
				gradingRecord = GetGradingRecord(gradingCriteria, attendance);
			else
				gradingRecord = GetGradingRecord(gradingCriteria, courseMembership);
			if (gradingRecord == null)
			{
				// Attendance-based records take their date from the appointment's first day, so an
				// appointment must be supplied whenever an attendance is; membership-only records
				// are dated today.
				if (attendance != null)
					gradingRecord = new GradingRecord
					{
						gradingcriteriaFK = gradingCriteria.id,
						coursemembershipFK = courseMembership.id,
						attendanceFK = attendance.id,
						studentFk = courseMembership.studentFK,
						date = appointment!.firstDay.Date
					};
				else
					gradingRecord = new GradingRecord
					{
						gradingcriteriaFK = gradingCriteria.id,
						coursemembershipFK = courseMembership.id,
						date = DateTime.Today.Date,
						studentFk = courseMembership.studentFK
					};
				return (gradingRecord, true);
			}
		}
		return (gradingRecord, false);
	}


	/// <summary>
	/// Ids of -1 mean "none" for the record, attendance and appointment. For example,
	/// gradingRecordId -1 with attendanceId 5 searches for a record linked to attendance 5 and
	/// creates one if none exists.
	/// </summary>
	private GradingRecord UpdateGrade(
		int gradingCriteriaId,
		int gradingRecordId,
		int courseMembershipId,
		int attendanceId,
		int appointmentId,
		int? grade,
		string remark)
	{
		var gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);
		var gradingRecord = gradingRecordId != -1 ? _connection.Get<GradingRecord>(gradingRecordId) : null;
		// Only a record loaded here is decrypted; a record found or built inside
		// CreateGradingRecordOnDemand is not.
		if (gradingRecord != null)
			DecryptGradingRecord(GetEncryptionState(), gradingRecord, false);
		var courseMembership = _connection.Get<CourseMembership>(courseMembershipId);
		var attendance = attendanceId != -1 ? _connection.Get<Attendance>(attendanceId) : null;
		var appointment = appointmentId != -1 ? _connection.Get<Appointment>(appointmentId) : null;

		(var theGradingRecord, var isnew) = CreateGradingRecordOnDemand(gradingCriteria, gradingRecord, courseMembership, attendance, appointment);
		theGradingRecord.grade = grade;
		// Unlike OverwriteGrade, the remark is always overwritten, even with an empty value.
		theGradingRecord.remark = remark;

		if (isnew)
		{
			InsertObject(theGradingRecord);
		}
		else
			UpdateObject(theGradingRecord);
		return theGradingRecord;
	}

	/// <summary>
	/// Works on objects the caller has already loaded and performs no decryption itself; otherwise
	/// it follows the same find-or-create, then insert-or-update, path as the id-based overload.
	/// </summary>
	public void UpdateGrade(
		GradingCriteria gradingCriteria,
		GradingRecord? gradingRecord,
		CourseMembership courseMembership,
		Attendance? attendance,
		Appointment? appointment,
		int? grade,
		string remark)
	{
		(var theGradingRecord, var isnew) = CreateGradingRecordOnDemand(gradingCriteria, gradingRecord, courseMembership, attendance, appointment);
		theGradingRecord.grade = grade;
		theGradingRecord.remark = remark;

		if (isnew)
		{
			InsertObject(theGradingRecord);
		}
		else
			UpdateObject(theGradingRecord);
	}


	/// <summary>
	/// Same flow as the id-based UpdateGrade, but writes the Points value instead of grade.
	/// </summary>
	private GradingRecord UpdatePoints(
		int gradingCriteriaId,
		int gradingRecordId,
		int courseMembershipId,
		int attendanceId,
		int appointmentId,
		float? points,
		string remark)
	{
		var gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);
		var gradingRecord = gradingRecordId != -1 ? _connection.Get<GradingRecord>(gradingRecordId) : null;
		if (gradingRecord != null)
			DecryptGradingRecord(GetEncryptionState(), gradingRecord, false);
		var courseMembership = _connection.Get<CourseMembership>(courseMembershipId);
		var attendance = attendanceId != -1 ? _connection.Get<Attendance>(attendanceId) : null;
		var appointment = appointmentId != -1 ? _connection.Get<Appointment>(appointmentId) : null;

		(var theGradingRecord, var isnew) = CreateGradingRecordOnDemand(gradingCriteria, gradingRecord, courseMembership, attendance, appointment);
		theGradingRecord.Points = points;
		theGradingRecord.remark = remark;

		if (isnew)
			InsertObject(theGradingRecord);
		else
			UpdateObject(theGradingRecord);
		return theGradingRecord;
	}

	private RemarkStatus CreateRemarkStatus(string title, bool showInAttendance, string? iconId = null)
	{
		RemarkStatus remarkStatus = new RemarkStatus { title = title, showInAttendance = showInAttendance, icon = iconId };
		InsertObject(remarkStatus);
		return remarkStatus;
	}

	private void UpdateRemarkStatus(int remarkStatusId, string title, bool showInAttendance, string? iconId = null)
	{
		var remarkStatus = _connection.Get<RemarkStatus>(remarkStatusId);
		remarkStatus.title = title;
		remarkStatus.showInAttendance = showInAttendance;
		remarkStatus.icon = iconId;
		UpdateObject(remarkStatus);
	}
	
	private GradingCriteria EditGrade(int gradingCriteriaId, string title, string description, int parentGradingCriteriaId, GradingSystemEnum gradingSystem, int weight)
	{
		var gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);
		var parentGradingCriteria = parentGradingCriteriaId > 0 ? _connection.Get<GradingCriteria>(parentGradingCriteriaId) : null;
		// An empty title is replaced by the localized NewGradeName pattern filled with the
		// parent's title.
		gradingCriteria.title = !string.IsNullOrEmpty(title) ? title : string.Format(Resources.NewGradeName, parentGradingCriteria!.title);
		gradingCriteria.description = description;
		if (parentGradingCriteria != null)
			gradingCriteria.gradingcriteriaFK = parentGradingCriteria.id;
		// The grading system argument is applied only when the criterion is a final score; the
		// system of other criteria is left as it is.
		if (gradingCriteria.IsFinalScore())
			gradingCriteria.gradingsystemFK = gradingSystem.GetDBId();
		gradingCriteria.weight = weight;
		UpdateObject(gradingCriteria);
		return gradingCriteria;
	}

	private Appointment CreateAdHocLesson(DateTime date, int courseId, bool createMissingAttendances)
	{
		var course = _connection.Get<Course>(courseId);

		// A one-day all-day rule with frequency Once is created for the ad hoc lesson; lastDay is the
		// following day, matching how all-day rules are stored elsewhere.
		var appointmentRule = new AppointmentRule
		{
			firstDay = date,
			lastDay = date.AddDays(1),
			frequency = (int)AppointmentRuleRepetitionEnum.Once,
			isAllDay = true,
			courseFK = course.id
		};
		InsertObject(appointmentRule);
		// Only the first generated appointment is returned.
		var appointment = GenerateAppointments(appointmentRule).FirstOrDefault();
		// When requested, attendance rows are added for the course members who lack one for the
		// new appointment.
		if (createMissingAttendances)
			CreateMissingAttendances(course.id, appointment.id);
		return appointment;
	}

	private AppointmentRule InsertAppointmentRule(string title, string description, string location, DateTime firstDay, DateTime lastDay, TimeSpan startTime, TimeSpan endTime, AppointmentRuleRepetitionEnum frequency, bool cancelsLessons, bool isAllDay)
	{
		AppointmentRule appointmentRule = new AppointmentRule
		{
			title = title,
			description = description,
			room = location,
			firstDay = firstDay,
			lastDay = lastDay,
			startTime = startTime,
			endTime = endTime,
			frequency = (int)frequency,
			cancelsLessons = cancelsLessons,
			isAllDay = isAllDay
		};
		// All-day single events store lastDay one day past the last day of the event. For example,
		// an event on the 3rd only gets lastDay on the 4th, and an event from the 3rd to the 5th
		// gets the 6th. Both branches give lastDay + 1.
		if (isAllDay && frequency == AppointmentRuleRepetitionEnum.Once)
		{
			if (firstDay == lastDay)
			{
				appointmentRule.lastDay = firstDay.AddDays(1);
			}
			else
			{
				appointmentRule.lastDay = lastDay.AddDays(1);
			}
		}
		// The rule must be inserted before generating appointments so that it has its id.
		InsertObject(appointmentRule);
		GenerateAppointments(_connection, appointmentRule);
		return appointmentRule;
	}

	private async Task<AppointmentRule> InsertLessonRule(int courseId, string location, DateTime firstDay, DateTime lastDay, TimeSpan startTime, TimeSpan endTime, AppointmentRuleRepetitionEnum frequency, bool isDouble)
	{
		AppointmentRule appointmentRule = null;
		appointmentRule = new AppointmentRule
		{
			courseFK = courseId,
			room = location,
			firstDay = firstDay,
			lastDay = lastDay,
			startTime = startTime,
			endTime = endTime,
			frequency = (int)frequency,
			isDouble = isDouble
		};
		InsertObject(_connection, appointmentRule);
		GenerateAppointments(_connection, appointmentRule);
		
		// Runs after the rule and its appointments are written.
		InvalidateNecessaryTables();
		return appointmentRule;
	}

	private IList<(Course Course, Student Student)> AddStudentsToCourse(int courseId, IList<int> studentIds)
	{
		var course = _connection.Get<Course>(courseId);
		// Students are picked from the in-memory _students list, so unknown ids are skipped, and a
		// repeated id adds a student once. Only pairs where AddStudentToCourse returned true are
		// included in the result.
		var students = _students.Where(s => studentIds.Contains(s.id)).ToList();
		var list = new List<(Course Course, Student Student)>();
		foreach (var student in students)
			if (AddStudentToCourse(course.id, student.id))
				list.Add((course, student));

		return list;
	}

	private void DeleteStudents(IList<int> studentIds)
	{
		// Ids with no matching row are ignored; each matching student is deleted through
		// DeleteObject one at a time.
		var students = _connection.Table<Student>().Where(s => studentIds.Contains(s.id)).ToList();
		foreach (var student in students)
			DeleteObject(student);
	}

	private void DeleteCourses(IList<int> courseIds)
	{
		var courses = _connection.Table<Course>().Where(c => courseIds.Contains(c.id)).ToList();
		foreach (var course in courses)
			DeleteObject(course);
	}

	private void ChangeAppointmentLocation(int appointmentId, string location)
	{
		var appointment = _connection.Get<Appointment>(appointmentId);
		appointment.room = location;
		// Besides changing the room, this marks the appointment as disconnected, which
		// ChangeAppointmentTitleDescription does not do.
		appointment.isDisconnected = true;
		UpdateObject(appointment);
	}

	private void ChangeAppointmentTitleDescription(int appointmentId, string title, string description)
	{
		var appointment = _connection.Get<Appointment>(appointmentId);
		appointment.descriptionShort = title;
		appointment.descriptionLong = description;
		UpdateObject(appointment);
	}

	#endregion Custom Data Layer Methods
}

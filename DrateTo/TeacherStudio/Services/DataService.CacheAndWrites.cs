/*
 * Keeps the service's in-memory immutable table caches in step with the SQLite database after
 * writes. Each DeleteCascadeUpdate method reloads one table and then calls the reloads of tables
 * that hang off it, so one removal refreshes every dependent cache. Invalidate takes a batch of
 * data operations and works in two passes. The first pass patches attendance edits and runs a
 * cascade for each removal; the second reloads each remaining touched table; last, it requeries
 * blocker events and due exams when flagged. The insert and update helpers write through a
 * connection, then either queue the operation in _transactionUpdateTypes while a transaction is
 * open or pass it to Invalidate at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using SQLite;

namespace DrateTo.TeacherStudio.Services;

public partial class DataService : IDataService
{
	private void DeleteCascadeUpdateCoursesCache(SQLite.SQLiteConnection connection)
	{
		_coursesWithTerms = connection.Table<Course>().ToList().ToImmutableList();
		_courseAncestries = connection.Table<CourseAncestry>().ToList().ToImmutableList();
		// A course counts as without terms when no ancestry names it as parent. For example,
		// courses 1 and 2 with one ancestry whose parentId is 1 leave only course 2 here.
		_coursesWithoutTerms = _coursesWithTerms.Where(course => !_courseAncestries.Any(courseAncestry => courseAncestry.parentId == course.id)).ToList().ToImmutableList();
		// Grading records can be reloaded more than once in this chain, because both the
		// membership cascade and the grading criteria cascade end in them.
		DeleteCascadeUpdateCourseMembershipCache(connection);
		DeleteCascadeUpdateAppointmentRulesCache(connection);
		DeleteCascadeUpdateGradingCriteriasCache(connection);
		DeleteCascadeUpdateChecklistsCache(connection);
	}

	public void DeleteCascadeUpdateStudentsCache(SQLite.SQLiteConnection connection)
	{
		// Only the listed columns are read, and _studentPictures is reset to empty after every
		// student reload.
		_students = connection.Query<Student>("SELECT id, firstName, lastName, address, studentId, birthday, remark, gender FROM Student").ToList().ToImmutableList();
		DecryptStudents(GetEncryptionState());
		_studentPictures = new List<Student>().ToImmutableList();
		// A student change reaches memberships, and through them attendances and grading records,
		// as well as checklist entries.
		DeleteCascadeUpdateCourseMembershipCache(connection);
		DeleteCascadeUpdateChecklistEntriesCache(connection);
	}

	public void DeleteCascadeUpdateCourseMembershipCache(SQLite.SQLiteConnection connection)
	{
		_courseMemberships = connection.Table<CourseMembership>().ToList().ToImmutableList();
		DecryptCourseMemberships(GetEncryptionState());
		// Memberships feed attendances, which in turn reload grading records.
		DeleteCascadeUpdateAttendancesCache(connection);
	}

	public void DeleteCascadeUpdateAttendancesCache(SQLite.SQLiteConnection connection)
	{
		_attendances = connection.Table<Attendance>().ToList().ToImmutableList();
		DecryptAttendances(GetEncryptionState());
		DeleteCascadeUpdateGradingRecordsCache(connection);
	}

	public void DeleteCascadeUpdateGradingCriteriasCache(SQLite.SQLiteConnection connection)
	{
		_gradingCriterias = connection.Table<GradingCriteria>().ToList().ToImmutableList();
		DeleteCascadeUpdateGradingRecordsCache(connection);
	}

	public void DeleteCascadeUpdateGradingRecordsCache(SQLite.SQLiteConnection connection)
	{
		_gradingRecords = connection.Table<GradingRecord>().ToList().ToImmutableList();
		DecryptGradingRecords(GetEncryptionState());
	}

	public void DeleteCascadeUpdateAppointmentsCache(SQLite.SQLiteConnection connection)
	{
		_appointments = connection.Table<Appointment>().ToList().ToImmutableList();
		// Appointments reach attendances (and so grading records) and checklists (and so their
		// entries).
		DeleteCascadeUpdateAttendancesCache(connection);
		DeleteCascadeUpdateChecklistsCache(connection);
	}

	public void DeleteCascadeUpdateAppointmentRulesCache(SQLite.SQLiteConnection connection)
	{
		_appointmentRules = connection.Table<AppointmentRule>().ToList().ToImmutableList();
		// Rules reload appointments, which carries the cascade on to attendances, grading records,
		// checklists and entries.
		DeleteCascadeUpdateAppointmentsCache(connection);
	}

	public void DeleteCascadeUpdateChecklistsCache(SQLite.SQLiteConnection connection)
	{
		_checklists = connection.Table<Checklist>().ToList().ToImmutableList();
		DeleteCascadeUpdateChecklistEntriesCache(connection);
	}

	public void DeleteCascadeUpdateChecklistEntriesCache(SQLite.SQLiteConnection connection)
	{
		_checklistEntries = connection.Table<ChecklistEntry>().ToList().ToImmutableList();
	}

	private void DeleteCascadeUpdateRemarksStatusCache(SQLite.SQLiteConnection connection)
	{
		// Both remark tables are reloaded together and no decryption step runs for them.
		_remarkStatuus = connection.Table<RemarkStatus>().ToList().ToImmutableList();
		_attendanceRemarks = connection.Table<AttendanceRemark>().ToList().ToImmutableList();
	}

	private void Invalidate(List<DataOperation> dataChanges)
	{
		// Nulls are dropped here, and this filtered list, not validElements, is what the
		// blocker-event check at the end looks at.
		dataChanges = dataChanges.Where((change) => change != null).ToList();
		var newAppts = false;
		var newExams = false;
		// Operations are sorted by SortOrder before pruning, so the passes below see them in that
		// order.
		var validElements = new List<DataOperation>(dataChanges.OrderBy(dataChange => dataChange.SortOrder));
		validElements = DataOperation.PruneRemoveOperations(validElements);
		// The list is walked from the end so that removing the handled operation at i does not
		// shift the entries still to be visited.
		for (int i = validElements.Count - 1; i >= 0; i--)
		{
			var dataChange = validElements[i];
			var type = dataChange.ElementType;
			if (type == typeof(Attendance))
			{
				var attendance = (Attendance)dataChange.Element;
				// An update whose id is cached is applied to the cached object with Assign and
				// needs no database read; if the id is not cached, it falls through and stays for
				// the reload pass.
				if (dataChange.Kind == DataOperationKind.Update)
				{
					var index = _attendances.FindIndex(attendance_ => attendance_.id == attendance.id);
					if (index > -1)
					{
						_attendances[index].Assign(attendance);
						validElements.Remove(dataChange);
						continue;
					}
				}
				if (dataChange.Kind == DataOperationKind.Insert)
				{
					// An insert is appended to the cache as is, without reading the table back.
					_attendances = _attendances.Add(attendance);
					validElements.Remove(dataChange);
					continue;
				}
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateAttendancesCache(_connection);
					validElements.Remove(dataChange);
					continue;
				}
			}
			if (type == typeof(Appointment))
			{
				var model = (Appointment)dataChange.Element;
				// Only removals are handled in this pass for the remaining types; inserts and
				// updates stay in validElements for the per-table reloads below.
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateAppointmentsCache(_connection);
					// Removing appointments or rules flags both the blocker events and the
					// exams-due views for a requery.
					newAppts = true;
					newExams = true;
					validElements.Remove(dataChange);
				}
			}
			if (type == typeof(AppointmentRule))
			{
				var model = (AppointmentRule)dataChange.Element;
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateAppointmentRulesCache(_connection);
					newAppts = true;
					newExams = true;
					validElements.Remove(dataChange);
				}
			}
			if (type == typeof(Course))
			{
				var model = (Course)dataChange.Element;
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateCoursesCache(_connection); //this also refreshes AppointmentRules, GradingCriteria and Checklists, as those are strictly course-bound
					newExams = true;
					validElements.Remove(dataChange);
				}
			}
			if (type == typeof(CourseMembership))
			{
				var model = (CourseMembership)dataChange.Element;
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateCourseMembershipCache(_connection); // Attendances are handled here too
					validElements.Remove(dataChange);
				}
			}
			if (type == typeof(Contact))
			{
				var model = (Contact)dataChange.Element;
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					_contacts = _connection.Table<Contact>().ToList().ToImmutableList();
					validElements.Remove(dataChange);
				}
			}

			if (type == typeof(GradingCriteria))
			{
				var model = (GradingCriteria)dataChange.Element;
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateGradingCriteriasCache(_connection); // This covers grading records too
					newExams = true;
					validElements.Remove(dataChange);
				}
			}
			if (type == typeof(GradingRecord))
			{
				var model = (GradingRecord)dataChange.Element;
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateGradingRecordsCache(_connection);
					validElements.Remove(dataChange);
				}
			}
			if (type == typeof(Student))
			{
				var model = (Student)dataChange.Element;
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateStudentsCache(_connection);
					validElements.Remove(dataChange);
				}
			}
			if (type == typeof(RemarkStatus))
			{
				var model = (RemarkStatus)dataChange.Element;
				if (dataChange.Kind == DataOperationKind.Remove)
				{
					DeleteCascadeUpdateRemarksStatusCache(_connection);
					validElements.Remove(dataChange);
				}
			}
		}
		// Each operation that survives pruning reloads its whole table below, whatever its kind.
		validElements = DataOperation.Prune(validElements);
		foreach (var dataChange in validElements)
		{
			var type = dataChange.ElementType;
			if (type == typeof(Metadata))
			{
				try
				{
					_metadata = _connection.Table<Metadata>().ToList().ToImmutableList();
				}
				catch
				{
					//this is a sketchbag way to avoid crashing despite a duplicate entry
					_metadata = new List<Metadata>().ToImmutableList();
				}
			}
			if (type == typeof(Appointment))
			{
				_appointments = _connection.Table<Appointment>().ToList().ToImmutableList();
			}
			if (type == typeof(AppointmentRule))
			{
				_appointmentRules = _connection.Table<AppointmentRule>().ToList().ToImmutableList();
			}
			if (type == typeof(Attendance))
			{
				_attendances = _connection.Table<Attendance>().ToList().ToImmutableList();
				var encryptionState = GetEncryptionState();
				DecryptAttendances(encryptionState);
			}
			if (type == typeof(Checklist))
			{
				// A checklist change also reloads the entries, so both caches come from the same
				// read.
				_checklists = _connection.Table<Checklist>().ToList().ToImmutableList();
				_checklistEntries = _connection.Table<ChecklistEntry>().ToList().ToImmutableList();
			}
			if (type == typeof(ChecklistEntry))
			{
				_checklistEntries = _connection.Table<ChecklistEntry>().ToList().ToImmutableList();
			}
			if (type == typeof(Contact))
			{
				_contacts = _connection.Table<Contact>().ToList().ToImmutableList();
				var encryptionState = GetEncryptionState();
				DecryptContacts(encryptionState);
			}
			if (type == typeof(CourseAncestry))
			{
				_courseAncestries = _connection.Table<CourseAncestry>().ToList().ToImmutableList();
				// Recomputing here and in the Course branch keeps the result right in either
				// order. If Course comes first, this branch redoes it with fresh ancestries; if
				// this branch comes first, the Course branch redoes it with fresh courses.
				_coursesWithoutTerms = _coursesWithTerms.Where(course => !_courseAncestries.Any(courseAncestry => courseAncestry.parentId == course.id)).ToList().ToImmutableList();
			}
			if (type == typeof(Course))
			{
				_coursesWithTerms = _connection.Table<Course>().ToList().ToImmutableList();
				_coursesWithoutTerms = _coursesWithTerms.Where(course => !_courseAncestries.Any(courseAncestry => courseAncestry.parentId == course.id)).ToList().ToImmutableList();
			}
			if (type == typeof(CourseMembership))
			{
				_courseMemberships = _connection.Table<CourseMembership>().ToList().ToImmutableList();
				var encryptionState = GetEncryptionState();
				DecryptCourseMemberships(encryptionState);
			}
			if (type == typeof(GradingCriteria))
			{
				_gradingCriterias = _connection.Table<GradingCriteria>().ToList().ToImmutableList();
				// Any kind of grading criteria change flags the exams-due requery.
				newExams = true;
			}
			if (type == typeof(GradingRecord))
			{
				_gradingRecords = _connection.Table<GradingRecord>().ToList().ToImmutableList();
				var encryptionState = GetEncryptionState();
				DecryptGradingRecords(encryptionState);
			}
			if (type == typeof(Student))
			{
				var encryptionState = GetEncryptionState();
				_students = _connection.Query<Student>("SELECT id, firstName, lastName, address, studentId, birthday, remark, gender FROM Student").ToList().ToImmutableList();
				DecryptStudents(encryptionState);
				_studentPictures = new List<Student>().ToImmutableList();
			}
			if (type == typeof(RemarkStatus))
			{
				_remarkStatuus = _connection.Table<RemarkStatus>().ToList().ToImmutableList();
			}
			if (type == typeof(AttendanceRemark))
			{
				_attendanceRemarks = _connection.Table<AttendanceRemark>().ToList().ToImmutableList();
			}
			if (type == typeof(GradingKey))
			{
				_gradingKeys = _connection.Table<GradingKey>().ToList().ToImmutableList();
			}
		}

		// Any appointment or rule operation in the batch counts here, including inserts and
		// updates and those already consumed in the first pass.
		if (newAppts || dataChanges.Any(dataChange => dataChange.ElementType == typeof(Appointment)) || dataChanges.Any(dataChange => dataChange.ElementType == typeof(AppointmentRule)))
		{
			_blockerEvents = _connection.Query<BlockerEvents>("SELECT * FROM BlockerEvents").ToList().ToImmutableList();
		}

		if (newExams)
		{
			// DISTINCT keeps duplicate rows of the view out of the cache.
			_examsDueInAppointment = _connection.Query<ExamsDueInAppointment>("SELECT DISTINCT * FROM ExamsDueInAppointment").ToList().ToImmutableList();
		}
	}

	private int InsertObject<T>(T model)
		where T : Model
	{
		// Writes through the shared _connection.
		return InsertObject<T>(_connection, model);
	}

	private int InsertObject<T>(SQLiteConnection connection, T model)
		where T : Model
	{
		// The encrypted copy is what gets written; the plain model is what the cache update and
		// the transaction queue receive.
		var uploadModel = EncryptModel(model);
		var returnValue = connection.Insert(uploadModel);
		// Inside a transaction the cache update is deferred by queuing the operation; outside one,
		// the caches are updated right after the write.
		if (connection.IsInTransaction)
		{
			_transactionUpdateTypes.Add(new DataOperation(model, DataOperationKind.Insert));
		}
		else
		{
			Invalidate(new DataOperation(model, DataOperationKind.Insert));
		}

		// The key the insert assigned to uploadModel is copied back, so a caller that passed an id
		// of 0 ends up holding the new row's id.
		model.id = uploadModel.id;
		return returnValue;
	}

	/// <summary>
	/// Updates an object inside the repository.
	/// </summary>
	/// <typeparam name="T">Must have a Model subclass.</typeparam>
	/// <param name="model">The model to be updated.</param>
	/// <returns> The number of rows modified. </returns>
	private int UpdateObject<T>(T model)
			where T : Model
	{
		return UpdateObject<T>(_connection, model);
	}

	private int UpdateObject<T>(SQLiteConnection connection, T model)
		where T : Model
	{
		var uploadModel = EncryptModel(model);

		//It's possible that the object we insert is a dummy because it was just 'created' but it is new and should be inserted instead of updated that first time
		if (model is Attendance attendance && attendance.IsNew)
		{
			attendance.IsNew = false;
			var existingAttendance = _attendances.Where(attendance_ => attendance_.appointmentFK == attendance.appointmentFK && attendance_.coursemembershipFK == attendance.coursemembershipFK).FirstOrDefault();
			if (existingAttendance == null)
			{
				//It gets inserted instead.
				return InsertObject(attendance);
			}
			else
			{
				// For example, a new attendance with id 0 for appointment 5 and membership 9,
				// where the cache already holds id 42 for that pair, takes id 42 on both the model
				// and the upload copy, so row 42 is updated.
				if (attendance.id == 0)
				{
					attendance.id = existingAttendance.id;
					uploadModel.id = existingAttendance.id;
				}
			}

		}

		// Update returns the number of rows modified, which is 0 when no row has the upload copy's
		// id.
		var returnValue = connection.Update(uploadModel);
		if (connection.IsInTransaction)
		{
			_transactionUpdateTypes.Add(new DataOperation(model, DataOperationKind.Update));
		}
		else
		{
			Invalidate(new DataOperation(model, DataOperationKind.Update));
		}

		return returnValue;
	}

	/// <summary>
	/// Goes through InsertOrReplace on the shared connection, so a row whose key already exists is
	/// replaced instead of rejected; unlike InsertObject, no EncryptModel call is made before the
	/// write.
	/// </summary>
	public int Import<T>(T model)
		where T : new()
	{
		return InsertOrReplace(_connection, model);
	}
	/// <summary>
	/// The write and the transaction check both use the connection passed in. An Attendance is
	/// recorded as an Update, so a cached one is patched in place and otherwise the table is
	/// reloaded.
	/// </summary>
	public int InsertOrReplace<T>(SQLiteConnection connection, T model)
		where T : new()
	{
		var returnValue = connection.InsertOrReplace(model);
		var kind = model is Attendance ? DataOperationKind.Update : DataOperationKind.Insert;
		if (connection.IsInTransaction)
		{
			_transactionUpdateTypes.Add(new DataOperation(model, kind));
		}
		else
		{
			Invalidate(new DataOperation(model, kind));
		}

		return returnValue;
	}

	/// <summary>
	/// Uses the same test as the _coursesWithoutTerms filter: with one ancestry whose parentId is
	/// 1, course 1 gives false and course 2 gives true.
	/// </summary>
	public bool IsLastTerm(Course course)
	{
		return !_courseAncestries.Any(courseAncestry => courseAncestry.parentId == course.id);
	}

	/// <summary>
	/// Each connection is created only while its field is null, so repeated calls leave existing
	/// connections in place.
	/// </summary>
	public async Task OpenConnection()
	{
		if (_connection == null)
			_connection = CreateConnection();

		if (_asyncConnection == null)
			_asyncConnection = await CreateAsyncConnection();
	}
}

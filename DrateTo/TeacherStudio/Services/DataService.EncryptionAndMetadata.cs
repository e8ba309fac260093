/*
 * Loads appointments and appointment rules whose time columns may be stored in two different
 * formats. It also encrypts and decrypts the personal text fields of students, attendances,
 * contacts, course memberships and grading records, and reads and writes title/content metadata
 * rows. Metadata getters search the cached `_metadata` list by title, and setters update the
 * matching row or insert a new one. `EncryptDatabase` and `DecryptDatabase` rewrite every affected
 * row and the encryption flag in one transaction, then call `InvalidateAll` in a second
 * transaction. The `Decrypt*` list methods decrypt the cached collections in place whenever the
 * stored flag says the data is encrypted.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using Microsoft.Extensions.Logging;
using SQLite;
using System.Collections.Immutable;

namespace DrateTo.TeacherStudio.Services;

public partial class DataService : IDataService
{
    /// <summary>
    /// Some of our early test users have a mixed up format in startTime/endTime
    /// Appointments fix.
    /// </summary>
    private ImmutableList<Appointment> FixAppointmentsWithMixedFormat(SQLiteConnection connection)
    {
        // Selects every column except startTime and endTime, so mapping rows to `Appointment`
        // never reads the two columns that may hold either format. The loop below fills both times
        // for each row. Nothing is written back to the database.
        var appointments = connection.Query<Appointment>("SELECT id, appointmentruleFK, cancellation, room, firstDay, lastDay, descriptionShort, descriptionLong, preparations, isDouble, oneNotePage, isCancelled, isAllDay, isDisconnected, courseFK, holidayFK, cancelsLessons, color FROM Appointment").ToImmutableList();
        foreach (var a in appointments)
        {
            // Reads the raw time columns of this one row into `AppointmentFormatFix`, whose fields
            // are handed to `IsTimeSpanAsString` and `long.Parse` as text.
            var result = connection.Query<AppointmentFormatFix>("SELECT startTime, endTime FROM Appointment WHERE Appointment.id = ?", a.id).FirstOrDefault();

            // When `IsTimeSpanAsString` returns false, the text is parsed as a tick count. For
            // example "324000000000" is 324000000000 / 10,000,000 = 32400 seconds, which gives
            // 09:00:00.
            if (!IsTimeSpanAsString(result.startTime))
            {
                a.startTime = new TimeSpan(long.Parse(result.startTime));
            }
            else
            {
                // For the other format, the column is queried again and mapped into an
                // `Appointment`, so the library's own TimeSpan conversion supplies the value.
                a.startTime = connection.Query<Appointment>("SELECT startTime FROM Appointment WHERE Appointment.id = ?", a.id).Single().startTime;
            }

            if (!IsTimeSpanAsString(result.endTime))
            {
                a.endTime = new TimeSpan(long.Parse(result.endTime));
            }
            else
            {
                a.endTime = connection.Query<Appointment>("SELECT endTime FROM Appointment WHERE Appointment.id = ?", a.id).Single().endTime;
            }
        }

        // Holds the loaded appointments with their times resolved in memory.
        return appointments;
    }

    /// <summary>
    /// Some of our early test users have a mixed up format in startTime/endTime
    /// AppointmentRules fix.
    /// </summary>
    private ImmutableList<AppointmentRule> FixAppointmentRulesWithMixedFormat(SQLiteConnection connection)
    {
        // Works like the appointment version against the AppointmentRule table. The time columns
        // are left out here and resolved per row below.
        var appointmentRules = connection.Query<AppointmentRule>("SELECT id, courseFK, title, room, description, firstDay, lastDay, frequency, cancelsLessons, holidayFK, isDouble, isAllDay, color FROM AppointmentRule").ToImmutableList();
        foreach (var a in appointmentRules)
        {
            var result = connection.Query<AppointmentRuleFormatFix>("SELECT startTime, endTime FROM AppointmentRule WHERE AppointmentRule.id = ?", a.id).FirstOrDefault();

            if (!IsTimeSpanAsString(result.startTime))
            {
                a.startTime = new TimeSpan(long.Parse(result.startTime));
            }
            else
            {
                // `Appointment` serves only to carry the single startTime column read from
                // AppointmentRule. The other mapped fields stay at their defaults and are ignored.
                a.startTime = connection.Query<Appointment>("SELECT startTime FROM AppointmentRule WHERE AppointmentRule.id = ?", a.id).Single().startTime;
            }

            if (!IsTimeSpanAsString(result.endTime))
            {
                a.endTime = new TimeSpan(long.Parse(result.endTime));
            }
            else
            {
                a.endTime = connection.Query<Appointment>("SELECT endTime FROM AppointmentRule WHERE id = ?", a.id).Single().endTime;
            }
        }

        return appointmentRules;
    }

    /// <summary>
    /// Captures the flag and key from the cached metadata as they are at call time. Later metadata
    /// changes do not alter the returned object.
    /// </summary>
    private EncryptionState GetEncryptionState()
    {
        return new()
        {
            IsEncrypted = IsEncrypted(),
            Key = EncryptionId(),
        };
    }

    /// <summary>
    /// Decrypts the cached `_students` in place, only when the stored flag says the data is
    /// encrypted. Passing force false is enough, because `IsEncrypted` has already been checked.
    /// </summary>
    private void DecryptStudents(EncryptionState encryptionState)
    {
        if (encryptionState.IsEncrypted)
        {
            foreach (var student in _students)
            {
                DecryptStudent(encryptionState, student, false);
            }
        }
    }

    /// <summary>
    /// Decrypts each cached attendance remark in place, only when the flag is set.
    /// </summary>
    private void DecryptAttendances(EncryptionState encryptionState)
    {
        if (encryptionState.IsEncrypted)
        {
            foreach (var attendance in _attendances)
            {
                DecryptAttendance(encryptionState, attendance, false);
            }
        }
    }

    /// <summary>
    /// Decrypts each cached grading-record remark in place, only when the flag is set.
    /// </summary>
    private void DecryptGradingRecords(EncryptionState encryptionState)
    {
        if (encryptionState.IsEncrypted)
        {
            foreach (var gradingRecord in _gradingRecords)
            {
                DecryptGradingRecord(encryptionState, gradingRecord, false);
            }
        }
    }

    /// <summary>
    /// Decrypts each cached contact's name and content in place, only when the flag is set.
    /// </summary>
    private void DecryptContacts(EncryptionState encryptionState)
    {
        if (encryptionState.IsEncrypted)
        {
            foreach (var contact in _contacts)
            {
                DecryptContact(encryptionState, contact, false);
            }
        }
    }

    /// <summary>
    /// Decrypts each cached course-membership remark in place, only when the flag is set.
    /// </summary>
    private void DecryptCourseMemberships(EncryptionState encryptionState)
    {
        if (encryptionState.IsEncrypted)
        {
            foreach (var courseMembership in _courseMemberships)
            {
                DecryptCourseMembership(encryptionState, courseMembership, false);
            }
        }
    }

    /// <summary>
    /// Returns 0 when no SnapshotId row exists or its content is null or empty. Non-numeric content
    /// makes `Convert.ToInt32` throw a `FormatException`.
    /// </summary>
    public int GetSnapshot()
    {
        var metadata = _metadata.FirstOrDefault(metadata => metadata.title == SnapshotId);

        if (!string.IsNullOrEmpty(metadata?.content))
        {
            return Convert.ToInt32(metadata.content);
        }

        return 0;
    }

    /// <summary>
    /// Updates the first cached row titled SnapshotId, or inserts a new one if none exists, so
    /// repeated calls do not add duplicates found by this lookup.
    /// </summary>
    private void SetSnapshot(int snapshot)
    {
        var snapshotMeta = _metadata.FirstOrDefault(metadata => metadata.title == SnapshotId);

        if (snapshotMeta != null)
        {
            snapshotMeta.content = snapshot.ToString();
            UpdateObject(snapshotMeta);
        }
        else
        {
            var snapshot_meta = new Metadata
            {
                title = SnapshotId,
                content = snapshot.ToString(),
            };
            InsertObject(snapshot_meta);
        }
    }

    public string GetDbId()
    {
        // The null-forgiving operator means a missing EncryptionDbId row throws a
        // `NullReferenceException` instead of returning null.
        return _metadata.FirstOrDefault(metadata => metadata.title == EncryptionDbId)!.content;
    }
    public string? GetAutoSyncDbName()
    {
        // Returns null when no row with this title exists.
        return _metadata.FirstOrDefault(metadata => metadata.title == AutoSynDbName)?.content;

    }

    /// <summary>
    /// Update-or-insert keyed by title, written through `_connection`. Only the first cached row
    /// with a matching title is changed.
    /// </summary>
    private void SetMetadata(string title, string content)
    {
        var metadata = _metadata.FirstOrDefault(metadata_ => metadata_.title == title);

        if (metadata != null)
        {
            metadata.content = content;
            UpdateObject(_connection!, metadata);
        }
        else
        {
            metadata = new Metadata
            {
                title = title,
                content = content
            };
            InsertObject(_connection!, metadata);
        }
    }

    public void SetAutoSyncDbName(string dbName)
    {
        SetMetadata(AutoSynDbName, dbName);
    }

    public int GetAutoSyncImportedEventIndex()
    {
        // `TryParse` turns a missing row (null) or non-numeric content into 0. For example "42"
        // gives 42 and "abc" gives 0.
        if (int.TryParse(_metadata.FirstOrDefault(m => m.title == AutoSynImportedEventIndex)?.content, out int eventIndex))
        {
            return eventIndex;
        }
        return 0;
    }

    public void SetAutoSyncImportedEventIndex(int eventIndex)
    {
        SetMetadata(AutoSynImportedEventIndex, eventIndex.ToString());
    }

    public int GetAutoSyncExportedEventIndex()
    {
        // Same parsing as the imported index: a missing or unparsable value gives 0.
        if (int.TryParse(_metadata.FirstOrDefault(m => m.title == AutoSynExportedEventIndex)?.content, out int eventIndex))
        {
            return eventIndex;
        }
        return 0;
    }

    public void SetAutoSyncExportedEventIndex(int eventIndex)
    {
        SetMetadata(AutoSynExportedEventIndex, eventIndex.ToString());
    }

    public bool IsEncrypted()
    {
        // True only when the content is exactly "1". A missing row, "0" or any other text gives
        // false.
        return _metadata.FirstOrDefault(metadata => metadata.title == IsEncrypedDbId)?.content == "1" ? true : false;
    }

    private string? EncryptionId()
    {
        return _metadata.FirstOrDefault(metadata => metadata.title == EncryptionDbId)?.content;
    }

    /// <summary>
    /// Takes the connection explicitly so it can run inside the transaction callbacks of
    /// `EncryptDatabase` and `DecryptDatabase`, where the flag must change together with the
    /// rewritten rows.
    /// </summary>
    private void SetIsEncrypted(SQLiteConnection connection, bool isEncrypted)
    {
        // 1 encrypted 0 decrypted
        var isEncrypedInt = isEncrypted ? 1.ToString() : 0.ToString();
        var databaseMetadata = _metadata.FirstOrDefault(metadata_ => metadata_.title == IsEncrypedDbId);

        if (databaseMetadata != null)
        {
            databaseMetadata.content = isEncrypedInt;
            UpdateObject(connection, databaseMetadata);
        }
        else
        {
            var metadata = new Metadata
            {
                title = IsEncrypedDbId,
                content = isEncrypedInt,
            };
            InsertObject(connection, metadata);
        }
    }

    public async Task EncryptDatabase()
    {
        // Returns early when the flag is already set, so fields that are already encrypted are not
        // encrypted a second time.
        if (IsEncrypted())
        {
            return;
        }

        await _asyncConnection!.RunInTransactionAsync(connection =>
        {
            // `IsEncrypted` is set true on this local state before the stored flag changes, so the
            // `Encrypt*` helpers act on every row.
            var encryptionState = new EncryptionState
            {
                IsEncrypted = true,
                Key = EncryptionId()
            };

            // With sqlite-net, an exception thrown inside `RunInTransaction` rolls the transaction
            // back and is rethrown. A missing key therefore leaves every table and the flag
            // unchanged.
            if (string.IsNullOrEmpty(encryptionState.Key))
            {
                throw new NotSupportedException("No Encryption Key found");
            }

            // Each row is read, encrypted through the object returned by `EncryptStudent`, and
            // updated by primary key. The same pattern repeats for the four tables below.
            foreach (var student in connection.Table<Student>())
            {
                var encrypted = EncryptStudent(encryptionState, student, true);
                connection.Update(encrypted);
            }

            foreach (var attendance in connection.Table<Attendance>())
            {
                var encrypted = EncryptAttendance(encryptionState, attendance, true);
                connection.Update(encrypted);
            }

            foreach (var contact in connection.Table<Contact>())
            {
                var encrypted = EncryptContact(encryptionState, contact, true);
                connection.Update(encrypted);
            }

            foreach (var courseMembership in connection.Table<CourseMembership>())
            {
                var encrypted = EncryptCourseMembership(encryptionState, courseMembership, true);
                connection.Update(encrypted);
            }

            foreach (var gradingRecord in connection.Table<GradingRecord>())
            {
                var encrypted = EncryptGradingRecord(encryptionState, gradingRecord, true);
                connection.Update(encrypted);
            }

            // Written in the same transaction as the row updates, so the stored flag and the
            // stored data change together or not at all.
            SetIsEncrypted(connection, isEncrypted: true);
        });

        // Runs `InvalidateAll` in its own transaction, only after the rewrite has committed.
        await _asyncConnection.RunInTransactionAsync(connection =>
        {
            InvalidateAll(connection);
        });
    }

    public async Task DecryptDatabase()
    {
        // The flag and key are read from the cached metadata before the transaction starts. The
        // key check happens inside the transaction, so a missing key rolls everything back.
        EncryptionState encryptionState = GetEncryptionState();
        if (!encryptionState.IsEncrypted)
        {
            return;
        }


        await _asyncConnection!.RunInTransactionAsync(connection =>
        {
            if (string.IsNullOrEmpty(encryptionState.Key))
            {
                throw new NotSupportedException("No Decryption Key found");
            }

            // Decrypt helpers change each row object in place. That same object is then written
            // back with `Update`.
            foreach (var student in connection.Table<Student>())
            {
                DecryptStudent(encryptionState, student, true);
                connection.Update(student);
            }

            foreach (var attendance in connection.Table<Attendance>())
            {
                DecryptAttendance(encryptionState, attendance, true);
                connection.Update(attendance);
            }

            foreach (var contact in connection.Table<Contact>())
            {
                DecryptContact(encryptionState, contact, true);
                connection.Update(contact);
            }

            foreach (var courseMmebership in connection.Table<CourseMembership>())
            {
                DecryptCourseMembership(encryptionState, courseMmebership, true);
                connection.Update(courseMmebership);
            }

            foreach (var gradingRecord in connection.Table<GradingRecord>())
            {
                DecryptGradingRecord(encryptionState, gradingRecord, true);
                connection.Update(gradingRecord);
            }

            encryptionState.Key = string.Empty;
            // The flag is cleared in the same transaction as the decrypted rows.
            SetIsEncrypted(connection, isEncrypted: false);
        });

        await _asyncConnection.RunInTransactionAsync(connection =>
        {
            InvalidateAll(connection);
        });
    }

    private Contact EncryptContact(EncryptionState encryptionState, Contact contact, bool force)
    {
        // The non-short-circuit `|` on two bools gives the same result as `||`. With force false
        // and the state not encrypted, the input object is returned untouched.
        if (encryptionState.IsEncrypted | force)
        {
            Contact encryptedContact = contact.Clone();
            if (!string.IsNullOrEmpty(contact.contactName))
            {
                // Null or empty fields are skipped, so they stay empty and decrypting never sees
                // them. `Key!` relies on the caller having a key, which `EncryptDatabase` checks.
                encryptedContact.contactName = _encryptionService.Encrypt(encryptionState.Key!, contact.contactName);
            }
            if (!string.IsNullOrEmpty(contact.contactContent))
            {
                encryptedContact.contactContent = _encryptionService.Encrypt(encryptionState.Key!, contact.contactContent!);
            }
            return encryptedContact;
        }
        return contact;
    }

    /// <summary>
    /// Mutates the given contact and returns nothing, unlike `EncryptContact`, which works on the
    /// result of `Clone`.
    /// </summary>
    private void DecryptContact(EncryptionState encryptionState, Contact contact, bool force = false)
    {
        if (encryptionState.IsEncrypted | force)
        {
            if (!string.IsNullOrEmpty(contact.contactName))
            {
                contact.contactName = _encryptionService.Decrypt(encryptionState.Key!, contact.contactName);
            }
            if (!string.IsNullOrEmpty(contact.contactContent))
            {
                contact.contactContent = _encryptionService.Decrypt(encryptionState.Key!, contact.contactContent);
            }
        }
    }

    /// <summary>
    /// Encrypts only the remark, on the result of `Clone`. The input is returned as is when neither
    /// the state nor force calls for encryption.
    /// </summary>
    private Attendance EncryptAttendance(EncryptionState encryptionState, Attendance attendance, bool force)
    {
        if (encryptionState.IsEncrypted | force)
        {
            Attendance encryptedAttendance = attendance.Clone();
            if (!string.IsNullOrEmpty(attendance.remark))
            {
                encryptedAttendance.remark = _encryptionService.Encrypt(encryptionState.Key!, attendance.remark!);
            }
            return encryptedAttendance;
        }
        return attendance;
    }

    private void DecryptAttendance(EncryptionState encryptionState, Attendance attendance, bool force = false)
    {
        // Both the encryption condition and a non-empty remark are required. An empty remark is
        // left as it was stored.
        if ((encryptionState.IsEncrypted | force) && !string.IsNullOrEmpty(attendance.remark))
        {
            attendance.remark = _encryptionService.Decrypt(encryptionState.Key!, attendance.remark);
        }
    }

    /// <summary>
    /// Same shape as `EncryptAttendance`: only the remark on the `Clone` result is encrypted.
    /// </summary>
    private GradingRecord EncryptGradingRecord(EncryptionState encryptionState, GradingRecord gradingRecord, bool force)
    {
        if (encryptionState.IsEncrypted | force)
        {
            GradingRecord encryptedGrading = gradingRecord.Clone();
            if (!string.IsNullOrEmpty(gradingRecord.remark))
            {
                encryptedGrading.remark = _encryptionService.Encrypt(encryptionState.Key!, gradingRecord.remark!);
            }
            return encryptedGrading;
        }
        return gradingRecord;
    }

    private void DecryptGradingRecord(EncryptionState encryptionState, GradingRecord gradingRecord, bool force)
    {
        // Only a non-empty remark is decrypted. Force has no default here, unlike the other
        // `Decrypt*` helpers.
        if ((encryptionState.IsEncrypted | force) && !string.IsNullOrEmpty(gradingRecord.remark))
        {
            gradingRecord.remark = _encryptionService.Decrypt(encryptionState.Key!, gradingRecord.remark);
        }
    }

    /// <summary>
    /// Same shape as the attendance and grading versions, encrypting only the remark.
    /// </summary>
    private CourseMembership EncryptCourseMembership(EncryptionState encryptionState, CourseMembership courseMembership, bool force)
    {
        if (encryptionState.IsEncrypted | force)
        {
            CourseMembership encryptedCourseMembership = courseMembership.Clone();
            if (!string.IsNullOrEmpty(courseMembership.remark))
            {
                encryptedCourseMembership.remark = _encryptionService.Encrypt(encryptionState.Key!, courseMembership.remark!);
            }
            return encryptedCourseMembership;
        }
        return courseMembership;
    }

    private void DecryptCourseMembership(EncryptionState encryptionState, CourseMembership courseMembership, bool force = false)
    {
        // Decrypts the remark in place when the condition holds and the remark is non-empty.
        if ((encryptionState.IsEncrypted | force) && !string.IsNullOrEmpty(courseMembership.remark))
        {
            courseMembership.remark = _encryptionService.Decrypt(encryptionState.Key!, courseMembership.remark);
        }
    }

    /// <summary>
    /// Encrypts seven text fields on the `Clone` result: first and last name, studentId, address,
    /// remark, picture and birthday. Each field is encrypted independently and only when non-empty.
    /// </summary>
    private Student EncryptStudent(EncryptionState encryptionState, Student student, bool force)
    {
        if (encryptionState.IsEncrypted | force)
        {
            Student encryptedStudent = student.Clone();
            if (!string.IsNullOrEmpty(student.firstName))
            {
                encryptedStudent.firstName = _encryptionService.Encrypt(encryptionState.Key!, student.firstName);
            }
            if (!string.IsNullOrEmpty(student.lastName))
            {
                encryptedStudent.lastName = _encryptionService.Encrypt(encryptionState.Key!, student.lastName);
            }
            if (!string.IsNullOrEmpty(student.studentId))
            {
                encryptedStudent.studentId = _encryptionService.Encrypt(encryptionState.Key!, student.studentId!);
            }
            if (!string.IsNullOrEmpty(student.address))
            {
                encryptedStudent.address = _encryptionService.Encrypt(encryptionState.Key!, student.address!);
            }
            if (!string.IsNullOrEmpty(student.remark))
            {
                encryptedStudent.remark = _encryptionService.Encrypt(encryptionState.Key!, student.remark!);
            }
            if (!string.IsNullOrEmpty(student.picture))
            {
                encryptedStudent.picture = _encryptionService.Encrypt(encryptionState.Key!, student.picture);
            }
            if (!string.IsNullOrEmpty(student.birthday))
            {
                encryptedStudent.birthday = _encryptionService.Encrypt(encryptionState.Key!, student.birthday);
            }
            return encryptedStudent;
        }
        return student;
    }

    /// <summary>
    /// Decrypts the same seven fields that `EncryptStudent` encrypts. Any field added to one method
    /// must be added to the other, or a round trip leaves that field in the wrong form.
    /// </summary>
    private void DecryptStudent(EncryptionState encryptionState, Student student, bool force = false)
    {
        if (encryptionState.IsEncrypted | force)
        {
            if (!string.IsNullOrEmpty(student.firstName))
            {
                student.firstName = _encryptionService.Decrypt(encryptionState.Key!, student.firstName);
            }
            if (!string.IsNullOrEmpty(student.lastName))
            {
                student.lastName = _encryptionService.Decrypt(encryptionState.Key!, student.lastName);
            }
            if (!string.IsNullOrEmpty(student.studentId))
            {
                student.studentId = _encryptionService.Decrypt(encryptionState.Key!, student.studentId);
            }
            if (!string.IsNullOrEmpty(student.address))
            {
                student.address = _encryptionService.Decrypt(encryptionState.Key!, student.address);
            }
            if (!string.IsNullOrEmpty(student.remark))
            {
                student.remark = _encryptionService.Decrypt(encryptionState.Key!, student.remark);
            }
            if (!string.IsNullOrEmpty(student.picture))
            {
                student.picture = _encryptionService.Decrypt(encryptionState.Key!, student.picture);
            }
            if (!string.IsNullOrEmpty(student.birthday))
            {
                student.birthday = _encryptionService.Decrypt(encryptionState.Key!, student.birthday);
            }
        }
    }

    /// <summary>
    /// Wraps one operation in a list and passes it to the list overload of `Invalidate`.
    /// </summary>
    private void Invalidate(DataOperation dataChange)
    {
        Invalidate(new List<DataOperation> { dataChange });
    }
}

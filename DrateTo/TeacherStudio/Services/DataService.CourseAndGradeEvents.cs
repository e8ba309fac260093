/*
 * Creates, edits and deletes courses, students, contacts, appointments and grading data through
 * the SQLite connection in `_connection` and the `InsertObject`/`UpdateObject`/`DeleteObject`
 * helpers. Grading is a per-course tree of `GradingCriteria` nodes. A grade is a leaf node under a
 * category, plus one `GradingRecord` per student that points at the student's course membership
 * and, when an appointment is involved, at an attendance row. Several methods read an id from an
 * object right after inserting it, so each insert has to come before any use of the new id. Loaded
 * students, contacts and grading records are decrypted in memory before they are edited or
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Models.Factories;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using SQLite;

namespace DrateTo.TeacherStudio.Services
{
    public partial class DataService : IDataService
    {
        /// <summary>
        /// Removes every contact of the given student one at a time through `DeleteObject`; the
        /// student row itself is left in place.
        /// </summary>
        private void DeleteContacts(int studentId)
        {
            Student student = _connection.Get<Student>(studentId);
            foreach (Contact contact in GetContacts(student))
            {
                DeleteObject(contact);
            }
        }

        private void DeleteContact(int contactId)
        {
            Contact contact = _connection.Get<Contact>(contactId);
            DeleteObject(contact);
        }

        /// <summary>
        /// Replaces the appointment's whole preparations text with the value passed in, with no
        /// merging or checks.
        /// </summary>
        private void UpdateLessonPreparations(int appointmentId, string preparations)
        {
            Appointment appointment = _connection.Get<Appointment>(appointmentId);
            appointment.preparations = preparations;
            UpdateObject(appointment);
        }

        /// <summary>
        /// Overwrites all three fields: the topic goes to `descriptionShort` and the description to
        /// `descriptionLong`. A caller that changes only one of them must pass the current values
        /// of the others.
        /// </summary>
        private void ChangeLessonPlan(int appointmentId, string topic, string description, string oneNotePage)
        {
            Appointment appointment = _connection.Get<Appointment>(appointmentId);
            appointment.descriptionShort = topic;
            appointment.descriptionLong = description;
            appointment.oneNotePage = oneNotePage;
            UpdateObject(appointment);
        }

        /// <summary>
        /// Builds one `PrepareBatchGradeStudent` per requested student. Each bundles the student,
        /// their attendance and appointment for this criteria, the criteria itself, a grading
        /// record and the course membership. Ids with no matching student yield no entry, and the
        /// list follows the query's order rather than the order of `studentIds`.
        /// </summary>
        private List<PrepareBatchGradeStudent> PrepareBatchGrading(int courseId, int gradingCriteriaId,
            List<int> studentIds)
        {
            List<PrepareBatchGradeStudent> loadedStudents = new List<PrepareBatchGradeStudent>();
            Course course = _connection.Get<Course>(courseId);
            GradingCriteria gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);
            List<Student> students = _connection.Table<Student>().Where(s => studentIds.Contains(s.id)).ToList();
            foreach (Student student in students)
            {
                // The student is decrypted in memory before it is handed to the view-model
                // wrapper.
                DecryptStudent(GetEncryptionState(), student, false);
                // This is still null when it is passed to `CreateGradingRecordOnDemand`, so the
                // helper alone decides whether a record is found or built.
                GradingRecord gradingRecord = null;
                Appointment appointment = GetAppointment(course, student, gradingCriteria);
                Attendance attendance = null;
                // An attendance is looked up or created only when an appointment exists for this
                // student and criteria. Otherwise it stays null and is passed on as null.
                if (appointment != null)
                    attendance = GetAttendance(course, student, appointment, true);

                CourseMembership membership = GetCourseMembership(course, student);
                (gradingRecord, bool isNew) =
                    CreateGradingRecordOnDemand(gradingCriteria, gradingRecord, membership, attendance, appointment);
                // Only records reported as new are imported; a record that already exists is
                // returned unchanged.
                if (isNew)
                    Import(gradingRecord);

                CourseMembership courseMembershipStudent = GetCourseMembership(course, student);
                loadedStudents.Add(
                    new PrepareBatchGradeStudent(student, attendance, appointment, gradingCriteria, gradingRecord,
                        courseMembershipStudent));
            }

            return loadedStudents;
        }

        /// <summary>
        /// Three cases. With no `importCourseId`, the course gets the default grading tree. With an
        /// id and `importGradingTree`, the source's tree and grading keys are copied. With an id
        /// but no `importGradingTree`, the default tree is built. Students are copied only when an
        /// id is given and `importStudents` is true. Example: id 7, `importStudents` true,
        /// `importGradingTree` false enrolls course 7's students and builds the default tree.
        /// </summary>
        private Course AddCourse(string title, string color, int? importCourseId,
            GradingSystemEnum gradingSystemEnum, bool importStudents, bool importGradingTree)
        {
            Course course = new Course() { title = title, courseColor = color };
            // Inserted first so that `course.id` is set before students are enrolled or grading
            // nodes are attached to it.
            InsertObject(course);
            if (!importCourseId.HasValue)
                CreateDefaultGradingTree(course, gradingSystemEnum);
            else
            {
                if (importStudents)
                {
                    foreach (Student student in GetStudents(importCourseId.Value))
                        AddStudentToCourse(course.id, student.id);
                }

                if (importGradingTree)
                {
                    Course importCourse = GetCourse(importCourseId.Value);
                    CopyGradingTree(importCourse, course);
                    CopyGradingKeys(importCourse, course);
                }
                else
                    CreateDefaultGradingTree(course, gradingSystemEnum);
            }

            return course;
        }

        /// <summary>
        /// Builds a fixed tree of category nodes, each with weight 1 and a localized title. Final
        /// score is the root, with two children: participation and written exams. Participation in
        /// turn holds tests, homework, oral participation and presentations. Each parent is
        /// inserted before its children because a child is created with the parent's id.
        /// </summary>
        private void CreateDefaultGradingTree(Course course, GradingSystemEnum gradingSystemEnum)
        {
            string gradingSystemDBId = gradingSystemEnum.GetDBId();
            GradingCriteria gradeRoot =
                _modelFactory.CreateRootGradingCriteria(course.id, gradingSystemDBId, 1);
            gradeRoot.title = Resources.FinalScore;
            InsertObject(gradeRoot);
            GradingCriteria participation =
                _modelFactory.CreateChildGradingCriteria(gradingSystemDBId, gradeRoot.id, true, 1);
            participation.title = Resources.Participation;
            InsertObject(participation);
            GradingCriteria tests =
                _modelFactory.CreateChildGradingCriteria(gradingSystemDBId, participation.id, true, 1);
            tests.title = Resources.Tests;
            InsertObject(tests);
            GradingCriteria homework =
                _modelFactory.CreateChildGradingCriteria(gradingSystemDBId, participation.id, true, 1);
            homework.title = Resources.Homework;
            InsertObject(homework);
            GradingCriteria oralParticipation =
                _modelFactory.CreateChildGradingCriteria(gradingSystemDBId, participation.id, true, 1);
            oralParticipation.title = Resources.OralParticipation;
            InsertObject(oralParticipation);
            GradingCriteria presentations =
                _modelFactory.CreateChildGradingCriteria(gradingSystemDBId, participation.id, true, 1);
            presentations.title = Resources.Presentations;
            InsertObject(presentations);
            GradingCriteria writtenExams =
                _modelFactory.CreateChildGradingCriteria(gradingSystemDBId, gradeRoot.id, true, 1);
            writtenExams.title = Resources.WrittenExams;
            InsertObject(writtenExams);
        }

        /// <summary>
        /// Gender is stored as the enum's integer value. The student is inserted before enrollment
        /// so that its new id can be used.
        /// </summary>
        private Student AddNewStudentToCourse(string firstName, string lastName, int courseId, Gender gender)
        {
            Student student = new Student() { firstName = firstName, lastName = lastName, gender = (int)gender };
            InsertObject(student);
            AddStudentToCourse(courseId, student.id);
            return student;
        }

        /// <summary>
        /// Empty or null content means "remove". An existing contact is deleted and the loaded
        /// object is still returned; a new one is not written at all. Otherwise every field is
        /// overwritten, and the contact is inserted when `isNew` is true or updated when it is
        /// false.
        /// </summary>
        private Contact UpdateContact(int contactId, string content, bool isNew, string name, string type,
            int studentId)
        {
            Contact contact = _connection.Get<Contact>(contactId);
            // Decrypted in memory before its fields are changed and written back.
            DecryptContact(GetEncryptionState(), contact, false);
            if (string.IsNullOrEmpty(content))
            {
                if (!isNew)
                    DeleteObject(contact);

                return contact;
            }

            contact.contactName = name;
            contact.contactContent = content;
            contact.contactType = type;
            contact.studentFK = studentId;
            if (isNew)
                InsertObject(contact);
            else
                UpdateObject(contact);

            return contact;
        }

        /// <summary>
        /// `Single` throws unless exactly one course has this id. Title and color are pushed down
        /// to every term of the course. `courseId` is set only on the course itself.
        /// </summary>
        private Course EditCourse(int courseId, string title, string id, string color)
        {
            Course course = _connection.Table<Course>().Where(c => c.id == courseId).Single();
            course.title = title;
            course.courseId = id;
            course.courseColor = color;
            foreach (Course term in GetTerms(course))
            {
                if (term.courseColor != color)
                    term.courseColor = color;
                if (term.title != title)
                    term.title = title;
                // Runs for every term, even when neither field changed.
                UpdateObject(term);
            }

            UpdateObject(course);
            return course;
        }

        /// <summary>
        /// Adds a leaf grade (not a category, passed as false) with the caller's weight under the
        /// given category. The grading system comes from the enum argument, not from the parent.
        /// </summary>
        private GradingCriteria AddGrade(GradingSystemEnum gradingSystem, int gradingCategoryId, string title,
            string description, int weight)
        {
            GradingCriteria parentCategory = _connection.Get<GradingCriteria>(gradingCategoryId);
            GradingCriteria newGrading = _modelFactory.CreateChildGradingCriteria(gradingSystem.GetDBId(), parentCategory.id, false, weight);
            newGrading.title = title;
            newGrading.description = description;
            InsertObject(newGrading);
            return newGrading;
        }

        /// <summary>
        /// Builds the category directly instead of through the factory. It inherits its grading
        /// system from the parent and is tied to the given course.
        /// </summary>
        private GradingCriteria AddChildGradingCategory(string title, int weight, string description,
            int parentGradingCriteriaId, int courseId)
        {
            Course course = _connection.Get<Course>(courseId);
            GradingCriteria gradingCriteria = _connection.Get<GradingCriteria>(parentGradingCriteriaId);
            GradingCriteria gradingCategory = new GradingCriteria();
            gradingCategory.title = title;
            gradingCategory.weight = weight;
            gradingCategory.isCategory = true;
            gradingCategory.description = description;
            gradingCategory.gradingcriteriaFK = gradingCriteria.id;
            gradingCategory.gradingsystemFK = gradingCriteria.gradingsystemFK;
            gradingCategory.courseFK = course.id;
            InsertObject(gradingCategory);
            return gradingCategory;
        }

        /// <summary>
        /// Maps a gender code case-insensitively. "m" gives Male, and "w" or "f" gives Female.
        /// Null, empty or any other text, including "male", gives Undefined. Example: "F" is
        /// lowered to "f" and becomes Female.
        /// </summary>
        private Gender ToGender(string gender)
        {
            if (gender == null)
                return Gender.Undefined;

            gender = gender.ToLowerInvariant();
            if (!string.IsNullOrEmpty(gender))
            {
                if (gender == "m")
                    return Gender.Male;

                if (gender == "w" || gender == "f")
                    return Gender.Female;
            }

            return Gender.Undefined;
        }

        /// <summary>
        /// Inserts the student first so that its id can be used as the foreign key on the contacts
        /// and the course membership. Birthday, address and student id are stored as the raw
        /// strings given.
        /// </summary>
        private Student ImportStudentFromCsv(int courseId, string firstName, string lastName, string studentId,
            string birthday, string address, string phone, string email, string gender)
        {
            Course course = _connection.Get<Course>(courseId);
            Student student = new Student()
            {
                firstName = firstName,
                lastName = lastName,
                studentId = studentId,
                birthday = birthday,
                address = address,
                gender = (int)ToGender(gender),
            };
            InsertObject(student);
            // A phone contact with type "phone" is created only for a non-empty value; the email
            // below works the same way with type "mail".
            if (!string.IsNullOrEmpty(phone))
            {
                Contact newContact = new Contact()
                {
                    studentFK = student.id,
                    contactName = Resources.ContactPresetStudent,
                    contactType = "phone",
                    contactContent = phone
                };
                InsertObject(newContact);
            }

            if (!string.IsNullOrEmpty(email))
            {
                Contact newContact = new Contact()
                {
                    studentFK = student.id,
                    contactName = Resources.ContactPresetStudent,
                    contactType = "mail",
                    contactContent = email
                };
                InsertObject(newContact);
            }

            // Enrollment happens only when a course object was loaded.
            if (course != null)
                AddStudentToCourse(course.id, student.id);

            return student;
        }

        /// <summary>
        /// Adds grading records to an existing grade instead of creating a new one. Returns true
        /// only if at least one record was inserted.
        /// </summary>
        private bool ContinueGrade(int continueGradingCriteriaId, int appointmentId, IList<int> studentIds,
            int courseId, bool gradeMissingStudents)
        {
            GradingCriteria gradingCriteria = _connection.Get<GradingCriteria>(continueGradingCriteriaId);
            Course course = _connection.Get<Course>(courseId);
            List<Student> students = _connection.Table<Student>().Where(s => studentIds.Contains(s.id)).ToList();
            Appointment appointment = _connection.Get<Appointment>(appointmentId);
            return AddGrade(gradingCriteria, appointment, students, course, gradeMissingStudents);
        }

        /// <summary>
        /// Creates a new leaf grade under the parent category and then grading records for the
        /// chosen students, or for the whole course when the list is empty. Passing -1 for
        /// `gradingKeyId` means no grading key.
        /// </summary>
        public AddNewGradeResult AddNewGrade(int parentGradingCategoryId, string title, int appointmentId,
            IList<int> studentIds, int courseId, bool gradeMissingStudents, int gradingKeyId = -1, int maxPoints = -1, int weight = 1)
        {
            GradingCriteria parentGradingCategory = _connection.Get<GradingCriteria>(parentGradingCategoryId);
            Course course = _connection.Get<Course>(courseId);
            Appointment appointment = _connection.Get<Appointment>(appointmentId);
            GradingKey gradingKey = gradingKeyId != -1 ? _connection.Get<GradingKey>(gradingKeyId) : null;

            List<Student> students = _connection.Table<Student>().Where(s => studentIds.Contains(s.id)).ToList();

            GradingCriteria newGradingCategory = _modelFactory.CreateChildGradingCriteria(parentGradingCategory.gradingsystemFK, parentGradingCategory.id, false, 1);
            
            // An empty title falls back to the localized pattern filled with the parent's title.
            newGradingCategory.title = string.IsNullOrEmpty(title)
                ? string.Format(Resources.NewGradeName, parentGradingCategory.title)
                : title;
            // Replaces the weight of 1 that was passed to the factory.
            newGradingCategory.weight = weight;
            if (gradingKey != null)
            {
                newGradingCategory.gradingKeyFk = gradingKey.id;
                // A max-points override is stored only when it is given (above -1) and differs
                // from the key's own maximum, with a null key maximum counted as 0. Example: key
                // max 50 gives no override for 50 and an override for 40. Key max null gives no
                // override for 0.
                if (maxPoints > -1 && maxPoints != (gradingKey.maxPoints ?? 0))
                    newGradingCategory.gradingKeyMaxPoints = maxPoints;
            }

            InsertObject(newGradingCategory);

            // The new criteria stays inserted even when no records were added; the result carries
            // both the criteria and that flag.
            return new AddNewGradeResult(newGradingCategory,
                AddGrade(newGradingCategory, appointment, students, course, gradeMissingStudents));
        }

        /// <summary>
        /// An empty `students` list means every student of the course. Each record is dated to the
        /// appointment's first day with the time part dropped. When a student has no attendance for
        /// the appointment yet, one is fetched or created, and inserted if new, so its id can be
        /// linked.
        /// </summary>
        private bool AddGrade(GradingCriteria gradingCriteria, Appointment appointment,
            IList<Student> students, Course course, bool gradeMissingStudents)
        {
            IList<Attendance> attendances = GetAttendances(appointment);
            IList<Student> gradeForStudents = students.Count > 0 ? students : GetStudents(course);
            bool hasNewGradingRecords = false;
            foreach (Student student in gradeForStudents)
            {
                CourseMembership courseMembership = GetCourseMembership(course, student);
                GradingRecord gradingRecord =
                    _modelFactory.CreateGradingRecord(gradingCriteria.id, courseMembership.id,
                        courseMembership.studentFK);
                gradingRecord.date = appointment.firstDay.Date;
                Attendance currentAttendance = attendances.Where(attendance_ =>
                        attendance_.coursemembershipFK == courseMembership.id)
                    .FirstOrDefault();
                
                if (currentAttendance == null)
                {
                    currentAttendance = GetAttendance(courseMembership, appointment, true);
                    if (currentAttendance.IsNew)
                        InsertObject(currentAttendance);
                }
                else if (!gradeMissingStudents)
                {
                    if (currentAttendance.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Missing ||
                        currentAttendance.attendancestatusFK.GetAttendanceStatus() == AttendanceStatusEnum.Missing)
                        continue;
                }
                // Set only once a record is really about to be inserted, so the method returns
                // false when every student was skipped or there were none.
                hasNewGradingRecords = true;
                gradingRecord.attendanceFK = currentAttendance.id;
                InsertObject(gradingRecord);
            }

            return hasNewGradingRecords;
        }

        /// <summary>
        /// Gives every student of the course a record dated with the full `date` value. The records
        /// have no attendance link.
        /// </summary>
        private void AddGradeAtDate(GradingCriteria gradingCriteria, Course course, DateTime date)
        {
            foreach (Student student in GetStudents(course))
            {
                CourseMembership courseMembership = GetCourseMembership(course, student);
                GradingRecord gradingRecord =
                    _modelFactory.CreateGradingRecord(gradingCriteria.id, courseMembership.id,
                        courseMembership.studentFK);
                gradingRecord.date = date;
                InsertObject(gradingRecord);
            }
        }

        /// <summary>
        /// Works like `AddNewGrade` but has no appointment or attendance. The same title, weight
        /// and grading-key rules apply, and all course students are graded at the given date.
        /// </summary>
        private GradingCriteria AddNewGradeAtDate(int parentGradingCategoryId, string title, int courseId,
            DateTime date, int gradingKeyId = -1, int maxPoints = -1, int weight = 1)
        {
            GradingCriteria parentGradingCategory = _connection.Get<GradingCriteria>(parentGradingCategoryId);
            Course course = _connection.Get<Course>(courseId);
            GradingKey gradingKey = gradingKeyId != -1 ? _connection.Get<GradingKey>(gradingKeyId) : null;

            GradingCriteria newGradingCategory = _modelFactory.CreateChildGradingCriteria(parentGradingCategory.gradingsystemFK, parentGradingCategory.id, false, 1);

            newGradingCategory.title = string.IsNullOrEmpty(title)
                ? string.Format(Resources.NewGradeName, parentGradingCategory.title)
                : title;
            newGradingCategory.weight = weight;
            if (gradingKey != null)
            {
                newGradingCategory.gradingKeyFk = gradingKey.id;
                if (maxPoints > -1 && maxPoints != (gradingKey.maxPoints ?? 0))
                    newGradingCategory.gradingKeyMaxPoints = maxPoints;
            }

            InsertObject(newGradingCategory);
            AddGradeAtDate(newGradingCategory, course, date);
            return newGradingCategory;
        }

        /// <summary>
        /// Gives a record only to students not yet examined on this criteria; students who already
        /// have one are left untouched.
        /// </summary>
        public void GradeAdditionalStudents(List<int> studentIds, List<int> attendanceIds,
            int courseId, int gradingCriteriaId, int appointmentId, double? preallocatedGrade)
        {
            List<Student> students = _connection.Table<Student>().Where(s => studentIds.Contains(s.id)).ToList();
            Appointment appointment = _connection.Get<Appointment>(appointmentId);
            Course course = _connection.Get<Course>(courseId);
            GradingCriteria gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);
            for (int i = 0; i < students.Count; i++)
            {
                Student student = students[i];
                Attendance attendance = GetAttendance(course, student, appointment, true);
                CourseMembership membership = GetCourseMembership(course, student);
                if (!HasBeenExamined(gradingCriteria, membership))
                {
                    GradingRecord gradingRecord =
                        _modelFactory.CreateGradingRecord(gradingCriteria.id, membership.id, student.id);
                    // An attendance is inserted only when it is new and a record is actually
                    // created for that student.
                    if (attendance.IsNew)
                        InsertObject(attendance);
                    gradingRecord.attendanceFK = attendance.id;
                    gradingRecord.date = appointment.firstDay.Date;
                    if (preallocatedGrade.HasValue)
                        gradingRecord.grade = Convert.ToInt32(preallocatedGrade.Value);
                    InsertObject(gradingRecord);
                }
            }
        }

        /// <summary>
        /// A `gradingRecordId` of -1 means no record id is known. The record is then looked up by
        /// criteria and membership, and created and inserted if missing, before the remark is set
        /// and saved. A record loaded by id is decrypted first and then updated in place.
        /// </summary>
        private GradingRecord UpdateGradeRemark(int gradingCriteriaId, int courseMembershipId, int gradingRecordId,
            string remark)
        {
            GradingRecord gradingRecord = gradingRecordId != -1 ? _connection.Get<GradingRecord>(gradingRecordId) : null;
            if (gradingRecord != null)
            {
                DecryptGradingRecord(GetEncryptionState(), gradingRecord, false);
                gradingRecord.remark = remark;
                UpdateObject(gradingRecord);
                return gradingRecord;
            }

            GradingCriteria gradingCriteria = _connection.Get<GradingCriteria>(gradingCriteriaId);

            CourseMembership courseMembership = _connection.Get<CourseMembership>(courseMembershipId);

            gradingRecord = GetGradingRecord(gradingCriteria, courseMembership);
            if (gradingRecord == null)
            {
                gradingRecord = _modelFactory.CreateGradingRecord(gradingCriteria.id, courseMembership.id,
                    courseMembership.studentFK);
                InsertObject(gradingRecord);
            }

            gradingRecord.remark = remark;
            UpdateObject(gradingRecord);
            return gradingRecord;
        }
    }
}

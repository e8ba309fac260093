/*
 * ApplyEvents drains the queued events held in _events into the local SQLite database through
 * _connection. Each queued command event becomes a call on a DataService handler defined elsewhere
 * in this partial class. Entries are first filtered through _eventCreatorService.IsEvent and then
 * dispatched by runtime type in one large switch. Each case unpacks the event's fields into the
 * handler's positional arguments. All handlers share one open transaction, which is committed only
 * after the last event; then the queue is cleared and _syncState.LocalDataChanged is called. Any
 * exception rolls the transaction back, leaves the queue as it was and reaches the caller as
 * thrown.
 */
using System;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces.V1;
using DrateTo.TeacherStudio.ViewModels;
using SQLite;

namespace DrateTo.TeacherStudio.Services;

public partial class DataService : IDataService
{
    /// <summary>
    /// Replays every queued event against the local database inside one transaction, so the batch
    /// is committed as a whole or not at all. The return value is the result of the last handler
    /// that assigns one. Events whose handler returns nothing leave it unchanged, so a trailing
    /// delete returns the value set by an earlier event in the same batch. It stays null only when
    /// no handler in the batch assigns it.
    /// </summary>
    public async Task<object> ApplyEvents()
    {
        // Declared as object so that handlers with different return types can share one slot. A
        // value returned by a handler with a value type is boxed on assignment. It is read only at
        // the very end, after the commit.
        object result = null;

        // The transaction is opened before the loop so that a throw from any event, including the
        // last one, undoes the writes of all earlier events in the batch. Every handler below
        // writes through this same connection, so its changes only become visible once Commit
        // runs.
        _connection.BeginTransaction();

        // The try spans the loop, the commit, the queue clear and the sync notification, so an
        // exception from any of them reaches the single catch below.
        try
        {
            // Events are applied strictly in list order. A later event can refer to rows created
            // or changed by an earlier one in the same batch, so the queue must not be reordered
            // or deduplicated before this point.
            foreach (Event sync in _events)
            {
                var incSnapshot = false;
                
                // Entries that are not command events are passed over without error and do not
                // stop the batch. Only command events reach the switch.
                if (_eventCreatorService.IsEvent(sync, out CommandEvent commandEvent))
                {
                    incSnapshot = true; 

                    // Cases are matched against the runtime type of commandEvent from top to
                    // bottom, and the first match wins. The compiler rejects a case that an
                    // earlier case already covers, so a base event type cannot sit above one of
                    // its derived types. A type pattern never matches null, so a null commandEvent
                    // falls through to default.
                    switch (commandEvent)
                    {
                        // The event's GradingSystem is cast to GradingSystemEnum with no range
                        // check. An explicit enum cast accepts any underlying value, including one
                        // that names no member.
                        case CourseAdded courseAdded:
                            // A freshly added course passes no import source and false for both
                            // import flags, so no students or grading tree are copied from another
                            // course.
                            result = AddCourse(courseAdded.Title, courseAdded.Color, null,
                                                    (GradingSystemEnum)courseAdded.GradingSystem, false, false);
                            break;
                        // Ends in the same AddCourse call as CourseAdded, with the same unchecked
                        // enum cast, so whatever AddCourse returns becomes the batch result in
                        // both cases.
                        case CourseImported courseImported:
                            // Unlike CourseAdded, the import flags decide whether students and the
                            // grading tree are taken over from the course given by ImportCourseId.
                            result = AddCourse(courseImported.Title, courseImported.Color,
                                                    courseImported.ImportCourseId, (GradingSystemEnum)courseImported.GradingSystem, 
                                                    courseImported.ImportStudents, courseImported.ImportGradingTree);
                            break;
                        // The handler's return value, if any, is not kept. For a batch of
                        // NewStudentJoinedCourse followed by StudentJoinedCourse, the method
                        // therefore returns what AddNewStudentToCourse produced.
                        case StudentJoinedCourse studentJoinedCourse:
                            AddStudentToCourse(studentJoinedCourse.CourseId, studentJoinedCourse.StudentId);
                            break;
                        // Unlike StudentJoinedCourse, this event carries first name, last name and
                        // gender instead of a student id, and the handler's return value replaces
                        // result.
                        case NewStudentJoinedCourse newStudentJoinedCourse:
                            result = AddNewStudentToCourse(newStudentJoinedCourse.FirstName, newStudentJoinedCourse.LastName, 
                                                                newStudentJoinedCourse.CourseId, newStudentJoinedCourse.Gender);
                            break;
                        // No result is assigned, so a batch made only of deletions like this one
                        // returns null.
                        case CourseDeleted courseDeleted:
                            // DeleteStudents decides whether the course's students are removed
                            // along with the course or kept.
                            DeleteCourse(courseDeleted.CourseId, courseDeleted.DeleteStudents);
                            break;
                        // All four arguments are positional. If EditCourse's parameters are
                        // reordered among ones of the same type, the compiler will not flag the
                        // mismatch here, so this call must be kept in step with the signature.
                        case CourseEdited courseEdited:
                            result = EditCourse(courseEdited.CourseId, courseEdited.Title, courseEdited.Id, courseEdited.Color);
                            break;
                        // HideCourse and ShowCourse below take only the course id, and each
                        // replaces result. A batch that hides and then shows the same course
                        // returns the ShowCourse value.
                        case CourseHidden courseHidden:
                            result = HideCourse(courseHidden.CourseId);
                            break;
                        case CourseShown courseShown:
                            result = ShowCourse(courseShown.CourseId);
                            break;
                        // The event's Id is forwarded as the last argument, after the two name
                        // parts.
                        case StudentRenamed studentRenamed:
                            result = ChangeStudentName(studentRenamed.StudentId, studentRenamed.FirstName,
                                                        studentRenamed.LastName, studentRenamed.Id);
                            break;
                        // The argument order is course id, then student id, the same as in
                        // StudentJoinedCourse. RemoveStudentFromCourse's return value, if any, is
                        // discarded.
                        case StudentLeftCourse studentLeftCourse:
                            RemoveStudentFromCourse(studentLeftCourse.CourseId, studentLeftCourse.StudentId);
                            break;
                        case CourseContinued courseContinued:
                            result = ContinueCourse(courseContinued.CourseId);
                            break;
                        // TermDeleted carries only a course id, which is all DeleteTerm receives,
                        // and no result is assigned.
                        case TermDeleted termDeleted:
                            DeleteTerm(termDeleted.CourseId);
                            break;
                        // The student field setters from here through AddressChanged each take the
                        // student id first and replace result with the handler's value.
                        case GenderChanged genderChanged:
                            result = SetGender(genderChanged.StudentId, genderChanged.Gender);
                            break;
                        // Deleting a birthday needs only the student id, yet it still replaces
                        // result like the setters around it.
                        case BirthdayDeleted birthdayDeleted:
                            result = DeleteBirthday(birthdayDeleted.StudentId);
                            break;
                        case BirthdayChanged birthdayChanged:
                            result = ChangeBirthday(birthdayChanged.StudentId, birthdayChanged.Birthday);
                            break;
                        case AddressChanged addressChanged:
                            result = ChangeAddress(addressChanged.StudentId, addressChanged.Address);
                            break;
                        // Adding a phone or an email is keyed by student id, while changing one is
                        // keyed by the contact id of an existing entry. All four calls pass the
                        // name before the value.
                        case PhoneAdded phoneAdded:
                            result = AddPhone(phoneAdded.StudentId, phoneAdded.Name, phoneAdded.Phone);
                            break;
                        case EmailAdded emailAdded:
                            result = AddEmail(emailAdded.StudentId, emailAdded.Name, emailAdded.Email);
                            break;
                        case PhoneChanged phoneChanged:
                            result = ChangePhone(phoneChanged.ContactId, phoneChanged.Name, phoneChanged.Phone);
                            break;
                        case EmailChanged emailChanged:
                            result = ChangeEmail(emailChanged.ContactId, emailChanged.Name, emailChanged.Email);
                            break;
                        // ContactDeleted removes by contact id and ContactsDeleted below by
                        // student id. Neither assigns result.
                        case ContactDeleted contactDeleted:
                            DeleteContact(contactDeleted.ContactId);
                            break;
                        case ContactsDeleted contactsDeleted:
                            DeleteContacts(contactsDeleted.StudentId);
                            break;
                        // IsNew is forwarded so that UpdateContact receives the flag together with
                        // both ContactId and StudentId. This case does not branch on it itself.
                        case ContactChanged contactChanged:
                            result = UpdateContact(contactChanged.ContactId, contactChanged.Content, 
                                                        contactChanged.IsNew, contactChanged.Name, 
                                                        contactChanged.Type, contactChanged.StudentId);
                            break;
                        // Takes both a course id and a student id, with the remark text as the
                        // last argument.
                        case CourseRemarksChanged courseRemarksChanged:
                            result = ChangeCourseRemarks(courseRemarksChanged.CourseId, courseRemarksChanged.StudentId, courseRemarksChanged.Remarks);
                            break;
                        // Changing and deleting a picture both leave result untouched.
                        case StudentPictureChanged pictureChanged:
                            ChangePicture(pictureChanged.StudentId, pictureChanged.Picture);
                            break;
                        case StudentPictureDeleted pictureDeleted:
                            DeletePicture(pictureDeleted.StudentId);
                            break;
                        case StudentsDeleted studentsDeleted:
                            // Deletes several students in one event. Any failure inside it fails
                            // the batch as a whole.
                            DeleteStudents(studentsDeleted.StudentIds);
                            break;
                        case CoursesDeleted coursesDeleted:
                            // Deletes several courses in one event. Any failure inside it fails
                            // the batch as a whole.
                            DeleteCourses(coursesDeleted.CourseIds);
                            break;
                        case StudentsToCourseAdded studentsToCourseAdded:
                            // Adds several students in one event, and its result replaces any
                            // earlier result of the batch.
                            result = AddStudentsToCourse(studentsToCourseAdded.CourseId, studentsToCourseAdded.StudentIds);
                            break;
                        // HasBirthday travels next to Birthday, so the handler receives the flag
                        // alongside the date instead of this case deriving it. No result is
                        // assigned.
                        case StudentUpdated studentUpdated:
                            UpdateStudent(studentUpdated.StudentId, studentUpdated.FirstName, studentUpdated.LastName,
                                            studentUpdated.Id, studentUpdated.HasBirthday, studentUpdated.Birthday,
                                            studentUpdated.Address, studentUpdated.Picture, studentUpdated.Gender);
                            break;
                        // The single-student delete loads the row and hands it to DeleteObject,
                        // instead of going through DeleteStudents like the StudentsDeleted case.
                        case StudentDeleted studentDeleted:
                            // SQLite-net Get throws when no row has this key. An id that is
                            // already gone therefore fails the whole batch instead of being
                            // skipped.
                            var student = _connection.Get<Student>(studentDeleted.StudentId);
                            DeleteObject(student);
                            break;
                        // The event's course id property is named courseId and is passed first.
                        // InsertLessonRule is awaited, and its result replaces any earlier one.
                        case LessonsAdded lessonsAdded:
                            // The awaited handlers still run before Commit. Their database writes
                            // belong to this batch and are undone with it if a later event fails.
                            result = await InsertLessonRule(lessonsAdded.courseId, lessonsAdded.Location, lessonsAdded.FirstDay,
                                                                lessonsAdded.LastDay, lessonsAdded.StartTime, lessonsAdded.EndTime, 
                                                                lessonsAdded.Frequency, lessonsAdded.IsDouble);
                            break;
                        // AppointmentsAdded is handled synchronously, unlike LessonsAdded, and
                        // forwards CancelsLessons and IsAllDay as its last two arguments.
                        case AppointmentsAdded appointmentsAdded:
                            result = InsertAppointmentRule(appointmentsAdded.Title, appointmentsAdded.Description,
                                                            appointmentsAdded.Location, appointmentsAdded.FirstDay, appointmentsAdded.LastDay,
                                                            appointmentsAdded.StartTime, appointmentsAdded.EndTime, appointmentsAdded.Frequency,
                                                            appointmentsAdded.CancelsLessons, appointmentsAdded.IsAllDay);
                            break;
                        // Appointment deletes come in three scopes: one appointment by its id, the
                        // appointments of a rule from FirstDay on, and the rule itself by rule id.
                        // None of them sets result.
                        case AppointmentDeleted appointmentDeleted:
                            DeleteAppointment(appointmentDeleted.AppointmentId);
                            break;
                        case AppointmentsDeleted appointmentSeriesDeleted:
                            DeleteAppointments(appointmentSeriesDeleted.AppointmentRuleId, 
                                                appointmentSeriesDeleted.FirstDay);
                            break;
                        case AppointmentRuleDeleted appointmentRuleDeleted:
                            DeleteAppointmentRule(appointmentRuleDeleted.AppointmentRuleId);
                            break;
                        // Day, location, time and title/description changes each follow the same
                        // triple. The first case targets one appointment by id, the second targets
                        // the rule, and the third targets the rule's appointments with an extra
                        // FirstDay argument. None of these twelve cases assigns result.
                        case AppointmentDayChanged appointmentDayChanged:
                            ChangeAppointmentDay(appointmentDayChanged.AppointmentId, appointmentDayChanged.Day);
                            break;
                        // The rule-level and series-level day changes pass a DayOfWeek, while the
                        // single-appointment case above passes the event's Day.
                        case AppointmentRuleDayChanged appointmentRuleDayChanged:
                            ChangeAppointmentRuleDay(appointmentRuleDayChanged.AppointmentRuleId,
                                                    appointmentRuleDayChanged.DayOfWeek);
                            break;
                        case AppointmentsDayChanged appointmentsDayChanged:
                            ChangeAppointmentsDay(appointmentsDayChanged.AppointmentRuleId,
                                                    appointmentsDayChanged.DayOfWeek,
                                                    appointmentsDayChanged.FirstDay);
                            break;
                        case AppointmentLocationChanged appointmentLocationChanged:
                            ChangeAppointmentLocation(appointmentLocationChanged.AppointmentId,
                                                        appointmentLocationChanged.Location);
                            break;
                        case AppointmentRuleLocationChanged appointmentRuleLocationChanged:
                            ChangeAppointmentRuleLocation(appointmentRuleLocationChanged.AppointmentRuleId,
                                                            appointmentRuleLocationChanged.Location);
                            break;
                        case AppointmentsLocationChanged appointmentsLocationChanged:
                            ChangeAppointmentsLocation(appointmentsLocationChanged.AppointmentRuleId,
                                                        appointmentsLocationChanged.Location,
                                                        appointmentsLocationChanged.FirstDay);
                            break;
                        // StartTime and EndTime are passed in that order in all three time cases,
                        // after the appointment or rule id.
                        case AppointmentTimeChanged appointmentTimeChanged:
                            ChangeAppointmentTime(appointmentTimeChanged.AppointmentId, appointmentTimeChanged.StartTime,
                                                    appointmentTimeChanged.EndTime);
                            break;
                        case AppointmentRuleTimeChanged appointmentRuleTimeChanged:
                            ChangeAppointmentRuleTime(appointmentRuleTimeChanged.AppointmentRuleId,
                                                        appointmentRuleTimeChanged.StartTime, appointmentRuleTimeChanged.EndTime);
                            break;
                        case AppointmentsTimeChanged appointmentsTimeChanged:
                            ChangeAppointmentsTime(appointmentsTimeChanged.AppointmentRuleId,
                                                    appointmentsTimeChanged.StartTime, appointmentsTimeChanged.EndTime,
                                                    appointmentsTimeChanged.FirstDay);
                            break;
                        case AppointmentTitleDescriptionChanged appointmentTitleDescriptionChanged:
                            ChangeAppointmentTitleDescription(appointmentTitleDescriptionChanged.AppointmentId,
                                                                appointmentTitleDescriptionChanged.Title,
                                                                appointmentTitleDescriptionChanged.Description);
                            break;
                        case AppointmentRuleTitleDescriptionChanged appointmentRuleTitleDescriptionChanged:
                            ChangeAppointmentRuleTitleDescription(appointmentRuleTitleDescriptionChanged.AppointmentRuleId,
                                                                    appointmentRuleTitleDescriptionChanged.Title,
                                                                    appointmentRuleTitleDescriptionChanged.Description);
                            break;
                        case AppointmentsTitleDescriptionChanged appointmentsTitleDescriptionChanged:
                            ChangeAppointmentsTitleDescription(appointmentsTitleDescriptionChanged.AppointmentRuleId,
                                                                appointmentsTitleDescriptionChanged.Title,
                                                                appointmentsTitleDescriptionChanged.Description,
                                                                appointmentsTitleDescriptionChanged.FirstDay);
                            break;
                        // The IsDouble and IsBlockingLessons setters, for one appointment and for
                        // a rule, are the only appointment edits in this group that replace
                        // result.
                        case AppointmentIsDoubleChanged appointmentIsDoubleChanged:
                            result = SetAppointmentIsDouble(appointmentIsDoubleChanged.AppointmentId, 
                                                        appointmentIsDoubleChanged.IsDouble);
                            break;
                        case AppointmentRuleIsDoubleChanged appointmentRuleIsDoubleChanged:
                            result = SetAppointmentRuleIsDouble(appointmentRuleIsDoubleChanged.AppointmentRuleId,
                                                                appointmentRuleIsDoubleChanged.IsDouble);
                            break;
                        case AppointmentIsBlockingLessonsChanged appointmentIsBlockingLessonsChanged:
                            result = SetAppointmentIsBlockingLessons(appointmentIsBlockingLessonsChanged.AppointmentId,
                                                                     appointmentIsBlockingLessonsChanged.IsBlockingLessons);
                            break;
                        case AppointmentRuleIsBlockingLessonsChanged appointmentRuleIsBlockingLessonsChanged:
                            result = SetAppointmentRuleIsBlockingLessons(appointmentRuleIsBlockingLessonsChanged.AppointmentRuleId,
                                                                        appointmentRuleIsBlockingLessonsChanged.IsBlockingLessons);
                            break;
                        // Passes true as a fourth argument. DaysAccepted below leaves that
                        // argument out, so its call gets whatever default AcceptCancelDays
                        // declares for it.
                        case DaysCanceled daysCanceled:
                            result = AcceptCancelDays(daysCanceled.FirstDate, daysCanceled.LastDate,
                                                        daysCanceled.CancelReason, true);
                            break;
                        case DaysAccepted daysAccepted:
                            // Accepting days uses the same handler as canceling them and differs
                            // only in the reason that is passed.
                            result = AcceptCancelDays(daysAccepted.FirstDate, daysAccepted.LastDate, "");
                            break;
                        // Only the region code reaches ChangeHolidays, and no result is assigned.
                        case HolidaysChanged holidaysChanged:
                            // Awaited inside the open transaction, so a failure while changing
                            // holidays rolls back the earlier events of the batch too.
                            await ChangeHolidays(holidaysChanged.RegionCode);
                            break;
                        // Cancel and accept both take the event's AppoinmentId, and cancel also
                        // passes the reason. Neither sets result.
                        case AppointmentCanceled appointmentCanceled:
                            CancelAppointment(appointmentCanceled.AppoinmentId, appointmentCanceled.Reason);
                            break;
                        case AppointmentAccepted appointmentAccepted:
                            AcceptAppointment(appointmentAccepted.AppoinmentId);
                            break;
                        // Setting and removing a OneNote page are both keyed by appointment id,
                        // and both replace result.
                        case OneNotePageChanged oneNotePageChanged:
                            result = UpdateOneNotePage(oneNotePageChanged.AppointmentId, oneNotePageChanged.PageId);
                            break;
                        case OneNotePageRemoved oneNotePageRemoved:
                            result = RemoveOneNotePage(oneNotePageRemoved.AppointmentId);
                            break;
                        // Topic and description are passed as given, and the handler's value
                        // becomes the result.
                        case LessonPlanUpdated lessonPlanUpdated:
                            result = UpdateLessonPlan(lessonPlanUpdated.AppointmentId, lessonPlanUpdated.Topic, lessonPlanUpdated.Description);
                            break;
                        case LessonPlansOfCoursePostponed lessonPlansOfCoursePostponed:
                            // This overload moves lesson plans of one course starting at the given
                            // appointment. The date-range event below uses a different overload
                            // with two dates.
                            result = await MoveLessons(lessonPlansOfCoursePostponed.CourseId, lessonPlansOfCoursePostponed.StartingAppointmentId);
                            break;
                        case LessonPlansOfCoursePreponed lessonPlansOfCoursePreponed:
                            // Moves the plans of one course in the opposite direction, starting at
                            // the same kind of anchor appointment as the postponed case.
                            result = await MoveLessonsBackward(lessonPlansOfCoursePreponed.CourseId, lessonPlansOfCoursePreponed.StartingAppointmentId);
                            break;
                        case LessonPlansOfDateRangePostponed lessonPlansOfDateRangePostponed:
                            // This overload shifts lesson plans between the two dates instead of
                            // starting at one appointment of one course.
                            result = await MoveLessons(lessonPlansOfDateRangePostponed.FirstDate,
                                                        lessonPlansOfDateRangePostponed.LastDate);
                            break;
                        // All nine fields go to RescheduleAppointment positionally, rule id before
                        // appointment id. The return value, if any, is discarded.
                        case AppointmentRescheduled appointmentRescheduled:
                            RescheduleAppointment(appointmentRescheduled.AppointmentRuleId,
                                                    appointmentRescheduled.AppointmentId,
                                                    appointmentRescheduled.NewStartsAtDate,
                                                    appointmentRescheduled.NewStartsAtTime,
                                                    appointmentRescheduled.NewEndsAtTime,
                                                    appointmentRescheduled.Room,
                                                    appointmentRescheduled.IsCourseAppointment,
                                                    appointmentRescheduled.IsTimeChanged,
                                                    appointmentRescheduled.IsDouble);
                            break;
                        case AdhocLessonCreated adhocLessonCreated:
                            // CreateMissingAttendances decides whether attendance rows are also
                            // created for the new ad hoc lesson.
                            result = CreateAdHocLesson(adhocLessonCreated.Date, adhocLessonCreated.CourseId, adhocLessonCreated.CreateMissingAttendances);
                            break;
                        // Preparations go in by appointment id, and nothing is assigned to result.
                        case LessonPreparationsChanged lessonPreparationsChanged:
                            UpdateLessonPreparations(lessonPreparationsChanged.AppointmentId, lessonPreparationsChanged.Preparations);
                            break;
                        // A key change is keyed by GradingKeyId and assigns nothing.
                        // GradingKeyAdded further down also takes CourseId and GradingSystem and
                        // replaces result.
                        case GradingKeyChanged gradingKeyChanged:
                            UpdateGradingKey(gradingKeyChanged.GradingKeyId, gradingKeyChanged.Name,
                                            gradingKeyChanged.Limits, gradingKeyChanged.MaxPoints,
                                            gradingKeyChanged.UsePercent, gradingKeyChanged.GradingKeyType);
                            break;
                        // GradingSystem is forwarded as the event carries it, without the enum
                        // cast used in the course cases.
                        case GradeAdded gradeAdded:
                            result = AddGrade(gradeAdded.GradingSystem, gradeAdded.GradingCategoryId, gradeAdded.Title,
                                                        gradeAdded.Description, gradeAdded.Weight);
                            break;
                        // The parent category id and the course id come last, after title, weight
                        // and description.
                        case GradingCategoryAdded gradingCategoryAdded:
                            result = AddChildGradingCategory(gradingCategoryAdded.Title, gradingCategoryAdded.Weight,
                                                            gradingCategoryAdded.Description, 
                                                            gradingCategoryAdded.ParentGradingCategoryId,
                                                            gradingCategoryAdded.CourseId);
                            break;
                        // Moves a category under a new parent, and no result is assigned.
                        case GradingCategoryMoved gradingCategoryMoved:
                            MoveGradingCategory(gradingCategoryMoved.GradingCategoryId, 
                                                gradingCategoryMoved.NewParentGradingCategoryId);
                            break;
                        case GradingKeyAdded gradingKeyAdded:
                            result = InsertGradingKey(gradingKeyAdded.CourseId, 
                                                        gradingKeyAdded.GradingSystem, 
                                                        gradingKeyAdded.Name, 
                                                        gradingKeyAdded.Limits, 
                                                        gradingKeyAdded.MaxPoints,
                                                        gradingKeyAdded.UsePercent, 
                                                        gradingKeyAdded.GradingKeyType);
                            break;
                        // Goes through DeleteGradingKey by id rather than the Get and DeleteObject
                        // pair used for grades and checklists. What happens for a missing id
                        // therefore depends on DeleteGradingKey.
                        case GradingKeyDeleted gradingKeyDeleted:
                            DeleteGradingKey(gradingKeyDeleted.GradingKeyId);
                            break;
                        // Anchors the new grade to a date. NewGradeAtAppointmentAdded further down
                        // anchors it to an appointment and also passes student ids.
                        case NewGradeAtDateAdded newGradeAtDateAdded:
                            result = AddNewGradeAtDate(newGradeAtDateAdded.ParentGradingCategoryId,
                                newGradeAtDateAdded.Title, newGradeAtDateAdded.CourseId,
                                newGradeAtDateAdded.Date, newGradeAtDateAdded.GradingKeyId,
                                newGradeAtDateAdded.MaxPoints, newGradeAtDateAdded.Weight);
                            break;
                        // GradingSystemEnum is passed straight through with no cast, and no result
                        // is assigned.
                        case GradingSchemeChanged gradingSchemeChanged:
                            ChangeGradingScheme(gradingSchemeChanged.CourseId, 
                                                gradingSchemeChanged.GradingSystemEnum);
                            break;
                        case GradeWeightChanged gradeWeightChanged:
                            result = UpdateGradingCriteriaWeight(gradeWeightChanged.GradingCriteriaId, gradeWeightChanged.Weight);
                            break;
                        // The argument order here is criteria id, record id, membership id.
                        // GradeRemarkChanged below uses category id, membership id, record id, so
                        // neither call can be copied into the other unchanged.
                        case GradeChanged gradeChanged:
                            result = UpdateGrade(gradeChanged.GradingCriteriaId, gradeChanged.GradingRecordId,
                                gradeChanged.CoursMembershipId, gradeChanged.AttendanceId, gradeChanged.AppointmentId,
                                gradeChanged.Grade, gradeChanged.Remark);
                            break;
                        case GradingCategoryEdited gradingCategoryEdited:
                            result = EditGrade(gradingCategoryEdited.GradingCriteriaId, gradingCategoryEdited.Title,
                                                gradingCategoryEdited.Description, gradingCategoryEdited.ParentGradingCriteriaId,
                                                gradingCategoryEdited.GradingSystem, gradingCategoryEdited.Weight);
                            break;
                        // Passes the course, the criteria and the list of student ids, and the
                        // handler's value becomes the result.
                        case BatchGradingPrepared batchGradingPrepared:
                            result = PrepareBatchGrading(batchGradingPrepared.CourseId, batchGradingPrepared.GradingCriteriaId,
                                                            batchGradingPrepared.StudentIds);
                            break;
                        // OverwriteGrade and the GradeCalculated case below are counterparts. This
                        // one sets an overwritten grade keyed by criteria and membership, and that
                        // one removes it by grading record id.
                        case GradeOverwritten gradeOverwritten:
                            result = OverwriteGrade(gradeOverwritten.GradingCriteriaId,
                                gradeOverwritten.CourseMembershipId, gradeOverwritten.Grade,
                                gradeOverwritten.Remarks);
                            break;
                        case GradeCalculated gradeCalculated:
                            // A calculated grade is restored by removing the overwritten value for
                            // this record.
                            RemoveOverwrittenGrade(gradeCalculated.GradingRecordId);
                            break;
                        // Same argument shape as GradeChanged, with Points in place of Grade.
                        case GradePointsChanged gradePointsChanged:
                            result = UpdatePoints(gradePointsChanged.GradingCriteriaId, gradePointsChanged.GradingRecordId,
                                                    gradePointsChanged.CourseMembershipId, gradePointsChanged.AttendanceId, 
                                                    gradePointsChanged.AppointmentId, gradePointsChanged.Points, 
                                                    gradePointsChanged.Remark);
                            break;
                        // Only the remark changes here. This call puts the membership id before
                        // the record id.
                        case GradeRemarkChanged gradeRemarkChanged:
                            result = UpdateGradeRemark(gradeRemarkChanged.GradingCategoryId,
                                                        gradeRemarkChanged.CourseMembershipId,
                                                        gradeRemarkChanged.GradingRecordId,
                                                        gradeRemarkChanged.Remark);
                            break;
                        case GradeContinued gradeContinued:
                            result = ContinueGrade(gradeContinued.GradingCategoryId, gradeContinued.AppointmentId,
                                gradeContinued.StudentIds, gradeContinued.CourseId,
                                gradeContinued.GradeMissingStudents);
                            // GradeMissingStudents decides whether students outside StudentIds are
                            // graded as well.
                            break;
                        // Passes the same fields as GradeContinued, with Title after the category
                        // id and GradingKeyId, MaxPoints and Weight appended. It replaces result.
                        case NewGradeAtAppointmentAdded newGradeAtAppointmentAdded:
                            result = AddNewGrade(newGradeAtAppointmentAdded.GradingCategoryId, 
                                        newGradeAtAppointmentAdded.Title, newGradeAtAppointmentAdded.AppointmentId, 
                                        newGradeAtAppointmentAdded.StudentIds, newGradeAtAppointmentAdded.CourseId, 
                                        newGradeAtAppointmentAdded.GradeMissingStudents, newGradeAtAppointmentAdded.GradingKeyId, 
                                        newGradeAtAppointmentAdded.MaxPoints, newGradeAtAppointmentAdded.Weight);
                            break;
                        // StudentIds and AttendanceIds are passed as two separate collections,
                        // with PreallocatedGrade last. Nothing is assigned to result.
                        case AdditionalStudentsGraded additionalStudentsGraded:
                            GradeAdditionalStudents(additionalStudentsGraded.StudentIds,
                                                    additionalStudentsGraded.AttendanceIds,
                                                    additionalStudentsGraded.CourseId,
                                                    additionalStudentsGraded.GradingCriteriaId,
                                                    additionalStudentsGraded.AppointmentId,
                                                    additionalStudentsGraded.PreallocatedGrade);
                            break;
                        case GradeDeleted gradeDeleted:
                            // Same rule as the other direct deletes. A grading record id with no
                            // matching row throws and rolls back the batch.
                            var gr = _connection.Get<GradingRecord>(gradeDeleted.GradingRecordId);
                            DeleteObject(gr);
                            break;
                        case GradingDeleted gradingDeleted:
                            // The criteria is loaded first so DeleteObject receives the full row.
                            // A missing id throws here before anything is deleted.
                            var crit = _connection.Get<GradingCriteria>(gradingDeleted.GradingCriteriaId);
                            DeleteObject(crit);
                            break;
                        // Deleting and updating a remark status go through their own handlers by
                        // id and assign nothing. Only creation replaces result.
                        case RemarkStatusDeleted remarkStatusDeleted:
                            DeleteRemarkStatus(remarkStatusDeleted.RemarkStatusId);
                            break;
                        case RemarkStatusAdded remarkStatusAdded:
                            result = CreateRemarkStatus(remarkStatusAdded.Title,
                                                        remarkStatusAdded.ShowInAttendance,
                                                        remarkStatusAdded.IconId);
                            break;
                        case RemarkStatusUpdated remarkStatusUpdated:
                            UpdateRemarkStatus(remarkStatusUpdated.RemarkStatusId,
                                                remarkStatusUpdated.Title,
                                                remarkStatusUpdated.ShowInAttendance,
                                                remarkStatusUpdated.IconId);
                            break;
                        // Course remarks are keyed by membership id and student remarks below by
                        // student id. Both replace result.
                        case CourseRemarkUpdated courseRemarkUpdated:
                            result = UpdateCourseRemark(courseRemarkUpdated.CourseMembershipId,
                                                        courseRemarkUpdated.Remark);
                            break;
                        case StudentRemarkUpdated studentRemarkUpdated:
                            result = UpdateStudentRemark(studentRemarkUpdated.StudentId,
                                                        studentRemarkUpdated.Remark);
                            break;
                        // Adding a remark status to an attendance is keyed by remark status,
                        // appointment and membership, while removing one uses the attendance id
                        // directly. Only adding sets result.
                        case AttendanceRemarkAdded attendanceRemarkAdded:
                            result = AddAttendanceRemark(attendanceRemarkAdded.RemarkStatusId,
                                                        attendanceRemarkAdded.AppointmentId,
                                                        attendanceRemarkAdded.CourseMembershipId);
                            break;
                        case AttendanceRemarkRemoved attendanceRemarkRemoved:
                            RemoveAttendanceRemark(attendanceRemarkRemoved.RemarkStatusId,
                                                    attendanceRemarkRemoved.AttendanceId);
                            break;
                        case AttendanceRemarkUpdated attendanceRemarkUpdated:
                            UpdateAttendanceRemark(attendanceRemarkUpdated.CourseMembershipId,
                                                    attendanceRemarkUpdated.AppointmentId,
                                                    attendanceRemarkUpdated.AttendanceId,
                                                    attendanceRemarkUpdated.Remark);
                            break;
                        // SetAttendanceStatus, ChangeHomeworkMissing, ChangeMaterialMissing and
                        // UpdateAttendanceMinutesLate all pass membership id, appointment id and
                        // attendance id in that order before the new value, and all replace
                        // result.
                        case AttendanceUpdated attendanceUpdated:
                            result = SetAttendanceStatus(attendanceUpdated.CourseMembershipId,
                                                        attendanceUpdated.AppointmentId,
                                                        attendanceUpdated.AttendanceId,
                                                        attendanceUpdated.Status);
                            break;
                        case HomeworkMissingChanged homeworkMissingChanged:
                            result = ChangeHomeworkMissing(homeworkMissingChanged.CourseMembershipId,
                                                            homeworkMissingChanged.AppointmentId,
                                                            homeworkMissingChanged.AttendanceId,
                                                            homeworkMissingChanged.HomeworkIsMissing);
                            break;
                        case MaterialIsMissingChanged materialIsMissingChanged:
                            result = ChangeMaterialMissing(materialIsMissingChanged.CourseMembershipId,
                                                            materialIsMissingChanged.AppointmentId,
                                                            materialIsMissingChanged.AttendanceId,
                                                            materialIsMissingChanged.MaterialIsMissing);
                            break;
                        // Toggling takes only the attendance id and the status, unlike the setters
                        // around it.
                        case AttendanceRemarkToggled attendanceRemarkToggled:
                            result = ToggleAttendanceRemark(attendanceRemarkToggled.AttendanceId,
                                                            attendanceRemarkToggled.RemarkStatus);
                            break;
                        case MissingAttendancesCreated missingAttendancesCreated:
                            // Creates attendance rows for course members who have none yet for
                            // this appointment.
                            CreateMissingAttendances(missingAttendancesCreated.CourseId,
                                                        missingAttendancesCreated.AppointmentId);
                            break;
                        case AttendanceMinutesLateChanged attendanceMinutesLateChanged:
                            result = UpdateAttendanceMinutesLate(attendanceMinutesLateChanged.CourseMembershipId,
                                                                attendanceMinutesLateChanged.AppointmentId,
                                                                attendanceMinutesLateChanged.AttendanceId,
                                                                attendanceMinutesLateChanged.MinutesLate);
                            break;
                        // Adding a checklist assigns no result, while ChecklistChanged below does.
                        // A DueDate travels with both.
                        case ChecklistAdded checklistAdded:
                            AddChecklist(checklistAdded.CourseId, checklistAdded.Title,
                                            checklistAdded.DueDate);
                            break;
                        case ChecklistRemoved checklistRemoved:
                            // A missing checklist id throws from Get and rolls back every event in
                            // the batch.
                            var cl = _connection.Get<Checklist>(checklistRemoved.ChecklistId);
                            DeleteObject(cl);
                            break;
                        case TodoListAdded todoListAdded:
                            AddTodoList(todoListAdded.CourseId, todoListAdded.AppointmentId, todoListAdded.Title,
                                        todoListAdded.DueDate, todoListAdded.Todos);
                            break;
                        // StudentIds are attached to an existing checklist by its id, and no
                        // result is assigned.
                        case StudentsAddedToChecklist studentsAddedToChecklist:
                            AddStudentsToChecklist(studentsAddedToChecklist.ChecklistId,
                                                    studentsAddedToChecklist.StudentIds);
                            break;
                        case TodosChanged todosChanged:
                            SetTodos(todosChanged.ChecklistId, todosChanged.Todos);
                            break;
                        // The event property CheckListEntryId is passed as the entry id, and the
                        // handler's value replaces result.
                        case ChecklistEntryRemarkChanged checklistEntryRemarkChanged:
                            result = UpdateChecklistEntryRemark(checklistEntryRemarkChanged.CheckListEntryId,
                                                                checklistEntryRemarkChanged.Remark);
                            break;
                        case ChecklistChanged checklistChanged:
                            result = ChangeChecklist(checklistChanged.CheckListId,
                                                        checklistChanged.Title,
                                                        checklistChanged.DueDate);
                            break;
                        // IsChecked is passed as given, so one event type both checks and
                        // unchecks. No result is assigned.
                        case ChecklistEntryChecked checklistEntryChecked:
                            CheckChecklistEntry(checklistEntryChecked.ChecklistEntryId,
                                checklistEntryChecked.IsChecked);
                            break;
                        case ChecklistEntryRemoved checklistEntryRemoved:
                            // A missing checklist entry id throws from Get, so a repeated removal
                            // event cannot be committed.
                            var ce = _connection.Get<ChecklistEntry>(checklistEntryRemoved.ChecklistEntryId);
                            DeleteObject(ce);
                            break;
                        // The seats go in keyed by course id, and no result is assigned.
                        case SeatingPlanUpdated seatingPlanUpdated:
                            UpdateSeatingPlan(seatingPlanUpdated.CourseId, seatingPlanUpdated.Seats);
                            break;
                        // The discard pattern matches any non-null PicturesOptimized without
                        // reading its fields, since OptimizePictures takes no arguments.
                        case PicturesOptimized _:
                            // Runs inside the batch transaction like every other event, so a
                            // failure here also discards the earlier events.
                            await OptimizePictures();
                            break;
                        // All nine imported fields go to ImportStudentFromCsv positionally, with
                        // CourseId first, and the handler's value replaces result.
                        case StudentImported studentImported:
                            result = ImportStudentFromCsv(studentImported.CourseId, studentImported.FirstName,
                                studentImported.LastName, studentImported.StudentId,
                                studentImported.Birthday, studentImported.Address, studentImported.Phone,
                                studentImported.Email, studentImported.Gender);
                            break;
                        case DemoDataRemoved _:
                            // Demo data removal is part of the batch. If any later event fails,
                            // the demo rows come back with the rollback.
                            RemoveDemoData();
                            break;
                        // The pattern names the event type, and the call below names a DataService
                        // method with the same name. C# tells them apart by context.
                        case FixDatabase _:
                            // Runs inside the same transaction as the other events, so a failure
                            // here rolls back the whole batch as well.
                            await FixDatabase();
                            break;
                        // An event type with no case here aborts the whole batch. The catch below
                        // rolls back every event already applied, so adding a new command event
                        // type needs a matching case, or any queue containing it can never be
                        // committed.
                        default:
                            // This is reached when IsEvent returned true for an object that
                            // matches none of the cases above, a null one included. The exception
                            // goes straight to the catch below.
                            throw new NotImplementedException(
                                                $"Event commandEvent not implemented");
                    }
                }
            }

            // Commit comes before the queue is cleared and before the sync state is touched. If
            // the commit throws, the catch rolls back, the events stay queued, and the sync state
            // is not marked changed.
            Commit("ApplyEvents");
            // The queue is emptied only after a successful commit, so the same events cannot be
            // applied twice on a later call.
            _events.Clear();
            // Sync is flagged only for data that is actually committed, never for a batch that was
            // rolled back.
            _syncState.LocalDataChanged();
        }
        catch (Exception _)
        {
            // Rolls back every change made by this batch and leaves _events untouched, so the
            // caller still holds the full queue after the failure.
            Rollback();
            // A bare throw rethrows the original exception with its stack trace, so the caller
            // sees which handler failed rather than this method.
            throw;
        }

        // Reached only after a successful commit. On any failure the rethrow leaves this method
        // first, so a caller never gets a result from a rolled-back batch.
        return result;
    }
}

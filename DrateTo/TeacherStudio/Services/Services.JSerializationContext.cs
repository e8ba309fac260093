/*
 * Declares a System.Text.Json source-generated serializer context that covers CommandEvent and a
 * long list of types from the V1 namespace. At build time the generator fills in the empty partial
 * class below, producing JSON metadata for each type named in a JsonSerializable attribute.
 * Callers can reach that metadata through the generated static Default instance, either by passing
 * it or one of its typed properties to JsonSerializer, or by using it as a TypeInfoResolver. The
 * V1 alias only shortens the attribute arguments.
 */
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using V1 = DrateTo.TeacherStudio.ServiceInterfaces.V1;

namespace DrateTo.TeacherStudio.Services
{
    // Only the listed types, and the types reachable through their members, get generated
    // metadata; serializing or deserializing any other type through this context fails at runtime,
    // so each new type must gain an attribute here. Attribute order and the blank-line grouping
    // have no effect on the output. Each type gets a Default property named after its simple type
    // name, such as Default.CourseAdded. Two listed types with the same simple name from different
    // namespaces would collide unless one is given a TypeInfoPropertyName.
    [JsonSerializable(typeof(CommandEvent))]

    [JsonSerializable(typeof(V1.CourseAdded))]
    [JsonSerializable(typeof(V1.CourseImported))]
    [JsonSerializable(typeof(V1.NewStudentJoinedCourse))]
    [JsonSerializable(typeof(V1.StudentJoinedCourse))]
    [JsonSerializable(typeof(V1.StudentDeleted))]
    [JsonSerializable(typeof(V1.CourseDeleted))]
    [JsonSerializable(typeof(V1.CourseEdited))]
    [JsonSerializable(typeof(V1.CourseHidden))]
    [JsonSerializable(typeof(V1.CourseShown))]
    [JsonSerializable(typeof(V1.StudentRenamed))]
    [JsonSerializable(typeof(V1.StudentLeftCourse))]
    [JsonSerializable(typeof(V1.CourseContinued))]

    [JsonSerializable(typeof(V1.TermDeleted))]


    [JsonSerializable(typeof(V1.GenderChanged))]
    [JsonSerializable(typeof(V1.BirthdayDeleted))]
    [JsonSerializable(typeof(V1.BirthdayChanged))]
    [JsonSerializable(typeof(V1.AddressChanged))]
    [JsonSerializable(typeof(V1.EmailChanged))]
    [JsonSerializable(typeof(V1.PhoneChanged))]
    [JsonSerializable(typeof(V1.EmailAdded))]
    [JsonSerializable(typeof(V1.PhoneAdded))]
    [JsonSerializable(typeof(V1.ContactsDeleted))]
    [JsonSerializable(typeof(V1.ContactDeleted))]
    [JsonSerializable(typeof(V1.ContactChanged))]
    [JsonSerializable(typeof(V1.CourseRemarksChanged))]
    [JsonSerializable(typeof(V1.StudentPictureChanged))]
    [JsonSerializable(typeof(V1.StudentPictureDeleted))]
    [JsonSerializable(typeof(V1.StudentsDeleted))]
    [JsonSerializable(typeof(V1.CoursesDeleted))]


    [JsonSerializable(typeof(V1.StudentsToCourseAdded))]
    [JsonSerializable(typeof(V1.StudentUpdated))]

    [JsonSerializable(typeof(V1.LessonsAdded))]

    [JsonSerializable(typeof(V1.AppointmentsAdded))]
    [JsonSerializable(typeof(V1.AppointmentDeleted))]
    [JsonSerializable(typeof(V1.AppointmentsDeleted))]
    [JsonSerializable(typeof(V1.AppointmentRuleDeleted))]

    [JsonSerializable(typeof(V1.AppointmentDayChanged))]
    [JsonSerializable(typeof(V1.AppointmentRuleDayChanged))]
    [JsonSerializable(typeof(V1.AppointmentsDayChanged))]

    [JsonSerializable(typeof(V1.AppointmentLocationChanged))]
    [JsonSerializable(typeof(V1.AppointmentRuleLocationChanged))]
    [JsonSerializable(typeof(V1.AppointmentsLocationChanged))]

    [JsonSerializable(typeof(V1.AppointmentTimeChanged))]
    [JsonSerializable(typeof(V1.AppointmentRuleTimeChanged))]
    [JsonSerializable(typeof(V1.AppointmentsTimeChanged))]

    [JsonSerializable(typeof(V1.AppointmentTitleDescriptionChanged))]
    [JsonSerializable(typeof(V1.AppointmentRuleTitleDescriptionChanged))]
    [JsonSerializable(typeof(V1.AppointmentsTitleDescriptionChanged))]

    [JsonSerializable(typeof(V1.AppointmentCanceled))]
    [JsonSerializable(typeof(V1.AppointmentAccepted))]

    [JsonSerializable(typeof(V1.OneNotePageChanged))]
    [JsonSerializable(typeof(V1.OneNotePageRemoved))]

    [JsonSerializable(typeof(V1.LessonPlanUpdated))]
    [JsonSerializable(typeof(V1.LessonPlansOfCoursePostponed))]
    [JsonSerializable(typeof(V1.LessonPlansOfCoursePreponed))]
    [JsonSerializable(typeof(V1.LessonPlansOfDateRangePostponed))]

    [JsonSerializable(typeof(V1.AppointmentRescheduled))]
    [JsonSerializable(typeof(V1.AdhocLessonCreated))]
    [JsonSerializable(typeof(V1.LessonPreparationsChanged))]

    [JsonSerializable(typeof(V1.GradingKeyChanged))]
    [JsonSerializable(typeof(V1.AppointmentIsDoubleChanged))]
    [JsonSerializable(typeof(V1.AppointmentRuleIsDoubleChanged))]
    [JsonSerializable(typeof(V1.AppointmentIsBlockingLessonsChanged))]
    [JsonSerializable(typeof(V1.AppointmentRuleIsBlockingLessonsChanged))]

    [JsonSerializable(typeof(V1.DaysCanceled))]
    [JsonSerializable(typeof(V1.DaysAccepted))]
    [JsonSerializable(typeof(V1.HolidaysChanged))]

    [JsonSerializable(typeof(V1.GradeAdded))]
    [JsonSerializable(typeof(V1.GradingCategoryAdded))]
    [JsonSerializable(typeof(V1.GradingCategoryMoved))]
    [JsonSerializable(typeof(V1.GradingKeyAdded))]
    [JsonSerializable(typeof(V1.GradingKeyDeleted))]
    [JsonSerializable(typeof(V1.HomeworkMissingChanged))]
    [JsonSerializable(typeof(V1.MaterialIsMissingChanged))]
    [JsonSerializable(typeof(V1.AttendanceRemarkToggled))]
    [JsonSerializable(typeof(V1.NewGradeAtDateAdded))]
    [JsonSerializable(typeof(V1.GradingSchemeChanged))]
    [JsonSerializable(typeof(V1.GradeWeightChanged))]
    [JsonSerializable(typeof(V1.GradeChanged))]
    [JsonSerializable(typeof(V1.GradeContinued))]

    [JsonSerializable(typeof(V1.NewGradeAtAppointmentAdded))]
    [JsonSerializable(typeof(V1.GradingCategoryEdited))]
    [JsonSerializable(typeof(V1.AttendanceRemarkAdded))]
    [JsonSerializable(typeof(V1.AttendanceRemarkRemoved))]
    [JsonSerializable(typeof(V1.AttendanceRemarkUpdated))]
    [JsonSerializable(typeof(V1.AttendanceUpdated))]
    [JsonSerializable(typeof(V1.AttendanceMinutesLateChanged))]

    [JsonSerializable(typeof(V1.BatchGradingPrepared))]
    [JsonSerializable(typeof(V1.GradeOverwritten))]
    [JsonSerializable(typeof(V1.GradeCalculated))]
    [JsonSerializable(typeof(V1.GradePointsChanged))]
    [JsonSerializable(typeof(V1.GradeRemarkChanged))]
    [JsonSerializable(typeof(V1.MissingAttendancesCreated))]
    [JsonSerializable(typeof(V1.AdditionalStudentsGraded))]

    [JsonSerializable(typeof(V1.GradingDeleted))]
    [JsonSerializable(typeof(V1.GradeDeleted))]
    [JsonSerializable(typeof(V1.RemarkStatusDeleted))]
    [JsonSerializable(typeof(V1.RemarkStatusAdded))]
    [JsonSerializable(typeof(V1.RemarkStatusUpdated))]
    [JsonSerializable(typeof(V1.CourseRemarkUpdated))]
    [JsonSerializable(typeof(V1.StudentRemarkUpdated))]

    [JsonSerializable(typeof(V1.ChecklistAdded))]
    [JsonSerializable(typeof(V1.ChecklistRemoved))]
    [JsonSerializable(typeof(V1.TodoListAdded))]
    [JsonSerializable(typeof(V1.StudentsAddedToChecklist))]


    [JsonSerializable(typeof(V1.TodosChanged))]
    [JsonSerializable(typeof(V1.ChecklistEntryRemarkChanged))]
    [JsonSerializable(typeof(V1.ChecklistChanged))]
    [JsonSerializable(typeof(V1.ChecklistEntryChecked))]
    [JsonSerializable(typeof(V1.ChecklistEntryRemoved))]

    [JsonSerializable(typeof(V1.SeatingPlanUpdated))]
    [JsonSerializable(typeof(V1.PicturesOptimized))]

    [JsonSerializable(typeof(V1.StudentImported))]


    [JsonSerializable(typeof(V1.DemoDataRemoved))]
    [JsonSerializable(typeof(V1.FixDatabase))]

    public partial class SerializationJsonContext : JsonSerializerContext
    {
    }
}

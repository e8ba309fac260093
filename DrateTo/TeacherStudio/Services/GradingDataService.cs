/*
 * Builds and caches grading trees from the data service. There is one criteria tree per course,
 * and a copy of it per student that attaches that student's grading records, grading keys and
 * appointments. A student tree is built from the cached course tree, and both caches keep their
 * entries until Invalidate clears them. The service also collects, for one lesson, the record of
 * each listed student for each graded criterion. If the attendance has no record, it falls back to
 * a course-membership record for the lesson's date.
 */
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services;

public class GradingDataService : IGradingDataService
{
    private readonly IDataService _dataService;

    private readonly IAttendancesDataService _attendancesDataService;

    /// <summary>
    /// Course trees keyed by course id; the shown code only adds entries and clears them all in
    /// Invalidate.
    /// </summary>
    private Dictionary<int, CourseGradingTreeAggregate> _cachedCourseGradingTreeAggregates =
        new Dictionary<int, CourseGradingTreeAggregate>();

    /// <summary>
    /// Keys come from GetStudentGradingTreeCacheKey, so course 4 and student 17 give "4_17".
    /// </summary>
    private Dictionary<string, StudentGradingTreeAggregate> _cachedStudentGradingTreeAggregates =
        new Dictionary<string, StudentGradingTreeAggregate>();

    public GradingDataService(IDataService dataService, IAttendancesDataService attendancesDataService)
    {
        _dataService = dataService;
        _attendancesDataService = attendancesDataService;
    }

    private string GetStudentGradingTreeCacheKey(Course course, Student student)
    {
        return $"{course.id}_{student.id}";
    }

    public void Invalidate()
    {
        _cachedCourseGradingTreeAggregates?.Clear();
        _cachedStudentGradingTreeAggregates?.Clear();
    }

    /// <summary>
    /// Recursively picks the criteria whose gradingcriteriaFK equals the parent's id and builds
    /// their subtrees the same way. Each level scans the whole flat list, and each child records
    /// whether its parent is a category.
    /// </summary>
    private List<GradingCriteriaAggregate> GetGradingCriteriaAggregates(
        List<GradingCriteria> flatGradingCriterias, GradingCriteria parent)
    {
        return flatGradingCriterias.Where(gradingCriteria =>
                gradingCriteria.gradingcriteriaFK == parent.id)
            .Select(gradingCriteria => new GradingCriteriaAggregate
            {
                ParentIsCategory = parent.isCategory,
                GradingCriteria = gradingCriteria,
                Children = GetGradingCriteriaAggregates(flatGradingCriterias, gradingCriteria)
            }).ToList();
    }

    public CourseGradingTreeAggregate GetCourseGradingTree(Course course)
    {
        if (_cachedCourseGradingTreeAggregates.TryGetValue(course.id, out var courseGradingTreeAggregate))
        {
            return courseGradingTreeAggregate;
        }
        var gradingCriteria = _dataService.GetGradingCriterias(course).ToList();
        // The first criterion returned is taken as the root, so the result depends on the data
        // service's ordering; First throws if the course has no criteria.
        var gradingRoot = gradingCriteria.First();

        var result = new CourseGradingTreeAggregate
        {
            Course = course,
            GradingRoot = new GradingCriteriaAggregate
            {
                GradingCriteria = gradingRoot,
                Children = GetGradingCriteriaAggregates(gradingCriteria, gradingRoot)
            }
        };

        // The failed lookup above means the id is not yet present, so Add does not hit a duplicate
        // key within a single thread.
        _cachedCourseGradingTreeAggregates.Add(course.id, result);
        return result;
    }

    /// <summary>
    /// Mirrors the course tree under destNode for one course membership. For each criterion it
    /// loads the record and grading key, and for non-category criteria also the appointment. Each
    /// child's subtree is filled before the child is kept or dropped. A child is attached only if
    /// it is a category or has a record, so ungraded leaves drop out while categories stay, even
    /// when empty.
    /// </summary>
    private void Copy<TNode1, TNode2>(GradingNodeAggregate<TNode1> sourceNode,
        GradingNodeAggregate<TNode2> destNode, CourseMembership courseMembership)
        where TNode1 : GradingNodeAggregate<GradingCriteriaAggregate> where TNode2 : GradingNodeAggregate<GradingCriteriaRecordAggregate>
    {
        var children = sourceNode.Children;
        foreach (var gradingCriteria in children)
        {
            // Creates the child from the generic type; the pattern check below means only
            // GradingCriteriaRecordAggregate instances are filled and attached.
            var childRecord = Activator.CreateInstance<TNode2>();
            if (childRecord is GradingCriteriaRecordAggregate gcraChild && gradingCriteria is GradingCriteriaAggregate gcaChild)
            {
                gcraChild.ParentIsCategory = gcaChild.ParentIsCategory;
                gcraChild.GradingCriteria = gcaChild.GradingCriteria;
                gcraChild.GradingRecord = _dataService.GetGradingRecord(gcraChild.GradingCriteria, courseMembership);
                if (!gcraChild.GradingCriteria.isCategory)
                    gcraChild.Appointment = _dataService.GetAppointment(courseMembership, gcraChild.GradingCriteria);
                gcraChild.GradingKey = _dataService.GetGradingKey(gcaChild.GradingCriteria);
                Copy(gcaChild, gcraChild, courseMembership);

                if (gcraChild.GradingCriteria.isCategory || gcraChild.GradingRecord is not null)
                {
                    destNode.Children.Add(childRecord);
                }
            }
        }
    }

    /// <summary>
    /// Reloads the record of a single node for the student's membership and returns the same node,
    /// changed in place.
    /// </summary>
    public GradingCriteriaRecordAggregate UdateGradingNodeGradingRecord(Course course, Student student,
        GradingCriteriaRecordAggregate gradingNode)
    {
        var result = gradingNode;
        var courseMembership = _dataService.GetCourseMembership(course, student);
        result.GradingRecord = _dataService.GetGradingRecord(result.GradingCriteria, courseMembership);
        return result;
    }

    public StudentGradingTreeAggregate GetStudentGradingTree(Course course, Student student)
    {
        string cacheKey = GetStudentGradingTreeCacheKey(course, student);
        if (_cachedStudentGradingTreeAggregates.TryGetValue(cacheKey, out var studentGradingTreeAggregate))
        {
            return studentGradingTreeAggregate;
        }

        // The course tree comes from its cache, so building trees for many students of one course
        // loads the criteria only once.
        var courseGradingTree = GetCourseGradingTree(course);
        var courseMembership = _dataService.GetCourseMembership(course, student);
        var result = new StudentGradingTreeAggregate
        {
            CourseMembership = courseMembership,
            GradingRoot = new GradingCriteriaRecordAggregate
            {
                GradingCriteria = courseGradingTree.GradingRoot.GradingCriteria
            }
        };
        // The entry is cached only after Copy has filled the tree, so if Copy throws, nothing is
        // stored for this key.
        Copy(courseGradingTree.GradingRoot, result.GradingRoot, result.CourseMembership);
        _cachedStudentGradingTreeAggregates.Add(cacheKey, result);
        return result;
    }

    /// <summary>
    /// This method uses no cache, so each call queries the data service again.
    /// </summary>
    public LessonGradesAggregate GetGradesInLesson(Course course, Appointment appointment)
    {
        var result = new LessonGradesAggregate
        {
            Appointment = appointment
        };
        var gradedCriterias = _dataService.GetGradedCriterias(course, appointment);
        var studentLessonAggregates = _attendancesDataService.GetStudentLessonAggregates(course, appointment);

        foreach (var gradedCriteria in gradedCriterias)
        {
            // The grading system is fetched again for each graded criterion, although it depends
            // only on the course.
            var gradingCriteriasRecordsAggregate = new GradingCriteriaRecordsAggregate
            {
                GradingSystem = _dataService.GetGradingSystem(course),
                GradingCriteria = gradedCriteria
            };
            foreach (var studentLessonAggregate in studentLessonAggregates)
            {
                var gradingRecord =
                    _dataService.GetGradingRecord(gradedCriteria, studentLessonAggregate.Attendance);

                // When no record is linked to the student's attendance, looks for one on the
                // course membership for the lesson's first day.
                if (gradingRecord == null)
                {
                    var courseMembership = _dataService.GetCourseMembership(course, studentLessonAggregate.Student);
                    gradingRecord = _dataService.GetGradingRecord(gradedCriteria, courseMembership, appointment.firstDay.Date);
                }

                // Students with no record from either lookup are still added, with a null record.
                gradingCriteriasRecordsAggregate.StudentRecords.Add(studentLessonAggregate.Student, gradingRecord);
            }

            result.GradingCriteriaRecords.Add(gradingCriteriasRecordsAggregate);
        }

        return result;
    }
}

/*
 * Builds and holds the grade tree of one student in one course. LoadAsync runs on a worker thread:
 * it reads the membership, then every criterion with the student's record and key into GradeCache.
 * It then creates one node per cache entry, and the nodes compute their grades from this shared
 * cache whenever they are read. Nodes starts the load on first access. A
 * GradingCriteriaChangedMessage, such as the one sent after a grade edit, reloads everything.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The grades of one student in one course ("Views.StudentInCourseGradesView"): one node a grading
/// criterion of the course, in tree order (final score first, children below their category).
/// </summary>
public class StudentInCourseGradesViewModel : ObservableRecipient
{
    private readonly IDataService _dataService;
    private readonly IRequestScopeFactory _requestScopeFactory;

    private Student _student = null!;
    private Course _course = null!;
    private CourseMembership _courseMembership = null!;
    private ObservableCollection<StudentInCourseGradeNodeViewModel>? _nodes;
    /// <summary>
    /// Starts empty, so nodes read before the first load see an empty cache rather than null.
    /// </summary>
    private List<(GradingCriteria, GradingRecord, GradingKey)> _gradeCache = new();

    public StudentInCourseGradesViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
    }

    public void Init(Student student, Course course)
    {
        _student = student;
        _course = course;

        // Registered here rather than on activation, so a reload happens whether or not the
        // recipient is active. The load is not awaited.
        Messenger.Register<GradingCriteriaChangedMessage>(this, (r, m) => _ = LoadAsync());
    }

    public Student Student => _student;

    public Course Course => _course;

    public CourseMembership CourseMembership => _courseMembership;

    /// <summary>
    /// Every criterion of the course with this student's record and key, for the cumulative grades
    /// of the nodes.
    /// </summary>
    public List<(GradingCriteria, GradingRecord, GradingKey)> GradeCache => _gradeCache;

    /// <summary>
    /// Loaded on first access.
    /// </summary>
    public ObservableCollection<StudentInCourseGradeNodeViewModel> Nodes
    {
        get
        {
            if (_nodes == null)
            {
                // The empty collection returned now is replaced when the load finishes. The change
                // notice for Nodes then lets bindings pick up the new collection.
                _nodes = new ObservableCollection<StudentInCourseGradeNodeViewModel>();
                _ = LoadAsync();
            }

            return _nodes;
        }
    }

    public bool HasGrades => _nodes?.Count > 0;

    public async Task LoadAsync()
    {
        var nodes = await Task.Run(() =>
        {
            // Without a membership every record is null, yet the nodes still get one entry per
            // criterion.
            _courseMembership = _dataService.GetCourseMembership(_course, _student);
            IList<GradingCriteria> gradingCriterias = _dataService.GetGradingCriterias(_course);
            // The cache is rebuilt before the nodes are created, and the nodes read it later
            // through GradeCache.
            _gradeCache = gradingCriterias
                .Select(criteria => (criteria, _courseMembership == null ? null : _dataService.GetGradingRecord(criteria, _courseMembership), _dataService.GetGradingKey(criteria)))
                .ToList();

            return _gradeCache.Select(entry => _requestScopeFactory.CreateGradeNode(this, _course, _courseMembership, entry.Item1, entry.Item2, entry.Item3)).ToList();
        });

        // The collection is replaced rather than filled, so a reload swaps the whole collection.
        _nodes = new ObservableCollection<StudentInCourseGradeNodeViewModel>(nodes);
        OnPropertyChanged(nameof(Nodes));
        OnPropertyChanged(nameof(HasGrades));
    }
}

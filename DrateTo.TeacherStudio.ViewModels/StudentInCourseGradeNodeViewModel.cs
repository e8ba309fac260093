/*
 * One row of a student's grade tree for a course: one grading criterion with its record and key.
 * The grade shown is not read from the record. It is computed on each read from the parent's
 * GradeCache, so a category's value comes from its children unless a grade is stored on the
 * category itself. The two commands open dialogs that overwrite a category grade or remove such an
 * overwrite. Afterwards they make the parent reload, which replaces every node, this one included.
 * Init must run before any member is read.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One grading criterion in a student's grades of a course: its grade (a category's calculated
/// from its children unless overwritten by hand), weight and remark.
/// </summary>
public class StudentInCourseGradeNodeViewModel : ObservableObject
{
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IContentDialogService _contentDialogService;

    private StudentInCourseGradesViewModel _parent = null!;
    private Course _course = null!;
    private CourseMembership _courseMembership = null!;
    private GradingCriteria _gradingCriteria = null!;
    private GradingRecord? _gradingRecord;
    private GradingKey? _gradingKey;
    private GradingSystemEnum _gradingSystem;

    private AsyncRelayCommand? _overwriteGradeCommand;
    private AsyncRelayCommand? _removeOverwrittenGradeCommand;

    public StudentInCourseGradeNodeViewModel(ITeacherStudioSettingsService settingsService,
        IRequestScopeFactory requestScopeFactory, IContentDialogService contentDialogService)
    {
        _settingsService = settingsService;
        _requestScopeFactory = requestScopeFactory;
        _contentDialogService = contentDialogService;
    }

    /// <summary>
    /// The parent supplies the shared grade cache, and also the student for the overwrite dialog.
    /// </summary>
    public void Init(StudentInCourseGradesViewModel parent, Course course, CourseMembership membership,
        GradingCriteria criteria, GradingRecord? record, GradingKey? gradingKey)
    {
        _parent = parent;
        _course = course;
        _courseMembership = membership;
        _gradingCriteria = criteria;
        _gradingRecord = record;
        _gradingKey = gradingKey;
        _gradingSystem = criteria.gradingsystemFK.GetGradingSystem();
    }

    public GradingCriteria GradingCriteria => _gradingCriteria;

    public GradingRecord? GradingRecord => _gradingRecord;

    public CourseMembership CourseMembership => _courseMembership;

    public string Title => _gradingCriteria.title;

    public string Description => _gradingCriteria.description;

    public int Level => _gradingCriteria.Level;

    public int Weight => _gradingCriteria.weight;

    public bool IsCategory => _gradingCriteria.isCategory;

    public bool IsFinalScore => _gradingCriteria.IsFinalScore();

    public string Color => _course.courseColor;

    public string Remark => _gradingRecord?.remark ?? string.Empty;

    public bool HasRemark => !string.IsNullOrEmpty(Remark);

    /// <summary>
    /// Only a category with a grade entered on itself counts as overwritten.
    /// </summary>
    public bool IsOverwritten => IsCategory && _gradingRecord?.grade != null;

    /// <summary>
    /// "-" when there is no grade.
    /// </summary>
    public string DisplayGrade
    {
        get
        {
            // The same rounding behaviour is passed to the calculation and to the final rounding,
            // so the two agree.
            RoundingBehavior roundingBehavior = _settingsService.GetRoundingBehavior();
            double grade = _gradingSystem.GetCumulativeGrade(_courseMembership, _gradingCriteria, true, _parent.GradeCache,
                (GradeCalculationBehavior)_settingsService.GradeCalculationBehavior, roundingBehavior, _gradingKey);

            // The calculation reports a missing grade as MinValue or as negative infinity, and
            // both are shown as "-".
            if (grade == double.MinValue || grade == double.NegativeInfinity) return "-";

            return _gradingSystem.GetDisplayValue(_gradingSystem.GetRoundedGrade(grade, roundingBehavior));
        }
    }

    /// <summary>
    /// Runs the whole calculation again instead of reusing a stored result.
    /// </summary>
    public bool HasGrade => DisplayGrade != "-";

    /// <summary>
    /// Enabled only for categories. The grade view model is built for the parent's student, because
    /// this node holds only the membership.
    /// </summary>
    public AsyncRelayCommand OverwriteGradeCommand => _overwriteGradeCommand ??= new AsyncRelayCommand(async () =>
    {
        GradeViewModel grade = _requestScopeFactory.CreateGrade(_course, _parent.Student, _gradingCriteria);
        await _contentDialogService.ShowAsync(grade, Resources.OverwriteGrade, "OverwriteGradeTemplate", Resources.Cancel);
        // Reloading builds all nodes again from fresh data, so this node is discarded afterwards.
        await _parent.LoadAsync();
    }, () => IsCategory);

    /// <summary>
    /// Enabled only when the category carries its own grade. The dialog's remove button runs the
    /// confirm command of the removal view model.
    /// </summary>
    public AsyncRelayCommand RemoveOverwrittenGradeCommand => _removeOverwrittenGradeCommand ??= new AsyncRelayCommand(async () =>
    {
        RemoveOverwrittenGradeViewModel remove = _requestScopeFactory.CreateRemoveOverwrittenGrade(_courseMembership, _gradingCriteria);
        await _contentDialogService.ShowAsync(remove, Resources.OverwriteGrade, "RemoveOverwrittenGradeTemplate", Resources.Remove,
            remove.ConfirmRemoveOverwrittenGradeCommand, Resources.Cancel, null);
        await _parent.LoadAsync();
    }, () => IsOverwritten);
}

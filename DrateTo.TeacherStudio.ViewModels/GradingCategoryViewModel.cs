/*
 * Wraps one grading criterion, a category or a single grade item, as a node in a course's grading
 * tree for one student and appointment. The constructor only stores services and registers for
 * messenger messages; Init must run before almost any property is read, because most of them read
 * the criterion. Child and grade lookups go to the data service on every read. Edits to the
 * criterion arrive as messages matched by id, and a change of the show-all-grades setting
 * re-raises visibility.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System;
using System.Collections.Generic;
using System.Linq;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
#pragma warning disable IDE0065
using CommunityToolkit.Mvvm.Input;
#pragma warning restore IDE0065
using CommunityToolkit.Mvvm.Messaging;

public class GradingCategoryViewModel : ObservableRecipient
{
    readonly IDataService _dataService;
    readonly IRequestScopeFactory _requestScopeFactory;
    readonly ITeacherStudioSettingsService _settingsService;
    readonly IContentDialogService _contentDialogService;
    readonly ICommandService _commandService;

    GradingCriteria _gradingCriteria;
    GradingTreeViewModel _tree;
    GradingCategoryViewModel _parent;
    protected Course _course;
    Appointment _appointment;
    Student _student;
    GradeViewModel _grade;
    List<MenuItemViewModel> _menuItems = null;

    #region Constructors
    public GradingCategoryViewModel(
        IDataService dataService,
        ITeacherStudioSettingsService settingsService,
        IContentDialogService contentDialogService,
        IRequestScopeFactory requestScopeFactory,
        ICommandService commandService)
    {
        _dataService = dataService;
        _settingsService = settingsService;
        _contentDialogService = contentDialogService;
        _requestScopeFactory = requestScopeFactory;
        _commandService = commandService;

        // Registration happens in the constructor, so messages reach the instance from creation
        // on, also before Init has set the criterion.
        Messenger.Register<GradingCriteriaChangedMessage>(this, (r, m) => GradingCriteriaChangedMessageReceived(m));
        Messenger.Register<ShowAllGradesChangedMessage>(this, (r, m) => ShowAllGradesChangedMessageReceived(m));
    }
    #endregion

    #region Methodes
    public virtual void Init(GradingCriteria gradingCriteria, Course course, GradingTreeViewModel tree, GradingCategoryViewModel parent, Appointment appointment, Student student)
    {
        // Only the criterion is checked for null; the course, tree, parent, appointment and
        // student may be null, but Color and HasGrade read the course.
        _gradingCriteria = gradingCriteria ?? throw new ArgumentNullException("GradingCriteria");
        _course = course;
        _tree = tree;
        _parent = parent;
        _appointment = appointment;
        _student = student;
    }

    /// <summary>
    /// The base node offers no menu entries; derived view models override this to add their own.
    /// </summary>
    public virtual List<MenuItemViewModel> MenuItems
    {
        get
        {
            return [];
        }
    }
    #endregion

    public string Color { get { return _course.courseColor; } }

    public ICommandService CommandService { get { return _commandService; } }

    public IContentDialogService ContentDialogService { get { return _contentDialogService; } }

    /// <summary>
    /// Can't see in Overview when its not a Category and ShowAllGrades is false
    /// </summary>
    public bool IsVisibleInOverview => IsCategory || _settingsService.ShowAllGrades;

    public GradingTreeViewModel Tree
    {
        get { return _tree; }
    }

    public IRequestScopeFactory RequestScopeFactory { get { return _requestScopeFactory; } }

    public Course Course { get { return _course; } set { _course = value; } }

    public Student Student { get { return _student; } }

    /// <summary>
    /// A category may hold grade items only while it has no subcategories, and the final score
    /// never takes grades.
    /// </summary>
    public bool CanAddGrades { get { return !IsFinalScore && IsCategory && !HasSubCategories; } }

    public bool CanAddCategories
    {
        get
        {
            if (IsCategory)
            {
                // Counts non-category children, so a category with two subcategories and no grade
                // items returns true, while one grade item below it makes this false.
                return _dataService.GetGradingCriterias(_gradingCriteria).Where(gradingCriteria => !gradingCriteria.isCategory).Count() <= 0;
            }
            return false;
        }
    }

    public IDataService DataService
    {
        get
        {
            return _dataService;
        }
    }

    public GradingCriteria GradingCriteria
    {
        get { return _gradingCriteria; }
        set { _gradingCriteria = value; }
    }

    public virtual string DisplayTitle { get { return Title; } }

    public virtual string Title
    {
        get { return _gradingCriteria.title; }
        // The base node is read-only; overrides of these virtual properties decide whether editing
        // is possible.
        set { throw new NotSupportedException("Title"); }
    }

    public string IndentedTitle
    {
        get
        {
            string str = "";
            // Adds one space per ancestor, so a node two levels deep yields two spaces followed by
            // the title.
            for (int i = 0; i < IndentationLevel; i++)
            {
                str += " ";
            }
            str += Title;

            return str;
        }
    }

    public bool IsCategory { get { return _gradingCriteria.isCategory; } }

    public virtual GradingSystemEnum GradingSystem
    {
        get
        {
            return _gradingCriteria.gradingsystemFK.GetGradingSystem();
        }
        set
        {
            throw new NotSupportedException("GradingSystem only writable on FinalScore");
        }
    }

    public virtual GradingCategoryViewModel Parent
    {
        get { return _parent; }
        set { SetProperty(ref _parent, value); }
    }

    /// <summary>
    /// Each read creates a new add-grade view model through the factory; nothing is cached.
    /// </summary>
    public AddGradeViewModel AddGrade { get => RequestScopeFactory.CreateAddGrade(Tree, this, _appointment); }

    /// <summary>
    /// Queries the data service on every read.
    /// </summary>
    public bool HasSubCategories { get { return _dataService.GetGradingCriterias(_gradingCriteria).Where(gradingCriteria => gradingCriteria.isCategory).Count() > 0; } }

    public Guid Id { get; set; }

    /// <summary>
    /// A root node, which has no parent, reports Guid.Empty.
    /// </summary>
    public Guid ParentId { get { return Parent is null ? Guid.Empty : Parent.Id; } }

    public virtual string Description
    {
        get
        {
            if (!IsFinalScore)
            {
                return _gradingCriteria.description;
            }
            else
            {
                // For the final score, the grading system's title appears in place of a stored
                // description.
                return Resources.GradingSystem + ": " + GradingSystem.GetTitle();
            }
        }
        set { throw new NotSupportedException("Description"); }
    }

    public virtual string DisplayDescription { get { return Description; } }

    public int? DisplayWeight { get { return this.Weight; } }

    public virtual int? Weight
    {
        get { return _gradingCriteria.weight; }
        set { throw new NotSupportedException("Weight"); }
    }

    public virtual bool IsFinalScore
    {
        get { return false; }
    }

    public string WeightText
    {
        // Nullable weight: with no weight set, ToString yields an empty string, so only the label
        // and colon remain.
        get { return IsFinalScore ? string.Empty : Resources.Weight + ": " + Weight.ToString(); }
    }

    public int IndentationLevel
    {
        get
        {
            // Counts ancestors by walking Parent up to a node without a parent, so a root returns
            // 0. This relies on the chain ending.
            int i = 0;
            var current = this;

            while (current.Parent is not null)
            {
                current = current.Parent;
                i++;
            }

            return i;
        }
    }

    public bool HasGrade
    {
        get
        {
            // Gives false when the student has no membership in the course, when no record exists
            // for this criterion, or when the record holds no grade value.
            var courseMembership = _dataService.GetCourseMembership(_course, _student);

            if (courseMembership is not null)
            {
                var gradingRecord = _dataService.GetGradingRecord(_gradingCriteria, courseMembership);

                return gradingRecord is not null ? gradingRecord.grade.HasValue : false;
            }

            return false;
        }
    }

    public bool HasGrades { get { return false; } }

    /// <summary>
    /// Created on first read and then reused for the lifetime of this node.
    /// </summary>
    public GradeViewModel Grade => _grade ??= _requestScopeFactory.CreateGrade(_course, _student, _gradingCriteria);

    public Appointment Appointment { get => _appointment; }

    public bool IsBeneath(GradingCategoryViewModel parent)
    {
        var current = this;

        // Compares each ancestor by reference and never the node itself; a null argument or a root
        // node gives false.
        while (current.Parent is not null)
        {
            if (current.Parent == parent)
            {
                return true;
            }
            current = current.Parent;
        }

        return false;
    }

    public void UpdateIndentationLevel()
    {
        // IndentationLevel is computed, and setting Parent only raises Parent, so callers that
        // move a node call this to refresh bindings.
        OnPropertyChanged(nameof(IndentationLevel));
    }

    void GradingCriteriaChangedMessageReceived(GradingCriteriaChangedMessage msg)
    {
        // Matches by id and copies the message's values into the held criterion instead of
        // replacing the reference.
        if (msg.GradingCriteria.id == _gradingCriteria.id)
        {
            _gradingCriteria.Assign(msg.GradingCriteria);

            // Raises the Display properties and the texts the tree binds; bindings to Title,
            // Weight or Description directly are not notified.
            OnPropertyChanged(nameof(DisplayWeight));
            OnPropertyChanged(nameof(DisplayTitle));
            OnPropertyChanged(nameof(DisplayDescription));
            OnPropertyChanged(nameof(IndentedTitle));
            OnPropertyChanged(nameof(WeightText));
        }
    }

    void ShowAllGradesChangedMessageReceived(ShowAllGradesChangedMessage obj)
    {
        OnPropertyChanged(nameof(IsVisibleInOverview));
    }

    public override string ToString()
    {
        return DisplayTitle;
    }
}

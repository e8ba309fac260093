/*
 * Builds the flat, depth-first list of grading nodes for one course and keeps it in step with
 * added and deleted categories. Init stores the context and drops the list, and Categories then
 * builds it lazily from the grading data service's tree. The root is created through
 * CreateFinalScoreEdit and each other node through CreateGradingCategoryEdit with its parent.
 * Messenger messages sent with the tokens "ChildGradingCategoryAdded" and "DeleteGradingCategory"
 * insert or remove nodes in place, and each change raises AllGradingCategoriesFlat, which copies
 * Categories on every read.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;

/// <summary>
/// The grading tree of a course (GradingTreeView): one node per criterion below the final score,
/// in tree order. Categories added by AddChildGradingCategory/AddGrade arrive through the
/// "ChildGradingCategoryAdded" message and are inserted below their parent.
/// </summary>
public class GradingTreeViewModel : ObservableRecipient
{
    readonly IGradingDataService _gradingDataService;
    readonly IDataService _dataService;
    readonly IRequestScopeFactory _requestScopeFactory;

    Course _course;
    bool _isNew;
    GradingMode _gradingMode;
    Appointment? _appointment;
    Student? _student;
    ObservableCollection<GradingCategoryViewModel> _categories;

    public GradingTreeViewModel(IGradingDataService gradingDataService, IDataService dataService, IRequestScopeFactory requestScopeFactory)
    {
        _gradingDataService = gradingDataService;
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;

        // The string token limits each handler to messages sent with that token; every tree
        // receives them, so the handlers check the node's Tree.
        Messenger.Register<GradingTreeViewModel, EditGradingCategoryViewModel, string>(this, "ChildGradingCategoryAdded", (r, m) => r.ChildGradingCategoryAdded(m));
        Messenger.Register<GradingTreeViewModel, EditGradingCategoryViewModel, string>(this, "DeleteGradingCategory", (r, m) => r.GradingCategoryDeleted(m));
    }

    public void Init(Course course, bool isNew, GradingMode gradingMode, Appointment? appointment, Student? student)
    {
        _course = course;
        _isNew = isNew;
        _gradingMode = gradingMode;
        _appointment = appointment;
        _student = student;
        // The next read of Categories builds the list again for the new context.
        _categories = null;
    }

    public Course Course => _course;

    public bool IsNew => _isNew;

    public GradingMode GradingMode => _gradingMode;

    public Appointment? Appointment => _appointment;

    public Student? Student => _student;

    /// <summary>
    /// Asked of the data service on each read.
    /// </summary>
    public GradingSystemEnum GradingSystem => _dataService.GetGradingSystem(_course);

    /// <summary>
    /// The final score (root) first, then every node depth first.
    /// </summary>
    public ObservableCollection<GradingCategoryViewModel> Categories => _categories ??= LoadCategories();

    /// <summary>
    /// A new list on every read, so a binding that reads it again after OnPropertyChanged gets the
    /// current nodes.
    /// </summary>
    public List<GradingCategoryViewModel> AllGradingCategoriesFlat => Categories.ToList();

    public void Reload()
    {
        _categories = null;
        OnPropertyChanged(nameof(Categories));
        OnPropertyChanged(nameof(AllGradingCategoriesFlat));
    }

    ObservableCollection<GradingCategoryViewModel> LoadCategories()
    {
        var categories = new ObservableCollection<GradingCategoryViewModel>();
        // The cached tree does not know of criteria added or moved since it was built.
        _gradingDataService.Invalidate();
        var tree = _gradingDataService.GetCourseGradingTree(_course);
        if (tree?.GradingRoot == null)
        {
            // This empty list is still cached by the Categories getter until Init or Reload.
            return categories;
        }

        var root = _requestScopeFactory.CreateFinalScoreEdit(tree.GradingRoot.GradingCriteria, _course, this, _appointment, _student);
        categories.Add(root);
        AddChildren(categories, tree.GradingRoot, root);
        return categories;
    }

    /// <summary>
    /// Pre-order: a node is added before its children, e.g. root R with children A (which has child
    /// A1) and B gives R, A, A1, B.
    /// </summary>
    void AddChildren(ObservableCollection<GradingCategoryViewModel> categories, GradingCriteriaAggregate node, GradingCategoryViewModel parent)
    {
        foreach (var child in node.Children)
        {
            var viewModel = _requestScopeFactory.CreateGradingCategoryEdit(child.GradingCriteria, _course, this, parent, _appointment, _student);
            categories.Add(viewModel);
            AddChildren(categories, child, viewModel);
        }
    }

    void GradingCategoryDeleted(GradingCategoryViewModel category)
    {
        // Nodes of another tree, or a tree whose list is not built yet, need no change here; the
        // next build reads the data service anyway.
        if (category.Tree != this || _categories == null)
        {
            return;
        }

        // Copied with ToList so the collection is not changed while it is being enumerated; the
        // deleted node goes together with every node beneath it.
        foreach (var node in _categories.Where(node => node == category || node.IsBeneath(category)).ToList())
        {
            _categories.Remove(node);
        }
        OnPropertyChanged(nameof(AllGradingCategoriesFlat));
    }

    void ChildGradingCategoryAdded(GradingCategoryViewModel category)
    {
        if (category.Tree != this || _categories == null)
        {
            return;
        }

        // Behind the parent's last descendant, so the flat list keeps its tree order.
        int index = _categories.Count;
        if (category.Parent != null)
        {
            int parentIndex = _categories.IndexOf(category.Parent);
            if (parentIndex >= 0)
            {
                index = parentIndex + 1;
                // Example: in R, A, A1, B a new child of A finds A at 1, skips A1 at 2 and stops
                // at B, so it lands at 3. A null or unlisted parent leaves the index at the end.
                while (index < _categories.Count && _categories[index].IsBeneath(category.Parent))
                {
                    index++;
                }
            }
        }
        _categories.Insert(index, category);
        OnPropertyChanged(nameof(AllGradingCategoriesFlat));
    }
}

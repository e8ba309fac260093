/*
 * Turns a grading-tree node into an editable one. Init copies the criterion's title, description
 * and weight into fields that the overridden properties read and write, so edits stay local.
 * ConfirmChangesCommandExecute later sends them, with the chosen parent and grading system, to the
 * command service. MenuItems builds the node's context menu, whose dialogs use this view model and
 * its commands. DeleteCommand confirms, deletes and announces the removal.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using System.Collections.Generic;
using System.Linq;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

/// <summary>
/// A grading-tree node whose title, description and weight can be edited (grading tree, weight
/// dialog "EditGradingCriteriaWeightTemplate"). Edits stay in the view model until
/// ConfirmChangesCommand stores them.
/// </summary>
public class EditGradingCategoryViewModel : GradingCategoryViewModel
{
    string _title;
    string _description;
    int? _weight;

    public EditGradingCategoryViewModel(
        IDataService dataService,
        ITeacherStudioSettingsService settingsService,
        IContentDialogService contentDialogService,
        IRequestScopeFactory requestScopeFactory,
        ICommandService commandService)
        : base(dataService, settingsService, contentDialogService, requestScopeFactory, commandService)
    {
    }

    public override void Init(GradingCriteria gradingCriteria, Course course, GradingTreeViewModel tree, GradingCategoryViewModel parent, Appointment appointment, Student student)
    {
        base.Init(gradingCriteria, course, tree, parent, appointment, student);
        _title = gradingCriteria.title;
        _description = gradingCriteria.description;
        _weight = gradingCriteria.weight;
    }

    public override string Title
    {
        get => _title;
        set => SetProperty(ref _title, value);
    }

    public override string Description
    {
        // On the final score the getter returns the base description, and whatever was written to
        // _description is not shown.
        get => IsFinalScore ? base.Description : _description;
        set => SetProperty(ref _description, value);
    }

    public override int? Weight
    {
        get => _weight;
        // Nullable. A cleared weight is saved as 0 by ConfirmChangesCommandExecute.
        set => SetProperty(ref _weight, value);
    }

    /// <summary>
    /// The node's menu in the grading tree: add a category or a grade below it, change its weight
    /// (or, on the final score, its grading system), delete it.
    /// </summary>
    public override List<MenuItemViewModel> MenuItems
    {
        get
        {
            // A new list with new commands is built on every read, so it reflects
            // CanAddCategories, CanAddGrades and IsFinalScore at that moment.
            var items = new List<MenuItemViewModel>();
            if (CanAddCategories)
            {
                items.Add(new MenuItemViewModel(Resources.AddGradingCategory, new AsyncRelayCommand(async () =>
                {
                    // Each click creates a fresh child view model through the request scope
                    // factory, with this node as its parent.
                    var add = RequestScopeFactory.CreateAddChildGradingCategory(Course, Tree, this, Appointment);
                    await ContentDialogService.ShowAsync(add, add.HeaderTitle, "CreateGradingCriteriaTemplate",
                        Resources.Add, add.ConfirmCommand, Resources.Cancel);
                })));
            }
            if (CanAddGrades)
            {
                items.Add(new MenuItemViewModel(Resources.AddGrade, new AsyncRelayCommand(async () =>
                {
                    var add = AddGrade;
                    await ContentDialogService.ShowAsync(add, add.HeaderTitle, "CreateGradingCriteriaTemplate",
                        Resources.Add, add.ConfirmCommand, Resources.Cancel);
                })));
            }
            // The final score gets no title edit and no delete. Its next entry opens the
            // grading-system dialog instead of the weight dialog.
            if (!IsFinalScore)
            {
                items.Add(new MenuItemViewModel(Resources.Edit, new AsyncRelayCommand(() =>
                    ContentDialogService.ShowAsync(this, Title, "EditGradingCriteriaTemplate", Resources.Change, ConfirmChangesCommand, Resources.Cancel))));
            }
            items.Add(IsFinalScore
                ? new MenuItemViewModel(Resources.GradingSystem, new AsyncRelayCommand(() =>
                    ContentDialogService.ShowAsync(this, Title, "EditFinalScoreTemplate", Resources.Change, ConfirmChangesCommand, Resources.Cancel)))
                : new MenuItemViewModel(Resources.ChangeWeight, new AsyncRelayCommand(() =>
                    ContentDialogService.ShowAsync(this, Title, "EditGradingCriteriaWeightTemplate", Resources.Change, ConfirmChangesCommand, Resources.Cancel))));
            if (!IsFinalScore)
            {
                items.Add(new MenuItemViewModel(Resources.Delete, DeleteCommand));
            }
            return items;
        }
    }

    /// <summary>
    /// Filled from the data service on first read and then kept for this view model's lifetime.
    /// </summary>
    IList<GradingCriteria> _gradingCategories;
    GradingCriteria _selectedParentCategory;

    /// <summary>
    /// The categories the edit dialog offers as the criterion's parent; choosing another one moves it.
    /// </summary>
    public IList<GradingCriteria> GradingCategories => _gradingCategories ??= DataService.GetPossibleParents(Course, GradingCriteria);

    /// <summary>
    /// Short-circuits for the final score, so GradingCategories is never queried there.
    /// </summary>
    public bool HasGradingCategories => !IsFinalScore && GradingCategories.Count > 0;

    public GradingCriteria SelectedParentCategory
    {
        // Until the user picks, this falls back to the entry whose id equals the stored parent
        // key. The dialog thus shows the current parent while _selectedParentCategory stays null
        // and no move is made.
        get => _selectedParentCategory ?? GradingCategories.FirstOrDefault(category => category.id == GradingCriteria.gradingcriteriaFK);
        set => SetProperty(ref _selectedParentCategory, value);
    }

    RelayCommand _confirmChangesCommand;
    public RelayCommand ConfirmChangesCommand => _confirmChangesCommand ??= new RelayCommand(ConfirmChangesCommandExecute);

    protected virtual async void ConfirmChangesCommandExecute()
    {
        // The parent id is chosen in this order: the user's pick, the parent node's criterion, the
        // stored key, else 0. For example, with no pick and a parent node whose criterion id is 7,
        // the result is 7; a root node with a null key gives 0.
        int parentId = _selectedParentCategory?.id ?? Parent?.GradingCriteria.id ?? GradingCriteria.gradingcriteriaFK.GetValueOrDefault();
        // A null Weight becomes 0. The grading system comes through the virtual GradingSystem
        // property.
        var gradingCriteria = await CommandService.EditGradingCategory(GradingCriteria.id, Title, Description, parentId, GradingSystem, Weight.GetValueOrDefault());
        // A null result sends nothing and leaves the tree as it is.
        if (gradingCriteria != null)
        {
            Messenger.Send(new GradingCriteriaChangedMessage(gradingCriteria));
            // A node given a parent in the edit dialog stands below it once the tree is built anew.
            if (_selectedParentCategory != null)
            {
                Tree?.Reload();
            }
        }
    }

    RelayCommand _deleteCommand;
    /// <summary>
    /// CanExecute also excludes the final score, besides the menu not listing Delete for it.
    /// </summary>
    public RelayCommand DeleteCommand => _deleteCommand ??= new RelayCommand(DeleteCommandExecute, () => !IsFinalScore);

    async void DeleteCommandExecute()
    {
        // The question names the current Title, which may hold an unconfirmed edit.
        var dialogResult = await ContentDialogService.ShowConfirmationDialog(
            Resources.RemoveGradeHeader,
            string.Format(Resources.RemoveGradingCriteriaMessage, Title),
            Resources.Delete,
            Resources.Cancel);
        if (dialogResult == DialogResult.Primary)
        {
            await CommandService.DeleteGrading(GradingCriteria.id);
            // Sends this view model itself on the string token DeleteGradingCategory, so only
            // recipients registered for that token receive it. It goes out only after the delete
            // has finished.
            Messenger.Send(this, "DeleteGradingCategory");
        }
    }
}

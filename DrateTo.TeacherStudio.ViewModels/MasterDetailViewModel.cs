/*
 * Generic master-detail list state. It holds the full Items list, a filtered and sorted copy in
 * FilteredItems, the selected item, and a Detail view model built for that item. Refresh sorts
 * Items, applies Filter, rebuilds FilteredItems, optionally restores the previous selection, then
 * raises OnRefreshFinished; Search, Sort, choosing a filter and AddItem all go through it. Items
 * must be assigned before Refresh, which dereferences it. Subclasses supply sorting, filtering,
 * detail creation and item creation through virtual methods, and every capability flag defaults to
 * false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

public class MasterDetailViewModel<TItemModel,TItemViewModel,TDetailViewModel,TSortingViewModel> 
    : ObservableRecipient, IMasterDetail where TDetailViewModel : IDetail where TSortingViewModel : ISorting
{
    private ObservableCollection<TItemViewModel> _filteredItems;
    /// <summary>
    /// Last non-null selection. Refresh uses it to reselect the same item after the list is
    /// rebuilt, even if SelectedItem was set to null in between.
    /// </summary>
    private TItemViewModel _previousSelectedItem;
    private TItemViewModel _selectedItem;
    private IDetail _detail;
    private TSortingViewModel _sorting;
    private ObservableCollection<ItemFilterViewModel> _filters;
    private ItemFilterViewModel _selectedFilter;
    private string _query;
    private ListViewSelectionMode _listViewSelectionMode = ListViewSelectionMode.Single;
    /// <summary>
    /// Items checked while in multiple selection mode, tracked separately from SelectedItem. This
    /// list drives whether delete is enabled.
    /// </summary>
    private List<TItemViewModel> _multiSelectedItems = new List<TItemViewModel>();
    public MasterDetailViewModel()
    {
        _filteredItems = new ObservableCollection<TItemViewModel>();
        _filters = new ObservableCollection<ItemFilterViewModel>();
    }

    protected List<TItemViewModel> MultiSelectedItems => _multiSelectedItems;

    public virtual bool IsFilteringAvailable => false;
    public virtual bool IsSortingAvailable => false;
    public virtual bool IsSearchingAvailable => false;

    public virtual bool IsMultiselectionAvailable => false;

    public ResourcesInstance LocalizedStrings => ResourcesInstance.Instance;

    public ObservableCollection<ItemFilterViewModel> Filters
    {
        get => _filters;
        set => SetProperty(ref _filters, value);
    }

    public ItemFilterViewModel SelectedFilter
    {
        get => _selectedFilter;
        set
        {
            // Setting the same filter again is ignored. Only a non-null filter triggers a refresh,
            // so clearing the filter does not rebuild the list.
            if (_selectedFilter == value)
                return;
            SetProperty(ref _selectedFilter, value);
            if (_selectedFilter != null)
                Refresh(true);
        }
    }

    public string Query
    {
        get => _query;
        set
        {
            // Only stores the text and notifies; re-filtering happens through Search.
            SetProperty(ref _query, value);
        }
    }

    public List<TItemViewModel> Items { get; set; }
    
    public ObservableCollection<TItemViewModel> FilteredItems
    {
        get => _filteredItems;
        set => SetProperty(ref _filteredItems, value);
    }

    public TItemViewModel SelectedItem
    {
        get => _selectedItem;
        set
        {
            // SetProperty returns false for the same value, so reselecting the current item does
            // not rebuild Detail.
            if (!SetProperty(ref _selectedItem, value))
                return;
            SelectedItemChanged();
            if (_selectedItem != null)
                _previousSelectedItem = _selectedItem;
        }
    }

    public IDetail Detail
    {
        get => _detail;
        set => SetProperty(ref _detail, value);
    }

    public ISorting  Sorting
    {
        get
        {
            // Created on first read through the subclass's CreateSorting and then cached.
            if(_sorting == null)
                _sorting = CreateSorting();
            return _sorting;
        }
    }

    public ListViewSelectionMode ListViewSelectionMode
    {
        get => _listViewSelectionMode;
        set => SetProperty(ref _listViewSelectionMode, value);
    }

    public bool IsMultiSelectionActive => _listViewSelectionMode == ListViewSelectionMode.Multiple;

    public string SelectionModeButtonText => IsMultiSelectionActive ? Resources.Cancel : Resources.Select;

    public event EventHandler OnRefreshFinished;

    private RelayCommand _toggleSelectionCommand;
    public RelayCommand ToggleSelectionCommand => _toggleSelectionCommand ?? (_toggleSelectionCommand = new RelayCommand(ToggleSelectionCommandExecute));

    private void ToggleSelectionCommandExecute()
    {
        ToggleSelection();
    }

    /// <summary>
    /// The ListViewSelectionMode setter notifies only that property, so the derived
    /// IsMultiSelectionActive and SelectionModeButtonText are raised explicitly afterwards.
    /// </summary>
    protected void ToggleSelection()
    {
        if (IsMultiSelectionActive)
        {
            ListViewSelectionMode = ListViewSelectionMode.Single;
        }
        else
        {
            ListViewSelectionMode = ListViewSelectionMode.Multiple;
        }

        OnPropertyChanged(nameof(IsMultiSelectionActive));
        OnPropertyChanged(nameof(SelectionModeButtonText));
    }

    private RelayCommand _deleteSelectedStudentsCommand;
    /// <summary>
    /// Enabled only while at least one item is multi-selected. AddItemsToMultiSelection and
    /// RemoveItemsFromMultiSelection re-raise CanExecuteChanged after each change.
    /// </summary>
    public RelayCommand DeleteSelectedItemsCommand => _deleteSelectedStudentsCommand ?? (_deleteSelectedStudentsCommand = new RelayCommand(DeleteSelectedItemsCommandExecute, CanDeleteSelectedStudents));

    private bool CanDeleteSelectedStudents()
    {
        return _multiSelectedItems.Count > 0;
    }

    protected virtual void DeleteSelectedItemsCommandExecute()
    {
        throw new NotImplementedException("DeleteSelectedItemsCommand has not been implemented");
    }

    private RelayCommand _addItemCommand;
    public RelayCommand AddItemCommand => _addItemCommand ?? (_addItemCommand = new RelayCommand(AddItemCommandExecute));

    protected virtual void AddItemCommandExecute()
    {
        throw new NotImplementedException("AddItemCommandExecute");
    }

    public Task Search(string queryText)
    {
        // Writes the field directly, so no PropertyChanged is raised for Query. The refresh runs
        // synchronously and the returned task is already complete.
        _query = queryText;
        Refresh(true);
        return Task.CompletedTask;
    }

    public virtual Task LoadItems()
    {
        // The base implementation only empties Items and tolerates a null list.
        Items?.Clear();
        return Task.CompletedTask;
    }

    protected virtual void SelectedItemChanged()
    {
        // With nothing selected, Detail is reset to the default detail value rather than built.
        if (_selectedItem == null)
        {
            Detail = default(TDetailViewModel);
            return;
        }

        Detail = CreateDetail(_selectedItem);
    }

    protected virtual TDetailViewModel CreateDetail(TItemViewModel itemViewModel)
    {
        throw new NotImplementedException();
    }

    protected virtual TSortingViewModel CreateSorting()
    {
        throw new NotImplementedException();
    }

    public virtual Task Refresh(bool restoreSelection)
    {
        // Items is replaced by the sorted list before filtering, so FilteredItems keeps the sort
        // order.
        Items = SortItems(Items);

        IEnumerable<TItemViewModel> filteredItems = 
            Items.Where(item => Filter(item));

        // A new collection is created on each refresh, so the view is notified through
        // PropertyChanged for FilteredItems rather than through collection-change events.
        FilteredItems = new ObservableCollection<TItemViewModel>(filteredItems);

        if (restoreSelection)
        {
            // If the previous item B is hidden by the filter, the first filtered item is selected.
            // If nothing passes the filter, SelectedItem becomes null and Detail is cleared.
            if (_previousSelectedItem != null && FilteredItems.Contains(_previousSelectedItem))
                SelectedItem = _previousSelectedItem;
            else
                SelectedItem = FilteredItems.FirstOrDefault();
        }

        OnRefreshFinished?.Invoke(this, EventArgs.Empty);

        return Task.CompletedTask;
    }

    protected virtual bool Filter(TItemViewModel  item)
    {
        throw new NotImplementedException();
    }

    public Task Sort()
    {
        return Refresh(true);
    }

    protected virtual List<TItemViewModel> SortItems(List<TItemViewModel> items)
    {
        throw new NotImplementedException();
    }

    public virtual void SelectNextItem()
    {
        // IndexOf gives -1 when nothing is selected, so a non-empty list then moves to index 0. On
        // the last item, nothing changes.
        var selectedStudentIndex = _filteredItems.IndexOf(SelectedItem);
        if (selectedStudentIndex < _filteredItems.Count - 1)
            SelectedItem = _filteredItems[selectedStudentIndex + 1];
    }

    public virtual void SelectPreviousItem()
    {
        // With no selection (-1) or the first item selected (0), the check fails and the selection
        // stays as it is.
        var selectedStudentIndex = _filteredItems.IndexOf(SelectedItem);
        if (selectedStudentIndex > 0)
            SelectedItem = _filteredItems[selectedStudentIndex - 1];
    }

    public void AddItemsToMultiSelection(System.Collections.Generic.IList<object> items)
    {
        // Cast throws InvalidCastException for an item that is not a TItemViewModel. Items already
        // in the list are added again.
        _multiSelectedItems.AddRange(items.Cast<TItemViewModel>());
        DeleteSelectedItemsCommand.NotifyCanExecuteChanged();
    }

    public void RemoveItemsFromMultiSelection(System.Collections.Generic.IList<object> items)
    {
        if (items == null)
            return;
        // Remove takes only the first matching occurrence and ignores items that are not in the
        // list.
        for (var index = items.Count - 1; index >= 0; index--)
            _multiSelectedItems.Remove((TItemViewModel)items[index]);
        DeleteSelectedItemsCommand.NotifyCanExecuteChanged();
    }

    public void AddItem(object item)
    {
        // Only a TItemModel is accepted; any other object causes NotSupportedException.
        if (item is TItemModel model)
        {
            var itemViewModel = CreateItemViewModel(model);
            Items.Add(itemViewModel);
            // Refreshing without restoring selection lets the new item be selected explicitly
            // afterwards. It becomes selected even if the filter keeps it out of FilteredItems.
            Refresh(false);
            SelectedItem = itemViewModel;
        }
        else
            throw new NotSupportedException("AddItem");
    }

    protected virtual TItemViewModel CreateItemViewModel(TItemModel model)
    {
        throw new NotImplementedException("CreateItemViewModel");
    }
}

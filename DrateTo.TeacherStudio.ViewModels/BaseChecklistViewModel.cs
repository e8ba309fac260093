using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A list on the checklists page (student checklist, to-do list or attendance list): its items,
/// how many of them are done, and where it sorts.
/// </summary>
public abstract class BaseChecklistViewModel : ObservableRecipient
{
    private List<BaseChecklistItemViewModel> _items = new();
    private int _completeCount;

    protected BaseChecklistViewModel(IDataService dataService, IDispatcherService dispatcherService,
        IRequestScopeFactory requestScopeFactory, ICommandService commandService)
    {
        DataService = dataService;
        DispatcherService = dispatcherService;
        RequestScopeFactory = requestScopeFactory;
        CommandService = commandService;
    }

    protected IDataService DataService { get; }

    protected IDispatcherService DispatcherService { get; }

    protected IRequestScopeFactory RequestScopeFactory { get; }

    protected ICommandService CommandService { get; }

    public Course? Course { get; protected set; }

    public abstract string Title { get; }

    /// <summary>
    /// The date the list belongs to; lists are ordered by it.
    /// </summary>
    public abstract DateTime SortCriteria { get; }

    public List<BaseChecklistItemViewModel> Items
    {
        get => _items;
        private set => SetProperty(ref _items, value);
    }

    public int CompleteCount
    {
        get => _completeCount;
        private set => SetProperty(ref _completeCount, value);
    }

    public int Count => Items.Count;

    /// <summary>
    /// The actions offered in the list's header; none unless the list can be edited.
    /// </summary>
    public virtual List<MenuItemViewModel> MenuItems => new();

    public bool HasMenuItems => MenuItems.Count > 0;

    /// <summary>
    /// Creates the items off the UI thread and sets them on it.
    /// </summary>
    public async Task DispatchLoadItems()
    {
        var items = await Task.Run(LoadItems);
        await DispatcherService.Invoke(() =>
        {
            Items = items;
            OnPropertyChanged(nameof(Count));
            UpdateCompleteCount();
            return Task.FromResult(true);
        });
    }

    protected abstract List<BaseChecklistItemViewModel> LoadItems();

    public void UpdateCompleteCount()
    {
        CompleteCount = Items.Count(item => item.IsChecked);
    }

    /// <summary>
    /// Saves every item's pending change.
    /// </summary>
    public async Task SaveChanges()
    {
        foreach (var item in Items)
        {
            await item.SaveChanges();
        }
    }
}

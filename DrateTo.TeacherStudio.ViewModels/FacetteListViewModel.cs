/*
 * Base for a navigable list of items whose facets follow the selected item. Subclasses supply the
 * items through GetItems and the first selection through SetInitialSelectedItem. LoadItems runs
 * these steps one load at a time behind a single-slot semaphore. Setting SelectedItem runs the
 * UpdateSelectedItem hook, refreshes the next and previous commands, and then passes the selection
 * to every facet. The next and previous commands step through Items by index on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public partial class FacetteListViewModel(
    IDataService dataService,
    INavigationService navigationService,
    IRequestScopeFactory requestScopeFactory,
    IDispatcherService dispatcherService,
    ICommandService commandService)
    : ObservableRecipient, INavigationViewModel
{
    private readonly ICommandService _commandService = commandService;
    private readonly IDataService _dataService = dataService;
    private readonly IDispatcherService _dispatcherService = dispatcherService;

    /// <summary>
    /// With a count of 1, overlapping LoadItems calls wait for each other instead of interleaving
    /// their updates to Items and the loading flags.
    /// </summary>
    private readonly SemaphoreSlim _mutex = new(1);

    private readonly INavigationService _navigationService = navigationService;

    private readonly IRequestScopeFactory _requestScopeFactory = requestScopeFactory;

    private List<FacetteItemViewModel> _facettes = new();

    private FacetteItemViewModel? _selectedFacette;

    private List<Model>? _items;

    private bool _isLoadedHasItems;

    private bool _isLoadingItems;

    private List<TabItemViewModel>? _lessonTabItems;

    private RelayCommand? _nextItemCommand;

    private RelayCommand? _previousItemCommand;

    private Model? _selectedItem;

    public virtual void Init(int initialTab)
    {
        InitialTab = initialTab;
    }

    /// <summary>
    /// Takes the navigation parameter the list was created for; subclasses read their item from it.
    /// </summary>
    public virtual void Init(string navigationParams)
    {
    }

    #region TabsLessonDetails

    /// <summary>
    /// The four tabs are built on first access and the same list is returned afterwards.
    /// </summary>
    public List<TabItemViewModel> LessonTabItems =>
        _lessonTabItems ??= new List<TabItemViewModel>
            {
                new TabItemViewModel { Text = Resources.Attendance, Icon = "\uE713" },
                new TabItemViewModel { Text = Resources.Grading, Icon = "\uE713" },
                new TabItemViewModel { Text = Resources.LessonPlaning, Icon = "\uE713" },
                new TabItemViewModel { Text = Resources.Preparations, Icon = "\uE713" }
            };

    #endregion

    public virtual Course? Course { get; private set; }

    /// <summary>
    /// Stays -1 until Init(int) supplies a tab.
    /// </summary>
    public int InitialTab { get; private set; } = -1;

    public virtual string HeaderBarTemplate => string.Empty;

    public virtual string CommandBarTemplate => string.Empty;

    protected ICommandService CommandService => _commandService;

    protected IDataService DataService => _dataService;

    protected INavigationService NavigationService => _navigationService;

    protected IRequestScopeFactory RequestScopeFactory => _requestScopeFactory;

    public virtual string Title => string.Empty;

    public virtual string Subtitle => string.Empty;

    /// <summary>
    /// The parts are joined with a space, so two empty parts give a single space.
    /// </summary>
    public string CompleteTitle => Title + " " + Subtitle;

    public virtual string Color { get; }

    public string Initials => null;

    public object ImageSource => null;

    public virtual List<FacetteItemViewModel> Facettes
    {
        get => _facettes;
        private set => _facettes = value;
    }

    public FacetteItemViewModel? SelectedFacette
    {
        get => _selectedFacette;
        set => SetProperty(ref _selectedFacette, value);
    }

    public List<Model>? Items
    {
        get => _items;
        set => SetProperty(ref _items, value);
    }

    public Model? SelectedItem
    {
        get => _selectedItem;
        set
        {
            SetProperty(ref _selectedItem, value);
            // The order matters: the subclass hook runs first, then the commands are refreshed,
            // and the facets see the new selection last.
            UpdateSelectedItem(SelectedItem);
            NextItemCommand.NotifyCanExecuteChanged();
            PreviousItemCommand.NotifyCanExecuteChanged();
            foreach (var facet in Facettes) facet.UpdateSelectedItem(SelectedItem);
        }
    }

    public bool IsLoadingItems
    {
        get => _isLoadingItems;
        set => SetProperty(ref _isLoadingItems, value);
    }

    public bool IsLoadedHasItems
    {
        get => _isLoadedHasItems;
        set => SetProperty(ref _isLoadedHasItems, value);
    }

    /// <summary>
    /// Items must be set before this is read. The result is -1 when SelectedItem is not in the
    /// list.
    /// </summary>
    public int SelectedItemIndex => Items!.IndexOf(SelectedItem!);

    public event EventHandler? SelectedItemChanged;
    public event EventHandler? BeforeSelectedItemChange;

    public virtual RelayCommand? UpCommand => null;

    public RelayCommand NextItemCommand =>
        _nextItemCommand ??= new RelayCommand(NextItemCommandExecute, CanNextItemCommand);

    private bool CanNextItemCommand()
    {
        // Next is enabled only when there is a selection that is not the last item. If Items is
        // null, LastOrDefault gives null, so any selection enables it.
        if (SelectedItem != null) return SelectedItem != Items?.LastOrDefault();

        return false;
    }

    private void NextItemCommandExecute()
    {
        _dispatcherService.BeginInvoke(() =>
        {
            // CanNextItemCommand has already ruled out the last item, so index + 1 stays in range.
            // For example, a selection at index 2 of 5 moves to index 3.
            SelectedItem = Items![Items.IndexOf(SelectedItem!) + 1];
            NextItemCommand.NotifyCanExecuteChanged();
            PreviousItemCommand.NotifyCanExecuteChanged();
        }, true);
    }

    public virtual RelayCommand PreviousItemCommand => _previousItemCommand ??=
        new RelayCommand(PreviousItemCommandExecute, CanPreviousItemCommand);

    private bool CanPreviousItemCommand()
    {
        if (SelectedItem != null) return SelectedItem != Items?.FirstOrDefault();

        return false;
    }

    private void PreviousItemCommandExecute()
    {
        _dispatcherService.BeginInvoke(() =>
        {
            // CanPreviousItemCommand has already ruled out the first item, so index - 1 never goes
            // below 0.
            SelectedItem = Items![Items.IndexOf(SelectedItem!) - 1];
            NextItemCommand.NotifyCanExecuteChanged();
            PreviousItemCommand.NotifyCanExecuteChanged();
        }, true);
    }

    protected void CallSelectedItemChanged()
    {
        SelectedItemChanged?.Invoke(this, new EventArgs());
    }

    protected void CallBeforeSelectedItemChange()
    {
        BeforeSelectedItemChange?.Invoke(this, new EventArgs());
    }

    public async Task LoadItems(bool setInitialSelectedItem = true)
    {
        // The method waits for the single slot before it touches any loading state.
        await _mutex.WaitAsync();
        try
        {
            IsLoadingItems = true;
            Items = await GetItems();
            // The initial selection is chosen only after Items holds the new list, so subclasses
            // pick from fresh data.
            if (setInitialSelectedItem) SetInitialSelectedItem();

            // IsLoadedHasItems is true only when the new list has at least one item.
            IsLoadedHasItems = Items.Count > 0;
        }
        catch (Exception)
        {
        }
        finally
        {
            // An exception from GetItems or SetInitialSelectedItem is swallowed, which leaves
            // Items and IsLoadedHasItems at their earlier values. The flag is still cleared and
            // the slot is released here, so later loads are not blocked.
            IsLoadingItems = false;
            _mutex.Release();
        }
    }

    /// <summary>
    /// Called after SelectedItem changed, before the facets are told.
    /// </summary>
    protected virtual void UpdateSelectedItem(Model? selectedItem)
    {
    }

    protected virtual Task<List<Model>> GetItems()
    {
        // The default returns an empty list, so a subclass that does not override this ends with
        // IsLoadedHasItems false.
        return Task.FromResult(new List<Model>());
    }

    protected virtual void SetInitialSelectedItem()
    {
    }

    public void UpdateHeader()
    {
        // Title, Subtitle and CompleteTitle are computed without raising change notifications of
        // their own, so callers use this method to refresh the header.
        OnPropertyChanged(nameof(Title));
        OnPropertyChanged(nameof(Subtitle));
        OnPropertyChanged(nameof(CompleteTitle));
    }
}

/*
 * Hosts the app shell. The constructor connects the dialog, navigation and view-model services to
 * the XAML parts, shows the home view and turns on two feature flags. OnLoaded then gives the
 * TopLevel to the picker, toast and top-level services and starts the one-time startup work. On
 * iOS and Android it tracks the safe-area inset and keyboard state so the layout root can be
 * lifted above the keyboard. OnUnloaded removes the subscriptions, focus handler and messenger
 * registrations that OnLoaded made.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Services;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using Avalonia.Controls.Platform;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Linq;
using System.Threading.Tasks;
using ViewModels.Messages;

namespace TeacherStudio.Views;

public partial class MainView : ResponsiveUserControl
{
    /// <summary>
    /// Bottom inset taken off the keyboard height when lifting the layout root: a 300 keyboard with
    /// a 34 inset gives a 266 bottom margin.
    /// </summary>
    private Thickness _safeAreaPadding;
    /// <summary>
    /// Latest keyboard state, read after the delayed close and by the iOS focus handler.
    /// </summary>
    private InputPaneState _inputPaneState;
    /// <summary>
    /// Limits sync, notification and licence work to the first load, so later loads run only the
    /// file-open step.
    /// </summary>
    private bool _firstLoad = true;
    /// <summary>
    /// Cleared on the first non-portrait size change, so the pinned setting is applied there once
    /// and later changes only show the pin button.
    /// </summary>
    private bool _initialSizeChange = true;
    /// <summary>
    /// Kept so OnUnloaded detaches from the same TopLevel that OnLoaded subscribed to.
    /// </summary>
    private TopLevel? _topLevel;
    /// <summary>
    /// Disposing it removes the iOS class-level GotFocus handler.
    /// </summary>
    private IDisposable? _focusHandlerSubscription;

    public MainView()
    {
        InitializeComponent();
        // Skipped in the previewer so no services are resolved there.
        if (!Design.IsDesignMode)
        {
            IoC.GetService<IContentDialogService>().Init(DialogHost, DialogBackdrop, DialogWindow);
            // The frame is assigned before the Navigate call below so HomeView has a host.
            IoC.GetService<INavigationService>().Frame = NavigationHost;
            DataContext = IoC.GetService<MainViewModel>();

            IoC.GetService<INavigationService>().Navigate("Views.HomeView", null, false);

            IoC.GetService<IFeatureFlagService>().ActivateFeatures(new[] { "StudentsPlusFeature", "CoursesPlusFeature" });
        }
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);

        // The TopLevel is looked up here, once the control is loaded, because the wiring below
        // depends on it.
        var topLevel = TopLevel.GetTopLevel(this);
        _topLevel = topLevel;

        if (OperatingSystem.IsIOS() || OperatingSystem.IsAndroid())
        {
            var safeAreaManager = topLevel.InsetsManager;
            if (safeAreaManager is not null)
            {
                _safeAreaPadding = safeAreaManager.SafeAreaPadding;
                safeAreaManager.SafeAreaChanged += InsetsManagerOnSafeAreaChanged;
            }

            (TopLevel.GetTopLevel(this)?.InputPane)!.StateChanged += InputPaneOnStateChanged;
        }
        
        if (OperatingSystem.IsAndroid())
        {
            topLevel.BackRequested += TopLevel_BackRequested;
        }
        
        if (OperatingSystem.IsIOS())
        {
            // Passing true also delivers focus events that are already handled, and the class
            // handler fires whenever any UserControl gains focus.
            _focusHandlerSubscription = InputElement.GotFocusEvent.AddClassHandler<UserControl>(OnFocusChanged,
                RoutingStrategies.Direct | RoutingStrategies.Bubble, true);
        }

        if (!Design.IsDesignMode)
        {
            // Toasts are shown on the TopLevel that holds DialogWindow.
            IoC.GetService<IToastService>().TargetControl = new WindowNotificationManager(TopLevel.GetTopLevel(DialogWindow));

            ((IoC.GetService<IFileOpenPickerService>() as AvaloniaFileOpenPickerService)!).TopLevel = topLevel;
            ((IoC.GetService<IFileSavePickerService>() as AvaloniaFileSavePickerService)!).TopLevel = topLevel;
            ((IoC.GetService<IFolderPickerService>() as AvaloniaFolderPickerService)!).TopLevel = topLevel;
            ((IoC.GetService<IAvaloniaTopLevelService>() as AvaloniaTopLevelService)!).TopLevel = topLevel;

            // A delegate lets the service read the width at call time instead of keeping a
            // snapshot.
            IoC.GetService<IApplicationInfoService>().GetWidth = () => CurrentWidth;

            InitOnStartup();
        }

        // Both registrations are removed by UnregisterAll in OnUnloaded.
        WeakReferenceMessenger.Default.Register<DialogsVisibleMessage>(this, (r, m) =>
        {
            DialogsVisibleMessageReceived(m);
        });

        WeakReferenceMessenger.Default.Register<PinStateChangedMessage>(this, (r, m) =>
        {
            PinStateChangedMessageReceived(m);
        });

        if (OperatingSystem.IsWindows() || OperatingSystem.IsLinux())
        {
            App.HandleInitialArgs();
        }
    }

    private void OnFocusChanged(UserControl? control, GotFocusEventArgs e)
    {
        // While the keyboard is open, any focus change unfocuses every NativeTextBox in this view.
        if (OperatingSystem.IsIOS())
        {
            if (_inputPaneState == InputPaneState.Open)
            {
                foreach (var textBox in this.GetVisualDescendants().OfType<NativeTextBox>())
                {
                    textBox.Unfocus();
                }
            }
        }
    }

    private void PinStateChangedMessageReceived(PinStateChangedMessage msg)
    {
        UpdatePinState();
    }

    private void UpdatePinState()
    {
        // Pinned: navigation moves to column 1 beside a one-column pane, the dismiss overlay is
        // hidden and the pane is kept open. Unpinned: navigation sits in column 0 under a
        // two-column pane, with the overlay shown and the pane closed.
        var isNavigationPanePinned = IoC.GetService<ITeacherStudioSettingsService>().IsNavigationPanePinned;

        if (isNavigationPanePinned)
        {
            NavigationGrid.SetValue(Grid.ColumnProperty, 1);
            PaneGrid.SetValue(Grid.ColumnSpanProperty, 1);
            DismissPanel.SetValue(IsVisibleProperty, false);
            Main.IsPaneOpen = true;
        }
        else
        {
            NavigationGrid.SetValue(Grid.ColumnProperty, 0);
            PaneGrid.SetValue(Grid.ColumnSpanProperty, 2);
            DismissPanel.SetValue(IsVisibleProperty, true);
            Main.IsPaneOpen = false;
        }
    }

    private void TopLevel_BackRequested(object? sender, RoutedEventArgs e)
    {
        var navigationService = IoC.GetService<INavigationService>();
        // An open dialog swallows the back press. On HomeView the press stays unhandled so the
        // platform can act on it.
        if (IoC.GetService<IContentDialogService>().IsDialogOpen())
        {
            e.Handled = true;
        }
        else
        {
            if (!navigationService.IsCurrentPage("Views.HomeView"))
            {
                navigationService.GoBack();
                e.Handled = true;
            }
        }
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);

        // Null when OnLoaded never ran, so there is nothing to detach.
        if (_topLevel is not null)
        {
            if (_topLevel.InsetsManager is { } insetsManager)
            {
                insetsManager.SafeAreaChanged -= InsetsManagerOnSafeAreaChanged;
            }

            if (_topLevel.InputPane is { } inputPane)
            {
                inputPane.StateChanged -= InputPaneOnStateChanged;
            }

            _topLevel.BackRequested -= TopLevel_BackRequested;
            _topLevel = null;
        }

        _focusHandlerSubscription?.Dispose();
        _focusHandlerSubscription = null;

        WeakReferenceMessenger.Default.UnregisterAll(this);
    }

    private void DialogsVisibleMessageReceived(DialogsVisibleMessage msg)
    {
        // Both grids stop taking input while a dialog is visible.
        NavigationGrid.IsEnabled = !msg.IsDialogVisible;
        PaneGrid.IsEnabled = !msg.IsDialogVisible;
    }

    private void InsetsManagerOnSafeAreaChanged(object? sender, SafeAreaChangedArgs e)
    {
        _safeAreaPadding = e.SafeAreaPadding;
    }

    private async void InputPaneOnStateChanged(object? sender, InputPaneStateEventArgs e)
    {
        _inputPaneState = e.NewState;

        if (e.NewState == InputPaneState.Open)
        {
            // The layout root is raised by the keyboard height less the bottom inset.
            LayoutRoot.Margin = new Thickness(0, 0, 0,
                e.EndRect.Height - _safeAreaPadding.Bottom);
        }
        else
        {
            await Task.Delay(200); // We need to wait until the keyboard has been animated away or the
                // root view flashes
            if (_inputPaneState != InputPaneState.Open)
            {
                LayoutRoot.Margin = new Thickness(0, 0, 0, 0);
            }
        }
    }

    private async Task InitOnStartup()
    {
        // With auto sync on, the auto sync service starts. Otherwise a one-off check for a newer
        // online backup runs.
        if (_firstLoad)
        {
            if (IoC.GetService<ITeacherStudioSettingsService>().IsAutoSyncActive)
            {
                IoC.GetService<IAutoSyncService>().Activate();
            }
            else
            {
                IoC.GetService<ISyncService>().CheckForNewerOnlineBackup();
            }

            Main.CheckForStartupNotifications();

            // The schedule's agenda opens the current lesson when the setting asks for it; it loads
            // beside the licence check below.
            IoC.GetService<ScheduleViewModel>().LoadAgendaDays();

            // Errors from the message send or the licence check are shown in a message box titled
            // "Error" instead of ending startup.
            try
            {
                if (IoC.GetService<IPlatformService>().IsApple)
                {
                    WeakReferenceMessenger.Default.Send(new DrateTo.TeacherStudio.ViewModels.Messages.LicenseCheckMessage(false));
                }

                await IoC.GetService<LicensingSettingsViewModel>().SilentLicenseCheck();
            }
            catch (Exception ex)
            {
                await IoC.GetService<IMessageBoxService>().ShowAsync(ex.Message, "Error");
            }
        }

        // The file-open step below runs on every load, not just the first.
        _firstLoad = false;

        await IoC.GetService<IPlatformSpecificService>().AndroidOpenFile();
    }


    /// <summary>
    /// Null when DataContext is not a MainViewModel, as in design mode.
    /// </summary>
    public MainViewModel Main => DataContext as MainViewModel;

    private void ShowHideOverlayButton_OnClick(object? sender, TappedEventArgs e)
    {
        Main.IsPaneOpen = !Main.IsPaneOpen;
    }

    protected override void OnSizeChanged(SizeChangedEventArgs e)
    {
        base.OnSizeChanged(e);

        // NaN and zero widths are skipped. Otherwise the dialog is capped at 400: 320 stays 320,
        // and 1024 becomes 400.
        if (!e.NewSize.Width.IsNaN())
        {
            if (e.NewSize.Width > 0)
            {
                DialogWindow.Width = Math.Min(400, e.NewSize.Width);
            }
        }

        // Portrait hides the pin button and unpins the pane. A square size counts as landscape.
        if (e.NewSize.Width < e.NewSize.Height)
        {
            PinButton.IsVisible = false;
            Main.IsNavigationPanePinned = false;
        }
        else
        {
            PinButton.IsVisible = true;

            if (_initialSizeChange)
            {
                _initialSizeChange = false;
                UpdatePinState();
            }
        }
    }

    private void DismissPanel_OnTapped(object? sender, TappedEventArgs e)
    {
        // A tap on the dismiss overlay closes the unpinned pane.
        Main.IsPaneOpen = false;
    }
}

/*
 * Shows the checklist settings and saves edits when the view is unloaded, unless a sync finished
 * while it was loaded. The constructor binds the shared settings view model and loads it. Loading
 * registers for sync messages, and unloading saves and then unregisters. Tapping an item row
 * checks it and recounts its parent checklist.
 */
using System.Threading.Tasks;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Services;
using Avalonia.Input;


namespace TeacherStudio.Views
{
    public partial class ChecklistsView : ResponsiveUserControl, IPage
    {
	 /// <summary>
	 /// Set back to true on every load, so a sync only affects the unload that follows it.
	 /// </summary>
	 private bool _saveOnUnload = true;
        public ChecklistsView()
        {
            InitializeComponent();
            if (!Design.IsDesignMode)
            {
	            DataContext = DrateTo.TeacherStudio.IoC.GetService<SettingsViewModel>().ChecklistsSettings;
                // If ChecklistsSettings is null, the cast gives null and nothing is loaded.
                Checklists?.Load(false);                
            }
        }
        public ChecklistsSettingsViewModel Checklists => (ChecklistsSettingsViewModel)DataContext;

        public async Task Init(object parameter)
        {
        }
        
        protected override void OnLoaded(RoutedEventArgs e)
        {
	        base.OnLoaded(e);
	        _saveOnUnload = true;
            // Keyed by this view, so the UnregisterAll in OnUnloaded removes this handler.
            WeakReferenceMessenger.Default.Register<SyncFinishedMessage>(
                this, (r, m) =>
                {
                    SyncFinishedMessageReceived(m);
                });
        }
        private void SyncFinishedMessageReceived(SyncFinishedMessage message)
        {
	        // A finished sync makes the local edits stale, so unloading skips the save. The flag
	        // is set back to true when the view is loaded again.
	        _saveOnUnload = false;
        }

        protected override void OnUnloaded(RoutedEventArgs e)
        {
	        base.OnUnloaded(e);
	        if (_saveOnUnload)
	        {
		        Checklists.SaveChanges();
	        }
            // This runs after the save check, so the handler stays registered until the flag has
            // been read.
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }
        
        protected override void SizeChangedToLandscape()
        {
	        ChecklistsScrollViewer.HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center;
        }
        protected override void SizeChangedToWidescreen()
        {
	        ChecklistsScrollViewer.HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center;
        }
        protected override void SizeChangedToPortrait()
        {
	        // Portrait fills the width, while landscape and widescreen center the list.
	        ChecklistsScrollViewer.HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Stretch;
        }

        private void ChecklistItemGrid_Tapped(object? sender, TappedEventArgs e)
        {
	        if (sender is Visual visual)
	        {
		        if (visual.DataContext is BaseChecklistItemViewModel item)
		        {
			        // The command runs first, so the recount sees the item's new state.
			        item.CheckCommand.Execute(null);
			        item.ParentChecklist.UpdateCompleteCount();
		        }
	        }
        }
    }
}

/*
 * Code-behind for a user control that listens on the shared weak-reference messenger only while
 * loaded. A grading-keys-changed message makes the view model in its DataContext refresh its keys.
 * Unloading removes every registration.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views
{
    public partial class GradingKeysView : UserControl
    {
        public GradingKeysView()
        {
            InitializeComponent();
            // Registering on Loaded rather than in the constructor means a control that is removed
            // and re-added registers again each time it loads.
            Loaded += GradingKeysView_Loaded;
            Unloaded += GradingKeysView_Unloaded;
        }

        /// <summary>
        /// Null when DataContext is unset or holds another type, so the refresh is then skipped.
        /// </summary>
        private GradingKeysViewModel? GradingKeys => DataContext as GradingKeysViewModel;

        private void GradingKeysView_Loaded(object? sender, RoutedEventArgs e)
        {
            // The string token limits this handler to messages sent on that channel.
            WeakReferenceMessenger.Default.Register<GradingKeysView, EditFinalScoreViewModel, string>(
                this,
                "EditGradingSystem",
                (r, m) => r.EditGradingSystemMessageReceived(m)
            );
            WeakReferenceMessenger.Default.Register<GradingKeysChangedMessage>(
                this,
                (r, m) => GradingKeysChangedMessageReceived(m)
            );
        }

        private void GradingKeysView_Unloaded(object? sender, RoutedEventArgs e)
        {
            // Unregister all messages when the view is unloaded
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }

        private void EditGradingSystemMessageReceived(EditFinalScoreViewModel msg)
        {
        }

        private void GradingKeysChangedMessageReceived(GradingKeysChangedMessage obj)
        {
            GradingKeys?.UpdateGradingKeys();
        }
    }
}

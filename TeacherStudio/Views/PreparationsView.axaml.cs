/*
 * While loaded, the control listens on the default weak-reference messenger for checklist change
 * and delete messages, and reloads its preparations view model when a message's id matches the
 * checklist of its current to-do list.
 */
using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Controls;
using TeacherStudio.Controls;
using CommunityToolkit.Mvvm.Messaging;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;

namespace TeacherStudio.Views;

public partial class PreparationsView : UserControl
{
    public PreparationsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Yields null when the DataContext is some other type.
    /// </summary>
    CourseAppointmentPreparationsViewModel Preparations => DataContext as CourseAppointmentPreparationsViewModel;

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);

        // Registering here rather than in the constructor pairs each subscription with the
        // unregistration on unload.
        WeakReferenceMessenger.Default.Register<ChecklistChangedMessage>(this, (r, m) => ChecklistChangedMessageReceived(m));
        WeakReferenceMessenger.Default.Register<ChecklistDeletedMessage>(this, (r, m) => ChecklistDeletedMessageReceived(m));
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        // Drops both subscriptions, so no reload runs while detached.
        WeakReferenceMessenger.Default.UnregisterAll(this);
    }

    async void ChecklistChangedMessageReceived(ChecklistChangedMessage msg)
    {
        if (msg.Id == Preparations.TodoList?.Checklist.id)
        {
            await Preparations.LoadAsync();
        }
    }

    async void ChecklistDeletedMessageReceived(ChecklistDeletedMessage msg)
    {
        if (msg.Id == Preparations.TodoList?.Checklist.id)
        {
            await Preparations.LoadAsync();
        }
    }
}

/*
 * Hosts the notification settings screen, binding it to the notifications section of the settings
 * view model.
 */
using Avalonia.Controls;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class NotificationsView : UserControl
{
    public NotificationsView()
    {
        InitializeComponent();
        // The markup is loaded first, and this then becomes the binding source for its bindings.
        DataContext = IoC.GetService<SettingsViewModel>().NotificationsSettings;
    }
}

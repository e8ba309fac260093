using Avalonia.Controls;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class OptionsView : UserControl
{
    public OptionsView()
    {
        InitializeComponent();
        var settingsViewModel = IoC.GetService<SettingsViewModel>();
        DataContext = settingsViewModel.OptionsSettings;
    }

    NotificationsSettingsViewModel _notifications;

    private OptionsSettingsViewModel OptionsSettings => DataContext as OptionsSettingsViewModel;

    /// <summary>
    /// Both sort radio buttons share this handler, so the sender decides which value is written.
    /// </summary>
    private void SortByFirstNameCheckBox_Checked(object sender, RoutedEventArgs e)
    {
        if (sender == SortByFirstNameCheckBox)
            OptionsSettings.SortByFirstName = true;
        // The last-name button binds one-way to !SortByFirstName, so checking it writes nothing
        // back; only this assignment clears the flag.
        if (sender == SortByLastNameCheckBox)
            OptionsSettings.SortByFirstName = false;
    }


    private void FontSizeComboBox_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var scaler = IoC.GetService<IUiScaler>();
        scaler.SetScaling(this);
    }

    private void AvatarSizeComboBox_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        var scaler = IoC.GetService<IUiScaler>();
        scaler.SetAvatarScaling(this);
    }
}

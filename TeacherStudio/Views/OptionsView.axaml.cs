/*
 * Binds the options panel to the options settings of the shared settings view model, sets first-
 * or last-name sorting from whichever checkbox fired, and asks the UI scaler to rescale this view
 * when the font or avatar size selection changes.
 */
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
        DataContext = IoC.GetService<SettingsViewModel>().OptionsSettings;
    }

    NotificationsSettingsViewModel _notifications;

    private OptionsSettingsViewModel OptionsSettings => DataContext as OptionsSettingsViewModel;

    /// <summary>
    /// Both sort checkboxes share this handler; the sender decides the value, and any other sender
    /// leaves it unchanged.
    /// </summary>
    private void SortByFirstNameCheckBox_Checked(object sender, RoutedEventArgs e)
    {
        if (sender == SortByFirstNameCheckBox)
            OptionsSettings.SortByFirstName = true;
        if (sender == SortByLastNameCheckBox)
            OptionsSettings.SortByFirstName = false;
    }


    private void FontSizeComboBox_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        IoC.GetService<IUiScaler>().SetScaling(this);
    }

    private void AvatarSizeComboBox_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        IoC.GetService<IUiScaler>().SetAvatarScaling(this);
    }
}

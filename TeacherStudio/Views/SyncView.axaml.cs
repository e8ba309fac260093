/*
 * Avalonia code-behind that binds the view to the sync settings at run time and reveals a hidden
 * card after repeated taps.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class SyncView : UserControl
{
    private int _secretFunctionsTapped;

    public SyncView()
    {
        InitializeComponent();

        // In the designer no DataContext is assigned.
        if (!Avalonia.Controls.Design.IsDesignMode)
        {
            DataContext = IoC.GetService<SettingsViewModel>().SyncSettings;
        }
    }

    private void SecretFunctions_InputElement_OnTapped(object? sender, TappedEventArgs e)
    {
        _secretFunctionsTapped++;

        // The counter never resets, so the third tap shows the card.
        if (_secretFunctionsTapped > 2)
        {
            SecretFunctionsCard.IsVisible = true;
        }
    }
}

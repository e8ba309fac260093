/*
 * Keeps the settings view model's SelectedStudents collection in step with the per-student
 * checkboxes, and passes the select-all checkbox's state to IsAllSelected. While that state is
 * being assigned, a flag makes the per-row handler return early, so row change events raised
 * during the assignment don't edit the collection.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class ImportStudentsView : UserControl
{
    public ImportStudentsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Null when the DataContext is some other type, in which case row toggles change nothing.
    /// </summary>
    private ImportStudentsSettingsViewModel? ImportStudentsSettings => DataContext as ImportStudentsSettingsViewModel;

    private bool _dontUpdateCheckedChanged = false;

    private void ToggleButton_OnIsCheckedChanged(object? sender, RoutedEventArgs e)
    {
        if (_dontUpdateCheckedChanged)
        {
            return;
        }

        if (sender is CheckBox { DataContext: StudentToImportViewModel viewModel } checkbox)
        {
            if (ImportStudentsSettings is not null)
            {
                // A null (indeterminate) state counts as unchecked and removes the student.
                if (checkbox.IsChecked ?? false)
                {
                    // The Contains check stops a repeated checked event from adding the same
                    // student twice.
                    if (!ImportStudentsSettings.SelectedStudents.Contains(viewModel))
                    {
                        ImportStudentsSettings.SelectedStudents.Add(viewModel);
                    }
                }
                else
                {
                    if (ImportStudentsSettings.SelectedStudents.Contains(viewModel))
                    {
                        ImportStudentsSettings.SelectedStudents.Remove(viewModel);
                    }
                }
            }
        }
    }

    private void SelectAllButton_OnIsCheckedChanged(object? sender, RoutedEventArgs e)
    {
        if (sender is CheckBox checkbox)
        {
            try
            {
                _dontUpdateCheckedChanged = true;
                // A null IsChecked is passed through unchanged.
                ImportStudentsSettings!.IsAllSelected = checkbox.IsChecked;
            }
            finally
            {
                // Reset in finally so a throwing setter can't leave row handling switched off.
                _dontUpdateCheckedChanged = false;
            }
        }
    }
}

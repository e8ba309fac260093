using System;
using System.Linq;
using Avalonia.Controls;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class EditAttendanceRemarkView: UserControl
{
    public EditAttendanceRemarkView()
    {
        InitializeComponent();
    }

    private EditAttendanceViewModel? EditAttendance => DataContext as EditAttendanceViewModel;

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
            
        var attendanceRemarks = EditAttendance.GetAttendanceRemarks();

        foreach (var remarkStatus in EditAttendance.RemarkStatuus)
        {
            if (attendanceRemarks.Any(attendanceRemark =>
                    attendanceRemark.remarkStatusFK == remarkStatus.RemarkStatus.id))
            {
                // The change event this may raise finds the remark type attached, so nothing is
                // added twice.
                remarkStatus.IsSelected = true;
            }
        }
    }

    /// <summary>
    /// Runs on both tick and untick, including when OnLoaded sets IsSelected. The action depends on
    /// whether the remark type is already attached, so a box that matches the stored state changes
    /// nothing.
    /// </summary>
    private async void CheckBox_Checked(object? sender, RoutedEventArgs e)
    {
        // Check if the sender is a CheckBox and the DataContext is a RemarkStatusViewModel
        if (sender is CheckBox { DataContext: RemarkStatusViewModel remarkStatus } checkbox)
        {
            // If the item is already in the collection and it's now unchecked, remove it
            if (EditAttendance.GetAttendanceRemarks().Any(attendanceRemark => attendanceRemark.remarkStatusFK == remarkStatus.RemarkStatus.id))
            {
                if (checkbox.IsChecked != true) 
                    await EditAttendance.RemoveAttendanceRemark(remarkStatus);
            }

            // If the item is not in the collection and it's now checked, add it
            if (!EditAttendance.GetAttendanceRemarks().Any(attendanceRemark => attendanceRemark.remarkStatusFK == remarkStatus.RemarkStatus.id))
            {
                // The lookup is redone after a possible removal. An unticked box fails this check,
                // so it is not re-added.
                if (checkbox.IsChecked == true) 
                    await EditAttendance.AddAttendanceRemark([remarkStatus]);
            }
        }
    }
}

/*
 * Code-behind for an attendance row that switches its grid layout when resized. If the border's
 * width minus the avatar fits the name plus the attendance buttons, each control spans rows 0–1.
 * Otherwise the name takes row 0 and the rest move to row 1.
 */
#nullable disable
using Avalonia;
using Avalonia.Controls;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class AttendanceView : UserControl
{
    public AttendanceView()
    {
        InitializeComponent();
    }

    protected override void OnSizeChanged(SizeChangedEventArgs e)
    {
        base.OnSizeChanged(e);

        // The button count is the visible remark statuses plus four, so 2 statuses with 30-wide
        // buttons give 180. A null view model makes both values null, the comparison false, and
        // the two-row layout applies.
        int? col = (EditAttendance?.VisibleRemarkStatuus.Count + 4);
        double? buttonsWidth = col * AttendanceButton.Bounds.Width;
        if (LayoutBorder.Bounds.Width - Avatar.Bounds.Width 
            > buttonsWidth + DisplayNameTextBlock.Bounds.Width)
        {
            SetControlRows(DisplayNameTextBlock, 0, 2);
            SetControlRows(AttendanceButtonsPanel, 0, 2);
            SetControlRows(HomeworkButton, 0, 2);
            SetControlRows(MaterialButton, 0, 2);
            SetControlRows(RemarkButton, 0, 2);
            SetControlRows(RemarksScrollViewer, 0, 2);
        }
        else
        {
            SetControlRows(DisplayNameTextBlock, 0, 1);
            SetControlRows(AttendanceButtonsPanel, 1, 1);
            SetControlRows(HomeworkButton, 1, 1);
            SetControlRows(MaterialButton, 1, 1);
            SetControlRows(RemarkButton, 1, 1);
            SetControlRows(RemarksScrollViewer, 1, 1);
        }
    }

    /// <summary>
    /// Sets the Grid attached properties, so any AvaloniaObject inside the grid can be placed.
    /// </summary>
    private void SetControlRows(AvaloniaObject control, int row, int rowSpan)
    {
        control.SetValue(Grid.RowProperty, row);
        control.SetValue(Grid.RowSpanProperty, rowSpan);
    }

    public EditAttendanceViewModel EditAttendance => DataContext as EditAttendanceViewModel;

    public void Grid_Tapped(object sender, Avalonia.Input.TappedEventArgs args)
    {
        // DataContext must be an EditAttendanceViewModel, or EditAttendance is null here.
        EditAttendance.StudentVM.ShowCommand.Execute(null);
    }
}

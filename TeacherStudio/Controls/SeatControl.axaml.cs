/*
 * A single seat cell in a seating-plan grid that shows one student and lets the user seat, move or
 * swap students by tapping or dragging. Drops and taps both go through MoveStudent, which reads
 * the current selection from the bound EditSeatingPlan view model rather than the dragged data.
 * Placing an unseated student edits the plan's SeatedStudents and UnseatedStudents collections
 * directly. Moving or swapping an already seated student is handed off as a message through the
 * weak-reference messenger.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ViewModels;

// ReSharper disable once CheckNamespace
namespace TeacherStudio.Controls;

public partial class SeatControl : UserControl
{
    public static readonly StyledProperty<EditSeatingPlanViewModel?> EditSeatingPlanProperty = AvaloniaProperty.Register<SeatControl, EditSeatingPlanViewModel?>(nameof(EditSeatingPlan));

    public SeatControl()
    {
        InitializeComponent();
        // The handlers are attached to SeatBorder, so only the border area reacts to drags.
        SeatBorder.AddHandler(DragDrop.DragOverEvent, DragOverSeat);
        SeatBorder.AddHandler(DragDrop.DropEvent, DropOnSeat);
        SeatBorder.AddHandler(DragDrop.DragEnterEvent, DragEnterSeat);
        SeatBorder.AddHandler(DragDrop.DragLeaveEvent, DragLeaveSeat);
    }

    private void DragEnterSeat(object sender, DragEventArgs e)
    {
        SeatBorder.Background = new SolidColorBrush(Color.Parse("#FFE0E0E0"));
    }

    private void DragLeaveSeat(object sender, DragEventArgs e)
    {
        SeatBorder.Background = Brushes.Transparent;
    }
    
    /// <summary>
    /// The "UnseatedStudent" key is checked before "SeatedStudent". The result is null when neither
    /// key holds a StudentInCourseViewModel.
    /// </summary>
    private StudentInCourseViewModel? GetDraggedStudent(DragEventArgs e)
    {
        if (e.Data.Contains("UnseatedStudent"))
        {
            return e.Data.Get("UnseatedStudent") as StudentInCourseViewModel;
        }
        if (e.Data.Contains("SeatedStudent"))
        {
            return e.Data.Get("SeatedStudent") as StudentInCourseViewModel;
        }
        return null;
    }
    
    private void DropOnSeat(object sender, DragEventArgs e)
    {
        // The dragged object only gates the drop. MoveStudent acts on the selection held in
        // EditSeatingPlan instead.
        if (GetDraggedStudent(e) != null)
        {
            MoveStudent();
        }
    }

 

    private void DragOverSeat(object sender, DragEventArgs e)
    {
        if (GetDraggedStudent(e) != null)
        {
            e.DragEffects = DragDropEffects.Move;
        }
        else
        {
            e.DragEffects = DragDropEffects.None;
        }
    }

    public EditSeatingPlanViewModel? EditSeatingPlan
    {
        get => GetValue(EditSeatingPlanProperty);
        set => SetValue(EditSeatingPlanProperty, value);
    }

    public void AddStudentToSeat(StudentInCourseViewModel student)
    {
        DataContext = student;
        // Seat stores (column, row), so a control at Grid.Column 3 and Grid.Row 1 gives (3, 1).
        student.Seat = new Tuple<int, int>(GetValue(Grid.ColumnProperty), GetValue(Grid.RowProperty));
        LayoutRoot.IsVisible = true;
        DeselectAllStudents();
    }

    public StudentInCourseViewModel? Student => DataContext as StudentInCourseViewModel;

    public void DeselectAllStudents()
    {
        EditSeatingPlan?.DeselectAllStudents();
    }

    public void SeatTapped(object? sender, TappedEventArgs e)
    {
        MoveStudent();
    }

    private void MoveStudent()
    {
        //student can be dragged onto a seat:
        var unseatedStudent = EditSeatingPlan?.SelectedUnseatedStudent;
        var seatedStudent = EditSeatingPlan?.SelectedSeatedStudent;

        
        var thisStudent = Student;

        // Precedence is an unseated selection first, then a seated selection, then selecting this
        // seat's own student.
        if (unseatedStudent is not null)
        {
            if (thisStudent is not null)
            {
                // Any current occupant goes back to the unseated list so the incoming student can
                // take this seat.
                thisStudent.Seat = null;
                EditSeatingPlan!.SeatedStudents.Remove(thisStudent);
                EditSeatingPlan.UnseatedStudents.Add(thisStudent);
            }

            EditSeatingPlan!.UnseatedStudents.Remove(unseatedStudent);
            EditSeatingPlan.SeatedStudents.Add(unseatedStudent);
            
            DeselectAllStudents();
            AddStudentToSeat(unseatedStudent);
        }
        else if (seatedStudent is not null)
        {
            if (thisStudent is null)
            {
                // An empty seat receives the selected student, an occupied seat swaps its two
                // students, and selecting this seat's own student does nothing.
                WeakReferenceMessenger.Default.Send(new MoveSeatMessage(seatedStudent, this));
            }
            else if (seatedStudent != thisStudent)
            {
                WeakReferenceMessenger.Default.Send(new ExchangeSeatMessage(seatedStudent,thisStudent, this));    
            }
        }
        else if (thisStudent is not null)
        {
            // With nothing selected, tapping an occupied seat selects its student so that a later
            // tap or drop on another seat can move it.
            thisStudent.IsSelected = true;
            EditSeatingPlan!.SelectedSeatedStudent = thisStudent;
        }
    }

    internal void RemoveStudent()
    {
        // This throws when the seat is empty or EditSeatingPlan is unset. The removed student is
        // not added to UnseatedStudents here.
        Student!.Seat = null;
        EditSeatingPlan!.SeatedStudents.Remove(Student);
        LayoutRoot.IsVisible = false;
        DataContext = null;
        DeselectAllStudents();
    }

    private async void SeatBorder_OnPointerPressed(object? sender, PointerPressedEventArgs e)
    {
        if (SeatBorder.DataContext is StudentInCourseViewModel student)
        {
            // When nothing else is selected, this makes the pressed student the selected seated
            // student, which the drop target later reads. The "SeatedStudent" key lets
            // GetDraggedStudent accept the drag.
            MoveStudent();
            var dataObject = new DataObject();
            dataObject.Set("SeatedStudent", student);
            await DragDrop.DoDragDrop(e, dataObject, DragDropEffects.Move);
        }
        else
        {
            // Pressing an empty seat starts no drag.
            e.Handled = true;
        }
    }
}

/*
 * Shows one course appointment's grades as a seating plan: a grid of empty cells is built, then
 * each stored seat gets a VerticalGradeSeatView bound to the matching grade. The view model comes
 * from DataContext, and when it changes the course is loaded if needed and the grid is rebuilt and
 * filled. While loaded, the view listens on the weak messenger for student, grade, category and
 * seating-plan messages and passes matching ones to the view model, checked by course id.
 * CreateSeatingPlan must run before UpdateSeatingPlan, because UpdateSeatingPlan only adds seat
 * views to cells that already exist.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Controls.Primitives;
using System.Linq;
using System.Collections.Generic;
using TeacherStudio.Controls;
using DrateTo.TeacherStudio;
using Avalonia.Media;

namespace TeacherStudio.Views;

public partial class GradesView : UserControl
{
    /// <summary>
    /// Seats last loaded by UpdateSeatingPlan. It is null until then, and the hint box treats that
    /// like an empty plan.
    /// </summary>
    private List<Seat>? _seatingPlan;
    private long _zoomFactorCallbackToken = 0;
    private bool _listenToZoomChanges = false;
    /// <summary>
    /// Local time of the last fill, compared in OnDataContextChanged with the static
    /// SeatingPlanUpdatedMessage.SeatingPlanUpdate.
    /// </summary>
    private DateTime? _lastSeatingPlanUpdate = null;

    public GradesView()
    {
        InitializeComponent();
        // Builds the empty cells at once, so the grid exists before any DataContext arrives.
        CreateSeatingPlan();
    }


    private void CreateSeatingPlan()
    {
        // Clearing first matters because UpdateSeatingPlan looks up cells with SingleOrDefault, which
        // throws if a cell has two panels.
        SeatingPlanGrid.ColumnDefinitions.Clear();
        SeatingPlanGrid.RowDefinitions.Clear();
        SeatingPlanGrid.Children.Clear();
        // Row definitions start with Auto height, so a row takes the height of its seat views.
        // UpdateSeatingPlan later fixes rows and columns without seats at 20 pixels.
        for (int column = 0; column < GlobalConstants.SeatingPlanColumns; column++)
        {
            SeatingPlanGrid.ColumnDefinitions.Add(new ColumnDefinition());
            SeatingPlanGrid.RowDefinitions.Add(new RowDefinition()
            {
                Height = new GridLength(0, GridUnitType.Auto)
            });
            for (int row = 0; row < GlobalConstants.SeatingPlanRows; row++)
            {
                // Each panel marks one cell by its attached Grid column and row, and
                // UpdateSeatingPlan finds cells by these two values. For example, the panel at
                // column 2, row 3 receives the seat with column 2 and row 3.
                Panel dropPoint = new()
                {
                    [Grid.ColumnProperty] = column,
                    [Grid.RowProperty] = row,
                    HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Stretch,
                    VerticalAlignment = Avalonia.Layout.VerticalAlignment.Top,
                    [ContentControl.HorizontalContentAlignmentProperty] = Avalonia.Layout.HorizontalAlignment.Stretch,
                    [ContentControl.VerticalContentAlignmentProperty] = Avalonia.Layout.VerticalAlignment.Top
                };

                SeatingPlanGrid.Children.Add(dropPoint);
            }
        }
    }

    /// <summary>
    /// Null when DataContext is unset or of another type. Most handlers below dereference it with
    /// !.
    /// </summary>
    private CourseAppointmentGradingViewModel? Course => DataContext as CourseAppointmentGradingViewModel;

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        
        // Registering on load and calling UnregisterAll in OnUnloaded means messages reach the
        // view only while it is in the visual tree. Each lambda ignores the recipient and forwards
        // the message.
        WeakReferenceMessenger.Default.Register<DeleteGradingCategoryMessage>(this, (r, m) => { DeleteGradingCategoryMessageReceived(m); });
        WeakReferenceMessenger.Default.Register<StudentChangedMessage>(this, (r, m) => { StudentChangedMessageReceived(m); });
        WeakReferenceMessenger.Default.Register<GradeChangedMessage>(this, (r, m) => { GradeChangedMessageReceived(m); });
        WeakReferenceMessenger.Default.Register<StudentGradeChangedMessage>(this, (r, m) => { StudentGradeChangedMessageReceived(m); });
        WeakReferenceMessenger.Default.Register<ToggleShowSeatingPlanMessage>(this, (r, m) => { ToggleShowSeatingPlanMessageReceived(m); });
        WeakReferenceMessenger.Default.Register<SeatingPlanOptionsChangedMessage>(this, (r, m) => { SeatingPlanOptionsChangedMessageReceived(m); });

        WeakReferenceMessenger.Default.Register<SeatingPlanUpdatedMessage>(this, (r, m) => { SeatingPlanUpdatedMessageReceived(m); });

    }

    private void SeatingPlanUpdatedMessageReceived(SeatingPlanUpdatedMessage msg)
    {
        // Rebuilding before filling drops the old seat views, since UpdateSeatingPlan only adds
        // views.
        CreateSeatingPlan();
        UpdateSeatingPlan();
    }

    /// <summary>
    /// Because this is async void, the override returns at the first await, and the grid is filled
    /// only after LoadAsync finishes.
    /// </summary>
    protected override async void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);

        if (DataContext is not null)
        {
            if (Course != null && !Course.IsLoaded)
            {
                await Course.LoadAsync();
            }

            // eine neue Sitzordnung nötig?
            if (_lastSeatingPlanUpdate != null &&
               SeatingPlanUpdatedMessage.SeatingPlanUpdate != null) // wenn es über null liegt, wurde einmal ein Plan erstellt
            {
                // wenn eine Sitzordnung neu ist, dann die Sitzordnung neu erstellen
                if (_lastSeatingPlanUpdate < SeatingPlanUpdatedMessage.SeatingPlanUpdate)
                {
                    CreateSeatingPlan();
                }
            }

            // Runs whether or not the check above rebuilt the grid, so each new DataContext gets a
            // fresh grid filled from the stored plan.
            CreateSeatingPlan();
            UpdateSeatingPlan();
        }
    }

    private void UpdateSeatingPlan()
    {
        // Reads this course's plan through the data service from the IoC container. Course and its
        // Course must both be set here.
        _seatingPlan = IoC.GetService<IDataService>().LoadSeatingPlan(Course!.Course!);

        UpdateNoSeatingPlanHintBox();

        foreach (Seat seat in _seatingPlan!)
        {
            // A seat whose column and row match no cell, such as an unplaced one, is skipped.
            Control? seatingPlanChild = SeatingPlanGrid.Children.SingleOrDefault(child => child.GetValue(Grid.ColumnProperty) == seat.column &&
                                                                                 child.GetValue(Grid.RowProperty) == seat.row);


            if (seatingPlanChild != null)
            {
                Panel seatingPlanPanel = (Panel)seatingPlanChild;
                // The seat view's DataContext is the grade whose course membership id equals the
                // seat's courseMembershipFK. It is null if none matches, and SingleOrDefault
                // throws if several match.
                VerticalGradeSeatView studentSeatView = new()
                {
                    DataContext = Course!.Grades.SingleOrDefault(grade => grade.CourseMembership.id == seat.courseMembershipFK),

                };
                seatingPlanPanel.Children.Add(studentSeatView);
            }
            
        }

        // A column with no seat that has a row set is narrowed to 20 pixels. For example, seats
        // only in columns 0 and 2 leave column 1 at 20 pixels, while columns 0 and 2 keep the
        // default star width.
        for (int column = 0; column < GlobalConstants.SeatingPlanColumns; column++)
        {
            if (!_seatingPlan.Any(seat => seat.column == column && seat.row != null))
            {
                SeatingPlanGrid.ColumnDefinitions[column].Width = new GridLength(20, GridUnitType.Pixel);
            }
        }

        // Rows follow the same rule: an Auto row with no seat that has a column set is fixed at 20
        // pixels.
        for (int row = 0; row < GlobalConstants.SeatingPlanRows; row++)
        {
            if (!_seatingPlan.Any(seat => seat.row == row && seat.column != null))
            {
                SeatingPlanGrid.RowDefinitions[row].Height = new GridLength(20, GridUnitType.Pixel);
            }
        }


        _lastSeatingPlanUpdate = DateTime.Now;
    }


    private void UpdateNoSeatingPlanHintBox()
    {
        // The hint shows only when the seating plan is switched on and the loaded plan is null or
        // has no seats. ShowSeatingPlan true with 0 seats shows it; ShowSeatingPlan false hides it
        // whatever the seat count.
        SeatingPlanEmptyHintBox.IsVisible = Course!.ShowSeatingPlan && (_seatingPlan == null || !(_seatingPlan.Count > 0));
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);

        // Removes every registration made in OnLoaded.
        WeakReferenceMessenger.Default.UnregisterAll(this);
    }

    private void SeatingPlanOptionsChangedMessageReceived(SeatingPlanOptionsChangedMessage msg)
    {
        UpdateSeatingPlanDataTemplate();
    }

    public void UpdateSeatingPlanDataTemplate()
    {
    }

    private async void DeleteGradingCategoryMessageReceived(DeleteGradingCategoryMessage msg)
    {
        // The course is reloaded only when the deleted category belongs to the course shown here.
        if (msg.Course.id == Course!.Course!.id)
        {
            await Course!.UpdateAsync();
        }
    }

    private void StudentChangedMessageReceived(StudentChangedMessage msg)
    {
        // Only messages for the shown course change its student list. Change kinds other than Add
        // and Delete are ignored.
        if (msg.Course?.id == Course!.Course!.id)
        {
            switch (msg.Change)
            {
                case StudentChange.Add:
                    Course!.AddStudent(msg.Student!);
                    break;
                case StudentChange.Delete:
                    Course!.RemoveStudent(msg.Student!);
                    break;
                default:
                    break;
            }
        }
    }

    private async void GradeChangedMessageReceived(GradeChangedMessage msg)
    {
        // Both the course and the appointment must match. Only Add acts, and afterwards it sets
        // the seating plan's opacity back to 1.
        if (msg.Course.id == Course!.Course!.id && msg.Appointment.id == Course!.Appointment!.id)
        {
            switch (msg.Change)
            {
                case GradeChange.Add:
                    await Course!.AddGrade(msg.GradingCriteria!);
                    SeatingPlanScrollViewer.Opacity = 1;
                    break;
                case GradeChange.Delete:
                    break;
                default:
                    break;
            }
        }
    }

    private async void StudentGradeChangedMessageReceived(StudentGradeChangedMessage msg)
    {
        // Compares the course id and the selected grading criterion id. Add awaits the new grades,
        // Delete removes only the first listed student's grade, and Update just recomputes the
        // statistics.
        if (msg.Course?.id == Course?.Course?.id && msg.GradingCriteria?.id == Course?.SelectedGradingCriteria?.GradingCriteria?.id)
        {
            switch (msg.Change)
            {
                case GradeChange.Add:
                    await Course!.AddStudentGrades(msg.Students!);
                    break;
                case GradeChange.Delete:
                    Course!.RemoveStudentGrade(msg.Students!.First());
                    break;
                case GradeChange.Update:
                    await Course!.UpdateGradeStatistics();
                    break;
                default:
                    break;
            }
        }
        
    }

    private void ToggleShowSeatingPlanMessageReceived(ToggleShowSeatingPlanMessage msg)
    {
        // The view model's state is updated before the hint box is recomputed, because the hint
        // reads Course.ShowSeatingPlan.
        Course!.UpdateSeatingPlanState();
        UpdateNoSeatingPlanHintBox();

        SeatingPlanScrollViewer.Opacity = 1;
    }
}

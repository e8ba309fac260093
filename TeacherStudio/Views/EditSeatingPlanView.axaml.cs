/*
 * Code-behind for a page that edits a lesson's seating plan by moving students between a list of
 * unseated students and a grid of seats. The constructor builds one SeatControl per grid cell.
 * Init then creates the view model from a lesson id and loads it, and Load fills the seats from
 * the view model's seated students. After the page loads, messenger messages swap or move students
 * between seats, and drops onto the list or the remove button send the selected seated student
 * back to the unseated list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TeacherStudio.Services;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Interactivity;
using Avalonia.Media;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Input;
using Avalonia.Layout;
using TeacherStudio.Controls;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace TeacherStudio.Views;

public partial class EditSeatingPlanView : UserControl, IPage
{
    private bool _isLoaded;
    /// <summary>
    /// Chooses the layout in SetupControls; the constructor sets it to false, so the portrait
    /// layout is applied.
    /// </summary>
    private bool _isLandscape;

    private Grid _ghostItem;
    private Point _ghostItemPosition;
    private Grid _draggedStudentGrid;
    /// <summary>
    /// Null until Init assigns a view model to DataContext.
    /// </summary>
    public DrateTo.TeacherStudio.ViewModels.EditSeatingPlanViewModel EditSeatingPlan => DataContext as DrateTo.TeacherStudio.ViewModels.EditSeatingPlanViewModel;
    
    public EditSeatingPlanView()
    {
        // Must run first so that the named controls used below exist.
        InitializeComponent();

        _isLandscape = false;
        
        // The list and the remove button share these handlers, so either one takes a seated
        // student dragged back to unseat them.
        UnseatedStudentsListView.AddHandler(DragDrop.DragOverEvent, DragOverListView);
        UnseatedStudentsListView.AddHandler(DragDrop.DropEvent, DropOnListView);

        RemoveStudentButton.AddHandler(DragDrop.DragOverEvent, DragOverListView);
        RemoveStudentButton.AddHandler(DragDrop.DropEvent, DropOnListView);

        // Applies the portrait layout here because _isLandscape was just set to false.
        SetupControls();
        
        // The outer loop walks columns and the inner loop walks rows, so the grid gets one seat
        // for each column and row pair.
        for (var i = 0; i < GlobalConstants.SeatingPlanColumns; i++)
        {
            SeatingPlanGrid.ColumnDefinitions.Add(new ColumnDefinition());
            SeatingPlanGrid.RowDefinitions.Add(new RowDefinition());

            for (var j = 0; j < GlobalConstants.SeatingPlanRows; j++)
            {
                var seatControl = new SeatControl
                {
                    [Grid.ColumnProperty] = i,
                    [Grid.RowProperty] = j,
                    [DataContextProperty] = null
                };

                // Binds each seat to this view's DataContext, so seats see the view model that
                // Init assigns later.
                seatControl[!SeatControl.EditSeatingPlanProperty] = new Binding
                    { Source = this, Path = nameof(DataContext), Mode = BindingMode.OneWay };

                SeatingPlanGrid.Children.Add(seatControl);
            }
        }
    }

    /// <summary>
    /// Acts only when the payload under "SeatedStudent" is a StudentInCourseViewModel, and then
    /// unseats EditSeatingPlan.SelectedSeatedStudent; the event is marked handled either way.
    /// </summary>
    private void DropOnListView(object sender, DragEventArgs e)
    {
        if (e.Data.Contains("SeatedStudent") && e.Data.Get("SeatedStudent") is StudentInCourseViewModel)
        {
            RemoveStudent();
        }

        e.Handled = true;
    }

    /// <summary>
    /// Allows a move only for "SeatedStudent" data, so an unseated student dragged over the list or
    /// button shows no drop.
    /// </summary>
    private void DragOverListView(object sender, DragEventArgs e)
    {
        if (e.Data.Contains("SeatedStudent"))
        {
            e.DragEffects = DragDropEffects.Move;
        }
        else
        {
            e.DragEffects = DragDropEffects.None;
        }
    }

    /// <summary>
    /// Starts a drag from an unseated student's grid, offering its StudentInCourseViewModel under
    /// the "UnseatedStudent" key.
    /// </summary>
    private async void StudentGrid_OnPointerPressed(object? sender, PointerPressedEventArgs e)
    {
        if (sender is Grid studentGrid)
        {
            var data = new DataObject();
            data.Set("UnseatedStudent", studentGrid.DataContext as StudentInCourseViewModel);
            await DragDrop.DoDragDrop(e, data, DragDropEffects.Move);
        }
    }

    /// <summary>
    /// Any parameter other than an int lesson id is ignored and the DataContext is left unchanged.
    /// Load is started without being awaited.
    /// </summary>
    public async Task Init(object parameter)
    {
        if (parameter is int lessonId)
        {
            DataContext = IoC.GetService<IRequestScopeFactory>().CreateEditSeatingPlan(lessonId);
            Load();
        }
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        // Subscribing on load and unsubscribing on unload means seat messages are handled only
        // while the page is in the visual tree.
        WeakReferenceMessenger.Default.Register<ExchangeSeatMessage>(this, (r, m) => ExchangeSeatMessageReceived(m));
        WeakReferenceMessenger.Default.Register<MoveSeatMessage>(this, (r, m) => MoveSeatMessageReceived(m));

        _isLoaded = true;
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        WeakReferenceMessenger.Default.UnregisterAll(this);
    }

    /// <summary>
    /// The first pass empties Student1's seat and the target seat, remembering Student1's seat. The
    /// second pass puts Student2 into that seat and Student1 into the target. Clearing both seats
    /// before filling them keeps the removal pass from emptying a seat that was just filled. If no
    /// seat held Student1, Student2 is not placed.
    /// </summary>
    private void ExchangeSeatMessageReceived(ExchangeSeatMessage msg)
    {
        SeatControl? tempSeatControl = null;

        foreach (var visualElement in SeatingPlanGrid.Children)
        {
            if (visualElement is SeatControl visualSeat)
            {
                if (visualSeat.Student == msg.Student1)
                {
                    visualSeat.RemoveStudent();
                    tempSeatControl = visualSeat;
                }

                if (visualSeat == msg.VisualElement2)
                {
                    visualSeat.RemoveStudent();
                }
            }
        }

        foreach (var visualElement in SeatingPlanGrid.Children)
        {
            if (visualElement is SeatControl visualSeat)
            {
                if (visualSeat == tempSeatControl)
                {
                    visualSeat.AddStudentToSeat(msg.Student2);
                    EditSeatingPlan.SeatedStudents.Add(msg.Student2);
                }

                if (visualSeat == msg.VisualElement2)
                {
                    visualSeat.AddStudentToSeat(msg.Student1);
                    EditSeatingPlan.SeatedStudents.Add(msg.Student1);
                }
            }
        }
    }

    /// <summary>
    /// Clears every seat that holds the student, then places the student into the target seat and
    /// adds them to SeatedStudents.
    /// </summary>
    private void MoveSeatMessageReceived(MoveSeatMessage msg)
    {
        foreach (var visualElement in SeatingPlanGrid.Children)
        {
            if (visualElement is SeatControl visualSeat && visualSeat.Student == msg.Student)
            {
                visualSeat.RemoveStudent();
            }
        }

        foreach (var visualElement in SeatingPlanGrid.Children)
        {
            if (visualElement is SeatControl visualSeat && visualSeat == msg.VisualElement)
            {
                visualSeat.AddStudentToSeat(msg.Student);
                EditSeatingPlan.SeatedStudents.Add(msg.Student);
            }
        }
    }

    /// <summary>
    /// Seats are filled only after the view model has loaded. When the course has no students, a
    /// warning is shown and navigation goes back once it is dismissed.
    /// </summary>
    private async Task Load()
    {
        await EditSeatingPlan.Load();

        LoadSeatingPlan();

        if (EditSeatingPlan.Students.Count == 0)
        {
            await IoC.GetService<IMessageBoxService>().ShowAsync(DrateTo.TeacherStudio.Localization.Resources.EditSeatingPlanNoStudentsWarning, DrateTo.TeacherStudio.Localization.Resources.EditSeatingPlan);
            IoC.GetService<INavigationService>().GoBack();
        }
    }

    private void LoadSeatingPlan()
    {
        foreach (var seatedStudent in EditSeatingPlan.SeatedStudents)
        {
            // Matches a seat whose column equals Seat.Item1 and whose row equals Seat.Item2. A
            // student with no matching seat is skipped, and SingleOrDefault throws if more than
            // one child matches.
            if (SeatingPlanGrid.Children.SingleOrDefault(seat => seat.GetValue(Grid.ColumnProperty) == seatedStudent.Seat.Item1 && seat.GetValue(Grid.RowProperty) == seatedStudent.Seat.Item2) is SeatControl seat)
            {
                seat.AddStudentToSeat(seatedStudent);
            }
        }
    }

    /// <summary>
    /// In landscape, the list and the seating grid sit side by side in row 3, and a NaN height lets
    /// the list stretch. In portrait, the list sits in row 1 across both columns at a fixed height
    /// of 68, with the seating grid below it in row 3.
    /// </summary>
    private void SetupControls()
    {
        if (_isLandscape)
        {
            UnseatedLabel.SetValue(Grid.ColumnSpanProperty, 1);
            SeatedLabel.SetValue(Grid.ColumnProperty, 1);
            SeatedLabel.SetValue(Grid.ColumnSpanProperty, 1);
            SeatedLabel.SetValue(Grid.RowProperty, 0);
            UnseatedStudentsListView.SetValue(HeightProperty, Double.NaN);
            UnseatedStudentsListView.SetValue(Grid.RowProperty, 3);
            UnseatedStudentsListView.SetValue(Grid.ColumnSpanProperty, 1);
            SeatingPlanGrid.SetValue(Grid.RowProperty, 3);
            SeatingPlanGrid.SetValue(Grid.ColumnProperty, 1);
            SeatingPlanGrid.SetValue(Grid.ColumnSpanProperty, 1);
            RemoveStudentButton.SetValue(Grid.ColumnSpanProperty, 1);
        }
        else
        {
            UnseatedLabel.SetValue(Grid.ColumnSpanProperty, 2);
            SeatedLabel.SetValue(Grid.ColumnProperty, 0);
            SeatedLabel.SetValue(Grid.ColumnSpanProperty, 2);
            SeatedLabel.SetValue(Grid.RowProperty, 2);
            UnseatedStudentsListView.SetValue(HeightProperty, 68);
            UnseatedStudentsListView.SetValue(Grid.RowProperty, 1);
            UnseatedStudentsListView.SetValue(Grid.ColumnSpanProperty, 2);
            SeatingPlanGrid.SetValue(Grid.RowProperty, 3);
            SeatingPlanGrid.SetValue(Grid.ColumnProperty, 0);
            SeatingPlanGrid.SetValue(Grid.ColumnSpanProperty, 2);
            RemoveStudentButton.SetValue(Grid.ColumnSpanProperty, 2);
        }
    }

    private void RemoveStudentButton_Click(object? sender, RoutedEventArgs e)
    {
        RemoveStudent();
    }

    /// <summary>
    /// Returns the selected seated student to UnseatedStudents and clears their seat. Nothing
    /// changes when no seat holds the selection, and empty seats never match.
    /// </summary>
    private void RemoveStudent()
    {
        foreach (var visualElement in SeatingPlanGrid.Children)
        {
            if (visualElement is SeatControl visualSeat && visualSeat.Student != null && visualSeat.Student == EditSeatingPlan.SelectedSeatedStudent)
            {
                EditSeatingPlan.UnseatedStudents.Add(EditSeatingPlan.SelectedSeatedStudent);
                visualSeat.RemoveStudent();
            }
        }
    }
}

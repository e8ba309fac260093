/*
 * Shows a course appointment's attendances as a seat grid and keeps it in step with messages from
 * the rest of the app. The constructor builds an empty grid of positioned panels. When the
 * DataContext becomes a CourseAppointmentAttendancesViewModel, the view model is loaded if needed,
 * and UpdateSeatingPlan fills the panels with seat views and shrinks unused columns and rows.
 * While loaded, the view listens on the default WeakReferenceMessenger: student and attendance
 * changes refresh the view model, a plan update rebuilds and refills the grid, and a toggle
 * updates the empty-plan hint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Layout;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views
{
    public partial class AttendancesView : UserControl
    {
        /// <summary>
        /// Set by UpdateSeatingPlan and read by UpdateNoSeatingPlanHintBox for its seat count.
        /// </summary>
        private List<Seat> _seatingPlan;
        /// <summary>
        /// Only whether this is null is read; a non-null value means the grid already holds seat
        /// views.
        /// </summary>
        private DateTime? _lastSeatingPlanUpdate;

        public AttendancesView()
        {
            InitializeComponent();
            CreateSeatingPlan();
        }

        private void CreateSeatingPlan()
        {
            // Clearing the definitions and children first lets this run again to drop earlier seat
            // views and the fixed 20-unit sizes that UpdateSeatingPlan sets.
            SeatingPlanGrid.ColumnDefinitions.Clear();
            SeatingPlanGrid.RowDefinitions.Clear();
            SeatingPlanGrid.Children.Clear();

            for (int column = 0; column < GlobalConstants.SeatingPlanColumns; column++)
            {
                SeatingPlanGrid.ColumnDefinitions.Add(new ColumnDefinition());
                SeatingPlanGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0, GridUnitType.Auto) });

                for (int row = 0; row < GlobalConstants.SeatingPlanRows; row++)
                {
                    // Each cell panel carries its column and row as Grid attached values, which
                    // UpdateSeatingPlan matches against a seat's position; with one panel per
                    // position, that lookup finds a single match.
                    var cell = new Panel()
                    {
                        [Grid.ColumnProperty] = column,
                        [Grid.RowProperty] = row,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Top,
                        [ContentControl.HorizontalContentAlignmentProperty] = HorizontalAlignment.Stretch,
                        [ContentControl.VerticalContentAlignmentProperty] = VerticalAlignment.Top
                    };
                    SeatingPlanGrid.Children.Add(cell);
                }
            }
        }

        /// <summary>
        /// A null DataContext yields null here, and any other type throws InvalidCastException.
        /// </summary>
        public CourseAppointmentAttendancesViewModel Course => (CourseAppointmentAttendancesViewModel)DataContext!;

        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);

            // UnregisterAll in OnUnloaded undoes these registrations, so the view can be loaded
            // again without registering the same message type twice for this recipient, which the
            // messenger rejects.
            WeakReferenceMessenger.Default.Register<StudentChangedMessage>(this, (_, m) => StudentChangedMessageReceived( m));
            WeakReferenceMessenger.Default.Register<AttendanceChangedMessage>(this, (_, m) => AttendanceChangedMessageReceived(m));
            WeakReferenceMessenger.Default.Register<ToggleShowSeatingPlanMessage>(this, (_, m) => ToggleShowSeatingPlanMessageReceived(m));
            WeakReferenceMessenger.Default.Register<SeatingPlanUpdatedMessage>(this, (_, m) => SeatingPlanUpdatedMessageReceived(m));
        }

        private void SeatingPlanUpdatedMessageReceived(SeatingPlanUpdatedMessage msg)
        {
            // The rebuild must come first because UpdateSeatingPlan only adds views to existing
            // panels and never resets sizes; without it, old seat views would stay beside the new
            // ones.
            CreateSeatingPlan();
            UpdateSeatingPlan();
        }

        protected override void OnUnloaded(RoutedEventArgs e)
        {
            base.OnUnloaded(e);
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }

        private async void StudentChangedMessageReceived(StudentChangedMessage msg)
        {
            // Messages for other courses are ignored, and a message without a course never
            // matches.
            if (msg.Course?.id == Course.Course.id)
            {
                switch (msg.Change)
                {
                    case StudentChange.Added:
                        Course.AddStudent(msg.Student);
                        break;
                    case StudentChange.Removed:
                        Course.RemoveStudent(msg.Student);
                        break;
                    case StudentChange.Changed:
                    {
                        //Refresh, if students details are changed. This makes sure all attendances view models are connected correctly
                        await Course.UpdateAsync();
                        break;
                    }
                }
            }
        }
        
        private async void AttendanceChangedMessageReceived(AttendanceChangedMessage msg)
        {
            //Refresh, if any attendance of this attendance view is changed. This makes sure all attendances view models are connected correctly
            if (Course.Attendances.Any(attendance => attendance.Attendance.id == msg.AttendanceId))
            {
                await Course.UpdateAsync();
            }
        }

        private void ToggleShowSeatingPlanMessageReceived(ToggleShowSeatingPlanMessage msg)
        {
            // The state is updated first because the hint's visibility reads ShowSeatingPlan.
            Course.UpdateSeatingPlanState();
            UpdateNoSeatingPlanHintBox();
        }

        protected override async void OnDataContextChanged(EventArgs e)
        {
            base.OnDataContextChanged(e);

            if (DataContext == null)
                return;

            // Loading comes before UpdateSeatingPlan because the seat views take their DataContext
            // from Course.Attendances.
            if (Course != null && !Course.IsLoaded)
                await Course.LoadAsync();

            // rebuild the grid if it already holds seat views, so old views and sizes are dropped
            if (_lastSeatingPlanUpdate != null)
            {
                CreateSeatingPlan();
            }

            UpdateSeatingPlan();
        }

        private void UpdateSeatingPlan()
        {
            // The plan is read fresh from the data service, resolved through IoC, on every call.
            _seatingPlan = IoC.GetService<IDataService>().LoadSeatingPlan(Course.Course);
            UpdateNoSeatingPlanHintBox();
            foreach (var seat in _seatingPlan)
            {
                // A seat with a null column or row matches no cell and gets no view.
                var cell = SeatingPlanGrid.Children.SingleOrDefault(child => child.GetValue(Grid.ColumnProperty) == seat.column && child.GetValue(Grid.RowProperty) == seat.row);
                if (cell != null)
                {
                    var panel = (Panel)cell;
                    // The view is bound to the attendance whose course membership matches the
                    // seat, or to null when none does.
                    var seatView = new VerticalAttendanceSeatView { DataContext = Course.Attendances.SingleOrDefault(attendance => attendance.CourseMembership.id == seat.courseMembershipFK) };
                    panel.Children.Add(seatView);
                }
            }

            for (int column = 0; column < GlobalConstants.SeatingPlanColumns; column++)
            {
                // A column counts as used only if a seat in it also has a row. Unused columns get
                // a fixed width of 20, while used ones keep their default width. For example, with
                // seats only in columns 0 and 2, column 1 shrinks to 20.
                if (!_seatingPlan.Any(seat => seat.column == column && seat.row != null))
                {
                    SeatingPlanGrid.ColumnDefinitions[column].Width = new GridLength(20);
                }
            }

            for (int row = 0; row < GlobalConstants.SeatingPlanRows; row++)
            {
                // Rows without a placed seat likewise get height 20, and the others stay
                // Auto-sized as set in CreateSeatingPlan.
                if (!_seatingPlan.Any(seat => seat.row == row && seat.column != null))
                {
                    SeatingPlanGrid.RowDefinitions[row].Height = new GridLength(20);
                }
            }
            // Marks the grid as filled, so it is rebuilt when the DataContext changes again.
            _lastSeatingPlanUpdate = DateTime.Now;
        }

        private void UpdateNoSeatingPlanHintBox()
        {
            // The hint appears only when the seating plan is switched on and the loaded plan has
            // no seats.
            SeatingPlanEmptyHintBox.IsVisible = Course.ShowSeatingPlan && _seatingPlan.Count == 0;
        }
    }
}

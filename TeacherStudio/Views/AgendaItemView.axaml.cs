/*
 * Runs the wrapped appointment's show command when the agenda item is tapped.
 */
using TeacherStudio.Controls;
using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Media;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Avalonia.Animation;

namespace TeacherStudio.Views
{
    public partial class AgendaItemView : UserControl
    {
        public AgendaItemView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null when the data context is any other type or unset.
        /// </summary>
        private AgendaItemAppointmentViewModel? Appointment => DataContext as AgendaItemAppointmentViewModel;

        private void LayoutRoot_OnTapped(object? sender, TappedEventArgs e)
        {
            // Either null link makes the tap do nothing; the command takes no parameter.
            Appointment?.Appointment?.ShowAppointmentCommand.Execute(null);
        }
    }
}

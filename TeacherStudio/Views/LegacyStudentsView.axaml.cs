/*
 * Code-behind that connects the student list UI to a MainViewModel taken from DataContext. While
 * the view is loaded, it listens for messenger messages. Most of them force a reload of the
 * students, one clears all selections, and one closes the search box. When the data context
 * changes, the students are loaded without forcing. Tapping a student row closes the search and
 * runs that student's show command. Taps on checkboxes are stopped so they never reach the row.
 */
using Avalonia.Input;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Media;
using Avalonia.Threading;
using Avalonia.LogicalTree;
using TeacherStudio.Controls;
using ViewModels.Messages;


namespace TeacherStudio.Views
{
    public partial class LegacyStudentsView : UserControl
    {
        public LegacyStudentsView()
        {
            InitializeComponent();
            // Students are first loaded from OnDataContextChanged, so loading waits until a
            // MainViewModel has been assigned.
            DataContextChanged += OnDataContextChanged;
        }

        
        /// <summary>
        /// Null whenever DataContext is not a MainViewModel, because the as-cast yields null
        /// instead of throwing.
        /// </summary>
        private MainViewModel Main => this.DataContext as MainViewModel;
        
        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);

            // Every registration here is paired with UnregisterAll in OnUnloaded, so a view that
            // is unloaded and loaded again can register the same message types once more.
            WeakReferenceMessenger.Default.Register<StudentChangedMessage>(this, (r, m) =>
            {
                this.StudentChangedMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<DeselectAllStudentsMessage>(this, (r, m) =>
            {
                this.DeselectAllStudentsMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<StudentNameSortingChangedMessage>(this, (r, m) =>
            {
                this.StudentNameSortingChangedMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<ReloadStudentMasterDetailMessage>(this, (r, m) =>
            {
                this.ReloadStudentMasterDetailMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<DeactivateNativeTextBoxesMessage>(this, (r, m) =>
            {
                this.DeactivateNativeTextBoxesMessageReceived(m);
            });
        }

        private void DeactivateNativeTextBoxesMessageReceived(DeactivateNativeTextBoxesMessage message)
        {
            this.DeactivateSearchTextBox();
        }

        protected override void OnUnloaded(RoutedEventArgs e)
        {
            base.OnUnloaded(e);

            WeakReferenceMessenger.Default.UnregisterAll(this);
        }
        
        private void DeselectAllStudentsMessageReceived(DeselectAllStudentsMessage msg)
        {
            // ToList takes a snapshot of the students before IsSelected is cleared on each one.
            this.Main.Students.ToList().ForEach(x => x.IsSelected = false);
        }

        private void StudentNameSortingChangedMessageReceived(StudentNameSortingChangedMessage msg)
        {
            // This passes forceReload: true, unlike the data-context path, which passes false.
            this.Main.LoadStudents(forceReload: true);
        }

        private void ReloadStudentMasterDetailMessageReceived(ReloadStudentMasterDetailMessage msg)
        {
            this.Main.LoadStudents(forceReload: true);
        }

        private void StudentChangedMessageReceived(StudentChangedMessage msg)
        {
            this.Main.LoadStudents(forceReload: true);
        }
        
        private async void OnDataContextChanged(object sender, EventArgs e)
        {
            if (this.Main != null)
            {
                await this.Main.LoadStudents(forceReload: false);
            }
        }

        public void StudentBorderTapped(object sender, TappedEventArgs args)
        {
            if (sender is Border border)
            {
                if (border.DataContext is StudentViewModel student)
                {
                    // Virtual tap → show student details
                    student.ShowCommand.Execute(null);
                }
            }
        }

        private async void ToggleButton_OnIsCheckedChanged(object sender, RoutedEventArgs e)
        {
            // After the wait, NotifyCanExecuteChanged makes the delete command query CanExecute
            // again, so its enabled state follows the changed selection.
            await Task.Delay(200); // give UI time to update
            Main?.DeleteSelectedStudentsCommand.NotifyCanExecuteChanged();
        }

        private void DeactivateSearchTextBox()
        {
            // The null-conditional call means the filter options are still hidden even when the
            // native text box is absent.
            this.StudentQueryTextBoxNative?.Unfocus();
            this.Main.ShowStudentsFilterOptions = false;
        }

        private void StudentGrid_Tapped(object? sender, TappedEventArgs e)
        {
            if (sender is Grid grid)
            {
                if (grid.DataContext is StudentViewModel student)
                {
                    // Virtual tap → show student details
                    this.DeactivateSearchTextBox();
                    student.ShowCommand?.Execute(null);
                }
            }
        }

        private void CheckBox_Tapped(object sender, TappedEventArgs e)
        {
            // Because the tap is marked handled, StudentGrid_Tapped never sees it, and ticking a
            // checkbox does not also open the student's details.
            e.Handled = true; // wichtig: verhindert Bubbling zum Grid
        }
    }
}

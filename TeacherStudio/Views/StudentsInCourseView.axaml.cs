/*
 * Avalonia view that lists students' performance in a course, taking its performance view model
 * either straight from the DataContext or from a CourseViewModel's StudentsPerformance. Every
 * DataContext change starts a student load. Between Loaded and Unloaded the view subscribes to
 * four message types and hands each one to the performance view model as a forced reload, a
 * recalculation or a grade update.
 */
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.Models;
using System;
using System.Threading.Tasks;
using Avalonia.Layout;
using Avalonia;
using TeacherStudio.Controls;
using CommunityToolkit.Mvvm.Messaging;

namespace TeacherStudio.Views
{
    public partial class StudentsInCourseView : UserControl
    {
        public StudentsInCourseView()
        {
            InitializeComponent();

            this.Loaded += StudentsInCourseView_Loaded;
            this.Unloaded += StudentsInCourseView_Unloaded;
        }

        /// <summary>
        /// Picks the CourseViewModel's StudentsPerformance when it is non-null, otherwise the
        /// DataContext itself if it is a StudentsPerformanceViewModel, otherwise null, so a
        /// CourseViewModel without performance data also yields null.
        /// </summary>
        StudentsPerformanceViewModel? StudentsPerformance
            => DataContext is CourseViewModel {StudentsPerformance: {} svm } ? svm :
                DataContext is StudentsPerformanceViewModel performance ? performance : null;

        protected override async void OnDataContextChanged(EventArgs e)
        {
            base.OnDataContextChanged(e);

            await ReloadDataContext();
        }


        public async Task ReloadDataContext(bool force = false)
        {
            if(DataContext == null)
                return;

            // When no performance view model resolves, awaiting a completed task makes the call a
            // no-op.
            await (StudentsPerformance?.LoadStudents(force) ?? Task.CompletedTask);
        }

        private void StudentsInCourseView_Loaded(object? sender, RoutedEventArgs e)
        {
            WeakReferenceMessenger.Default.Register<AttendanceChangedMessage>(this,
                (r, m) => AttendanceChangedMessageReceived(m));
            WeakReferenceMessenger.Default.Register<RecalculateGradesMessage>(this,
                (r, m) => RecalculateGradesMessageReceived(m));
            WeakReferenceMessenger.Default.Register<ShowAllGradesChangedMessage>(this,
                (r, m) => ShowAllGradesChangedMessageReceived(m));
            WeakReferenceMessenger.Default.Register<ReloadStudentMasterDetailMessage>(this,
                (r, m) => ReloadStudentMasterDetailMessageReceived(m));

            // No message reaches the view while another tab is shown, so rows built before are
            // built anew with the grades and weights changed meanwhile.
            if (StudentsPerformance?.SortedStudents != null)
                _ = ReloadDataContext(true);
        }

        /// <summary>
        /// Forces a reload so master-detail rows are rebuilt rather than kept.
        /// </summary>
        private async void ReloadStudentMasterDetailMessageReceived(ReloadStudentMasterDetailMessage message)
        {
            await ReloadDataContext(true);
        }

        private async void AttendanceChangedMessageReceived(AttendanceChangedMessage msg)
        {
            await (StudentsPerformance?.AttendanceChanged(msg) ?? Task.CompletedTask);
        }

        /// <summary>
        /// Cells are reloaded only when sorted rows already exist. The forced load then runs either
        /// way, and its task is not awaited, so this handler returns before loading ends.
        /// </summary>
        private void RecalculateGradesMessageReceived(RecalculateGradesMessage msg)
        {
            if (StudentsPerformance == null)
                return;
            if(StudentsPerformance.SortedStudents != null)
                StudentsPerformance.ReloadCells();
            StudentsPerformance.LoadStudents(true);
        }

        private void StudentsInCourseView_Unloaded(object? sender, RoutedEventArgs e)
        {
            // Drops every registration made in Loaded, so the next Loaded can register them again.
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }

        private void ShowAllGradesChangedMessageReceived(ShowAllGradesChangedMessage msg)
        {
            // Handles both context shapes directly, and any other DataContext type is ignored.
            switch (DataContext)
            {
                case CourseViewModel cvm:
                    cvm.StudentsPerformance?.UpdateGrades();
                    break;
                case StudentsPerformanceViewModel svm:
                    svm.UpdateGrades();
                    break;
            }
        }
    }
}

/*
 * Builds and refreshes the columns of a student performance grid for one course term, driven by
 * the data context and by messages from the weak reference messenger. When the data context
 * changes, students are loaded through the StudentsPerformanceViewModel of a
 * CourseDetailTermViewModel, and then the columns are rebuilt. The rebuilt grid has a student
 * column, six attendance columns for header indices 0 to 5, and one column for each grade or
 * remark-status header from index 6 on. Message handlers are registered on load and removed on
 * unload, and a load that follows an unload triggers a full grade recalculation. Templates are
 * looked up by key in the grid's resources.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using Avalonia.Controls.Templates;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using TeacherStudio.Controls;
using TeacherStudio.Converters;
using LocalizedResources = DrateTo.TeacherStudio.Localization.Resources;

namespace TeacherStudio.Views
{
    public partial class CourseDetailStudentsPerformanceView : UserControl
    {
        #region Fields
        ObservableObject _term;
        /// <summary>
        /// Set by OnUnloaded and cleared by OnLoaded, so OnLoaded can tell a re-attach from the
        /// first load. Only a re-attach recalculates, because messages sent while unloaded were
        /// never received.
        /// </summary>
        bool _hasBeenInitializedButUnloaded = false;
        /// <summary>
        /// Lazily filled by the matching properties below. A field stays null until its key is
        /// found, so a missing key is looked up again on every access.
        /// </summary>
        DataTemplate _textHeaderTemplate;
        DataTemplate _studentNameHeaderTemplate;
        DataTemplate _attendanceHeaderTemplate;
        DataTemplate _gradeHeaderTemplate;
        DataTemplate _remarkStatusHeaderTemplate;
        DataTemplate _attendanceCellTemplate;
        #endregion

        #region Lifecycle
        public CourseDetailStudentsPerformanceView()
        {
            InitializeComponent();
            DataContextChanged += CourseDetailStudentsPerformanceView_DataContextChanged;
        }

        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);

            // The returned task is discarded, so loading continues after OnLoaded returns and the
            // handlers below are registered right away.
            if (_hasBeenInitializedButUnloaded)
                _ = RecalculateAllGrades();

            _hasBeenInitializedButUnloaded = false;

            // Registrations are keyed by this view. WeakReferenceMessenger throws if the same
            // recipient registers twice for one message type, so each load relies on OnUnloaded's
            // UnregisterAll having run before it.
            WeakReferenceMessenger.Default.Register<AttendanceChangedMessage>(this, (r, m) =>
            {
                AttendanceChangedMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<RecalculateGradesMessage>(this, (r, m) =>
            {
                RecalculateGradesMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<ShowAllGradesChangedMessage>(this, (r, m) =>
            {
                ShowAllGradesChangedMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<ToggleShowGradesTableMessage>(this, (r, m) =>
            {
                ToggleShowGradesTableMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<ReloadTableRowStudentGradesMessage>(this, (r, m) =>
            {
                ReloadTableRowStudentGradesMessageReceived(m);
            });

            WeakReferenceMessenger.Default.Register<StartBatchGradingMessage>(this, (r, m) =>
            {
                StartBatchGradingMessageReceived(m);
            });
        }

        /// <summary>
        /// async void because the messenger callback returns nothing. Exceptions after the await go
        /// to the synchronization context, not back to the sender.
        /// </summary>
        async void AttendanceChangedMessageReceived(AttendanceChangedMessage msg)
        {
            await StudentsPerformance.AttendanceChanged(msg);
        }

        async void RecalculateGradesMessageReceived(RecalculateGradesMessage msg)
        {
            await RecalculateAllGrades();
        }

        /// <summary>
        /// Order matters here. Existing cells are reset only once students have been sorted, then
        /// students are reloaded. Columns are rebuilt last, since the header list they read can
        /// change in length. With six attendance headers and three grade headers, for example, nine
        /// header items give one student column, six attendance columns and three grade columns.
        /// </summary>
        async Task RecalculateAllGrades()
        {
            if (StudentsPerformance.SortedStudents != null)
                StudentsPerformance.ReloadCells();

            await StudentsPerformance.LoadStudents(true);

            await UpdateColumns(); // dynamic columns need reloading
        }

        private void ToggleShowGradesTableMessageReceived(ToggleShowGradesTableMessage msg)
        {

        }

        async void ShowAllGradesChangedMessageReceived(ShowAllGradesChangedMessage msg)
        {
            if (DataContext == null)
            {
                return;
            }

            // Force allows the rebuild before any students are loaded; without it the handler does
            // nothing until SortedStudents exists.
            if (StudentsPerformance.SortedStudents != null || msg.Force)
            {
                // Header cells are regenerated first so that UpdateColumns walks the new
                // HeaderItems list.
                StudentsPerformance.LoadHeaderCells(); 
                StudentsPerformance.ReloadCells();

                await UpdateColumns(); // dynamic columns need reloading
            }
        }

        protected override void OnUnloaded(RoutedEventArgs e)
        {
            base.OnUnloaded(e);

            // Removes every registration made in OnLoaded, so a detached view stops reacting to
            // messages until it is loaded again.
            WeakReferenceMessenger.Default.UnregisterAll(this);

            _hasBeenInitializedButUnloaded = true;
        }

        async void StartBatchGradingMessageReceived(StartBatchGradingMessage msg)
        {
            await StudentsPerformance.PerformBatchGrading(msg.Course, msg.GradingCriteria);
        }

        /// <summary>
        /// Runs synchronously and refreshes only the given student's row; the grid's columns are
        /// left as they are.
        /// </summary>
        async void ReloadTableRowStudentGradesMessageReceived(ReloadTableRowStudentGradesMessage msg)
        {
            StudentsPerformance.UpdateStudentGrades(msg.Student);
        }

        async void GradeChangedMessageReceived(GradeViewModel msg)
        {
            await RecalculateAllGrades();
        }

        /// <summary>
        /// Returns null for a null or unrecognised context and throws NotSupportedException for a
        /// CourseViewModel. Only a CourseDetailTermViewModel yields a view model.
        /// </summary>
        public StudentsPerformanceViewModel StudentsPerformance
        {
            get
            {
                if (DataContext == null)
                {
                    return null;
                }

                if (DataContext is CourseViewModel)
                {
                    throw new NotSupportedException("Ergibt das echt Sinn?");
                }

                if (DataContext is CourseDetailTermViewModel)
                {
                    return (DataContext as CourseDetailTermViewModel).StudentsPerformance;
                }

                return null;
            }
        }

        /// <summary>
        /// Keeps the context as _term, which is null if it is not an ObservableObject, then loads
        /// students and builds columns. A null context leaves the existing columns untouched.
        /// </summary>
        async Task UpdateDataContext()
        {
            if (DataContext != null)
            {
                _term = DataContext as ObservableObject;

                var studentsPerformanceViewModel = StudentsPerformance;

                if (studentsPerformanceViewModel != null)
                {
                    await studentsPerformanceViewModel.LoadStudents(true);
                    // dynamic columns need reloading
                    await UpdateColumns();
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole column set from scratch. With no view model it returns before
        /// clearing, so the previous columns stay.
        /// </summary>
        async Task UpdateColumns()
        {
            if(StudentsPerformance == null) return;
            StudentsPerformanceDataGrid.Columns.Clear();

            // Each resource lookup is optional: a missing key drops that column instead of
            // failing.
            if (StudentsPerformanceDataGrid.Resources.TryGetResource("StudentImageDataTemplate", null, out object studentImageTemplate))
            {
                StudentsPerformanceDataGrid.Columns.Add(new DataGridTemplateColumn
                {
                    Header = LocalizedResources.Student,
                    HeaderTemplate = StudentNameHeaderTemplate,
                    CellTemplate = studentImageTemplate as DataTemplate
                });
            }


            // weitere Spalten
            AddAttendanceColumn("StudentAttendanceMissingNoExcuseCountStringCellTemplate", LocalizedResources.RemarksMissingNoExcuse, 0);
            // The third argument is the index into HeaderItems; the first six headers are the
            // attendance headers, in this order.
            AddAttendanceColumn("StudentAttendanceMissingWithExcuseCountStringCellTemplate", LocalizedResources.RemarksExcused, 1);
            AddAttendanceColumn("StudentAttendanceLateCountStringCellTemplate", LocalizedResources.RemarksLate, 2);
            AddAttendanceColumn("StudentAttendanceLateExcusedCountStringCellTemplate", LocalizedResources.RemarksExcusedLate, 3);
            AddAttendanceColumn("StudentAttendanceNoHomeworkCountStringCellTemplate", LocalizedResources.RemarksNoHomework, 4);
            AddAttendanceColumn("StudentAttendanceNoMaterialCountStringCellTemplate", LocalizedResources.RemarksNoMaterial, 5);

            // Performance Operations

            if (StudentsPerformanceDataGrid.Resources.TryGetResource("StudentPerformanceGradeCellTemplate", null, out object gradeCellTemplate) &&
                StudentsPerformanceDataGrid.Resources.TryGetResource("StudentPerformanceRemarkStatusCellTemplate", null, out object remarkStatusCellTemplate))
            {
                // Starting at 6 skips the attendance headers. CellIndex is the position among the
                // performance cells, so the header at i = 8 gets CellIndex 2. Both cell templates
                // must exist, or no performance column is added at all.
                for (int i = 6; i < StudentsPerformance.HeaderItems.Count; i++)
                {
                    var header = StudentsPerformance.HeaderItems[i];

                    // A header of any other type gets no column but still takes up an index, so
                    // CellIndex values can have gaps.
                    if (header.Type == StudentPerformanceCellType.Grade)
                    {
                        var dataGridTemplateColumn = new DataGridCellTemplateColumn()
                        {
                            Header = header,
                            HeaderTemplate = GradeHeaderTemplate,
                            CellTemplate = gradeCellTemplate as DataTemplate,
                            CellIndex = i - 6 /* Backup for DataContext */
                        };

                        StudentsPerformanceDataGrid.Columns.Add(dataGridTemplateColumn);
                    }

                    if (header.Type == StudentPerformanceCellType.RemarkStatus)
                    {
                        // Remark-status columns appear only when at least one student exists,
                        // while grade columns are always added.
                        if (StudentsPerformance.SortedStudents?.Any() == true)
                        {
                            {
                                var dataGridTemplateColumn = new DataGridCellTemplateColumn()
                                {
                                    Header = header,
                                    HeaderTemplate = RemarkStatusHeaderTemplate,
                                    CellTemplate = remarkStatusCellTemplate as DataTemplate,
                                    CellIndex = i - 6 /* Backup for DataContext */
                                };

                                StudentsPerformanceDataGrid.Columns.Add(dataGridTemplateColumn);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads HeaderItems[cellIndex] only after the template is found, so that index must exist
        /// whenever the template does. Unlike the performance columns, this column carries no
        /// CellIndex.
        /// </summary>
        void AddAttendanceColumn(string templateKey, string header, int cellIndex)
        {
            if (StudentsPerformanceDataGrid.Resources.TryGetResource(templateKey, null, out object attendanceTemplate))
            {
                var headerItem = StudentsPerformance.HeaderItems[cellIndex];

                StudentsPerformanceDataGrid.Columns.Add(new DataGridTemplateColumn()
                {
                    Header = headerItem,
                    HeaderTemplate = AttendanceHeaderTemplate,
                    CellTemplate = attendanceTemplate as DataTemplate
                });
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// The task from UpdateDataContext is not awaited, so this handler returns before students
        /// finish loading.
        /// </summary>
        async void CourseDetailStudentsPerformanceView_DataContextChanged(object sender, EventArgs e)
        {
            UpdateDataContext();
        }

        /// <summary>
        /// Like the properties below, it looks up its key in the grid's resources on first use and
        /// caches the result only when a DataTemplate is found.
        /// </summary>
        DataTemplate TextHeaderTemplate
        {
            get
            {
                if (_textHeaderTemplate == null)
                {
                    if (StudentsPerformanceDataGrid.Resources.TryGetResource("TextHeaderTemplate", null, out object template))
                    {
                        _textHeaderTemplate = template as DataTemplate;
                    }
                }

                return _textHeaderTemplate;
            }
        }

        DataTemplate StudentNameHeaderTemplate
        {
            get
            {
                if (_studentNameHeaderTemplate == null)
                {
                    if (StudentsPerformanceDataGrid.Resources.TryGetResource("StudentNameHeaderTemplate", null, out object template))
                    {
                        _studentNameHeaderTemplate = template as DataTemplate;
                    }
                }

                return _studentNameHeaderTemplate;
            }
        }

        DataTemplate AttendanceHeaderTemplate
        {
            get
            {
                if (_attendanceHeaderTemplate == null)
                {
                    if (StudentsPerformanceDataGrid.Resources.TryGetResource("AttendanceHeaderTemplate", null, out object template))
                    {
                        _attendanceHeaderTemplate = template as DataTemplate;
                    }
                }

                return _attendanceHeaderTemplate;
            }
        }

        DataTemplate GradeHeaderTemplate
        {
            get
            {
                if (_gradeHeaderTemplate == null)
                {
                    if (StudentsPerformanceDataGrid.Resources.TryGetResource("GradeHeaderTemplate", null, out object template))
                    {
                        _gradeHeaderTemplate = template as DataTemplate;
                    }
                }

                return _gradeHeaderTemplate;
            }
        }

        DataTemplate RemarkStatusHeaderTemplate
        {
            get
            {
                if (_remarkStatusHeaderTemplate == null)
                {
                    if (StudentsPerformanceDataGrid.Resources.TryGetResource("RemarkStatusHeaderTemplate", null, out object template))
                    {
                        _remarkStatusHeaderTemplate = template as DataTemplate;
                    }
                }

                return _remarkStatusHeaderTemplate;
            }
        }

        DataTemplate AttendanceCellTemplate
        {
            get
            {
                if (_attendanceCellTemplate == null)
                {
                    if (StudentsPerformanceDataGrid.Resources.TryGetResource("StudentPerformanceAttendanceCellTemplate", null, out object template))
                    {
                        _attendanceCellTemplate = template as DataTemplate;
                    }
                }

                return _attendanceCellTemplate;
            }
        }

        /// <summary>
        /// Runs the tapped student's ShowCommand with a null parameter. Senders that are not an
        /// AvatarControl, or whose context is not a StudentPerformanceViewModel, are ignored.
        /// </summary>
        void Avatar_OnTapped(object? sender, TappedEventArgs e)
        {
            if (sender is AvatarControl control && control.DataContext is StudentPerformanceViewModel vm)
            {
                vm.ShowCommand.Execute(null);
            }
        }

        /// <summary>
        /// Same as Avatar_OnTapped, but for any tapped control whose data context is a
        /// StudentPerformanceViewModel.
        /// </summary>
        void InputElement_OnTapped(object? sender, TappedEventArgs e)
        {
            if (sender is Control control && control.DataContext is StudentPerformanceViewModel vm)
            {
                vm.ShowCommand.Execute(null);
            }
        }
        #endregion
    }
}

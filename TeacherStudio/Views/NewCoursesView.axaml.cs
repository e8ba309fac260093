/*
 * Shows the course master-detail list and keeps its selected course across reloads and view
 * instances. The selected course id lives in a static field. It changes when the user changes the
 * selection, and LoadState applies it again after data loads. Handlers for course messages are
 * registered on load and removed on unload; they reload, refresh or update the list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views
{
    public partial class NewCoursesView : UserControl
    {
        /// <summary>
        /// Cleared while SetSelection assigns the selection, so the selection-changed handler
        /// ignores code-made picks, such as the fallback to the first item, and leaves _lastCourse
        /// as it was.
        /// </summary>
        private bool _handleSelectionChange = true;
        /// <summary>
        /// Static, so it is shared by every instance of this view and outlives any single one.
        /// </summary>
        private static string? _navigationParameters;
        /// <summary>
        /// Static so a recreated view can select again the course chosen in an earlier instance.
        /// </summary>
        private static int? _lastCourse;
        public NewCoursesView()
        {
            InitializeComponent();
            DataContext = IoC.GetService<CoursesMasterDetailViewModel>();
        }

        private CoursesMasterDetailViewModel? CoursesMasterDetail => DataContext as CoursesMasterDetailViewModel;

        protected override async void OnDataContextChanged(EventArgs e)
        {
            base.OnDataContextChanged(e);
            // The view stays invisible until LoadState has put the selection back.
            Opacity = 0;
            await LoadState();
            Opacity = 1;
        }

        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);

            // Messages
            WeakReferenceMessenger.Default.Register<CourseAddedMessage>(this, (r, m) => CourseAddedMessageReceived(m));
            WeakReferenceMessenger.Default.Register<ReloadCourseMasterDetailMessage>(this, (r, m) => ReloadCourseMasterDetailMessageReceived(m));
            WeakReferenceMessenger.Default.Register<ShowHideCourseMessage>(this, (r, m) => ShowHideCourseMessageMessageReceived(m));
            WeakReferenceMessenger.Default.Register<CourseChangedMessage>(this, (r, m) => CourseChangedMessageReceived(m));
        }

        private async void CourseAddedMessageReceived(CourseAddedMessage message)
        {
            await Reload();
        }

        protected override void OnUnloaded(RoutedEventArgs e)
        {
            base.OnUnloaded(e);

            // Clean references in collections to avoid potential deadlock or slowdowns
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }

        private void CourseChangedMessageReceived(CourseChangedMessage msg)
        {
            CoursesMasterDetail?.UpdateCourse(msg.Course);
        }

        private void ShowHideCourseMessageMessageReceived(ShowHideCourseMessage msg)
        {
            CoursesMasterDetail!.Refresh(true);
        }

        private void CoursesMasterDetailView_OnOnSelectionChangedEvent(object sender, EventArgs e)
        {
            if (!_handleSelectionChange)
            {
                return;
            }
            if (CoursesMasterDetail!.SelectedItem != null)
            {
                _lastCourse = CoursesMasterDetail.SelectedItem.Course.id;
            }
            else
            {
                _lastCourse = null;
            }
        }

        private async Task Reload()
        {
            Opacity = 0;
            // Items are reloaded first so that SetSelection searches the new list.
            await CoursesMasterDetail!.LoadItems();
            await LoadState();
            Opacity = 1;
        }

        private void SetSelection(int? course)
        {
            _handleSelectionChange = false;
            // If no item matches, the first item is chosen; for example, _lastCourse 7 with no
            // course 7 selects the first item. An empty list sets SelectedItem to null.
            CoursesMasterDetail!.SelectedItem = CoursesMasterDetail.Items.FirstOrDefault(item => item.Course.id == course) ?? CoursesMasterDetail.Items.FirstOrDefault();
            _handleSelectionChange = true;
        }

        private async Task LoadState()
        {
            await Task.Delay(50);

            // A stored course id wins over the navigation parameters.
            if (_lastCourse != null)
            {
                SetSelection(_lastCourse);
            }
            else if (!string.IsNullOrEmpty(_navigationParameters))
            {
                // For "12___x" the first part "12" becomes course id 12; a non-numeric first part
                // makes Convert.ToInt32 throw a FormatException.
                var navState = _navigationParameters.Split("___");
                _lastCourse = Convert.ToInt32(navState[0]);
                SetSelection(_lastCourse);
            }
        }

        private async void ReloadCourseMasterDetailMessageReceived(ReloadCourseMasterDetailMessage msg)
        {
            await Reload();
        }
    }
}

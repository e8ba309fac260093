/*
 * Avalonia page that shows one course. Init takes the text before the first "___" in its parameter
 * as an integer id and sets the course view model built by IRequestScopeFactory as DataContext.
 * Reinit reloads the embedded students view. While loaded, the page navigates to the new term
 * named in each SelectCourseTermMessage.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using Core;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using ServiceInterfaces;
using TeacherStudio.Controls;
using TeacherStudio.Services;

namespace TeacherStudio.Views
{
    public partial class CourseView : UserControl, IPage
    {
        public CourseView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when DataContext is not a CourseViewModel.
        /// </summary>
        private CourseViewModel? Course => DataContext as CourseViewModel;

        public async Task Init(object parameter)
        {
            string[] parts = parameter.ToString().Split("___");
            var service = IoC.GetService<IRequestScopeFactory>();
            // For "42___x" the id is 42; Convert.ToInt32 throws on non-numeric text.
            int id = Convert.ToInt32(parts[0]);
            DataContext = service.CreateCourse(id);
        }

        public async Task Reinit()
        {
            await StudentsInCourseView.ReloadDataContext(true);
        }
        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);
            // The handler uses r rather than this, so the weak registration holds no reference to
            // the page. UnregisterAll in OnUnloaded lets a later load register again.
            WeakReferenceMessenger.Default.Register<CourseView, SelectCourseTermMessage>(this, (r, m) => { r.SelectTermMessageMessageReceived(m); });
        }
        private void SelectTermMessageMessageReceived(SelectCourseTermMessage msg)
        {            
            IoC.GetService<INavigationService>().NavigateToCourse(msg.NewTerm, null, true);
        }
        protected override void OnUnloaded(RoutedEventArgs e)
        {
            base.OnUnloaded(e);
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }


    }
}

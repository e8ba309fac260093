/*
 * Page navigation in which pages are addressed by a type name string or by a Type, with an
 * optional parameter and a forceDispatch flag that defaults to false. Listeners get
 * OnBeforeNavigation and OnNavigation, both carrying NavigationEventArgs. Frame is typed object,
 * so the implementation must cast it to its own frame type.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using System;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ServiceInterfaces
{

    public interface INavigationService
    {
        void Navigate(string sourcePageTypeName, object parameter = null, bool forceDispatch = false);
        /// <summary>
        /// Unlike the string overload, parameter has no default here.
        /// </summary>
        void Navigate(Type sourcePageType, object parameter, bool forceDispatch = false);

        Task GoBack();

        void SwitchTo(string sourcePageTypeName, object parameter = null);

        bool IsCurrentPage(string sourcePageTypeName);

        void NavigateTo(string sourcePageTypeName, bool forceDispatch = false);
        void NavigateTo(string sourcePageTypeName, object parameter, bool forceDispatch = false);

        object Frame { get; set; }

        void RemoveFromBackStack(string sourcePageTypeName);

        event EventHandler<NavigationEventArgs> OnNavigation;
        event EventHandler<NavigationEventArgs> OnBeforeNavigation;

        /// <summary>
        /// Nullable, so callers must allow for no count being available.
        /// </summary>
        int? NavigationStackCount { get; }
        INavigationViewModel CurrentViewModel { get; }


        void NavigateToStudent(Course course, Student student,
            string view = null);

        void NavigateToCourse(Course course, string view = null, 
            bool switchTo = false);
    }
}

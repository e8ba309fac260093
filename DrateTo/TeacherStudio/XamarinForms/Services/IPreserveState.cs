/*
 * Declares how a page receives saved state on navigation, plus shared keys naming stored
 * selections.
 */
using System;

namespace DrateTo.TeacherStudio.XamarinForms.Services
{
    public interface IPreserveState
    {
        /// <summary>
        /// Mode says how the page was reached.
        /// </summary>
        void LoadState(PageState state, NavigationMode mode);
    }

    public static class NavigationStateKeys
    {
        public const String SelectedTab = "SelectedTab";
        public const String SelectedTerm = "SelectedTerm";
        public const String SelectedStudent = "SelectedStudent";
        public const String SelectedIndex = "SelectedIndex";
    }
}

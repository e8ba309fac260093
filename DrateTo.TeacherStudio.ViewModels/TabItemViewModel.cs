/*
 * Holds a tab's text, icon and view-model name as bindable strings. Each setter goes through
 * SetProperty, which raises a change notification only when the new value differs from the stored
 * one.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class TabItemViewModel : ObservableObject
    {
        private string _text = null;
        private string _icon = null;
        private string _viewModel = null;

        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        public string Icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        public string ViewModel
        {
            get { return _viewModel; }
            set { SetProperty(ref _viewModel, value); }
        }
    }
}

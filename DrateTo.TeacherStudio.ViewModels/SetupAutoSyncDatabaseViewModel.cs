/*
 * Represents one entry in the auto-sync database list: either a named cloud database or the blank
 * entry for creating a new one, with a selection flag that the dialog keeps exclusive. IsNew is
 * fixed at construction, and IsExisting is always its opposite.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class SetupAutoSyncDatabaseViewModel : ObservableObject
    {
        public SetupAutoSyncDatabaseViewModel(string name, bool isNew = false)
        {
            Name = name;
            _isNew = isNew;
        }

        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private bool _isNew;
        public bool IsNew => _isNew;
        public bool IsExisting => !_isNew;

        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public string PlaceholderText => Resources.NewDatabasePlaceholder;
    }
}

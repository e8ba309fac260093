/*
 * Exposes one lazily created SaveCommand with no can-execute check, so the command is always
 * enabled.
 */
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class ChooseRemarkStatusPictureViewModel : ObservableObject
    {
        private RelayCommand? _saveCommand;
        public RelayCommand SaveCommand =>
            _saveCommand ?? (_saveCommand = new RelayCommand(SaveCommandExecute));

        private void SaveCommandExecute() { }
    }
}

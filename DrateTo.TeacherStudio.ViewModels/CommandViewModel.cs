/*
 * Pairs a display name and an icon string with a RelayCommand so a view can bind all three. The
 * values are set once through Init after the parameterless constructor and raise no change
 * notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class CommandViewModel : ObservableObject
    {
        string _name;
        string _icon;
        RelayCommand _command;

        public CommandViewModel() { }

        public void Init(string name, string icon, RelayCommand command)
        {
            _name = name;
            _icon = icon;
            _command = command;
        }

        public string Name
        {
            get { return _name; }
        }

        public string Icon
        {
            get { return _icon; }
        }

        public RelayCommand Command
        {
            get { return _command; }
        }
    }
}

/*
 * Debug settings view model that binds a window width and height and applies them through the
 * shell service when ApplyWindowSizeCommand runs. Each command is created on first access and
 * cached in its backing field, so bindings always get the same instance.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class DebugSettingsViewModel : ObservableObject
    {
        private IDataService _dataService;
        private IShellService _shellService;

        public DebugSettingsViewModel(IDataService dataService, IShellService shellService)
        {
            _dataService = dataService;
            _shellService = shellService;
        }

        #region Bindings

        private double _windowHeight;

        public double WindowHeight
        {
            get => _windowHeight;
            // SetProperty raises a change notification only when the value differs. Editing this
            // value does not resize the window until the apply command runs.
            set => SetProperty(ref _windowHeight, value);
        }

        private double _windowWidth;

        public double WindowWidth
        {
            get => _windowWidth;
            set => SetProperty(ref _windowWidth, value);
        }

        #endregion Bindings



        /// <summary>
        /// Gets the enlarge database command.
        /// </summary>
        public RelayCommand EnlargeDatabaseCommand
        {
            // The command is created lazily with the null-coalescing assignment and reused on
            // later reads.
            get { return _enlargeDatabaseCommand ?? (_enlargeDatabaseCommand = new RelayCommand(() => EnlargeDatabaseCommandExecute())); }
        }

        private RelayCommand _enlargeDatabaseCommand;

        private async void EnlargeDatabaseCommandExecute()
        {
        }

        /// <summary>
        /// Gets the apply window size command.
        /// </summary>
        public RelayCommand ApplyWindowSizeCommand
        {
            get { return _applyWindowSizeCommand ?? (_applyWindowSizeCommand = new RelayCommand(() => ApplyWindowSizeCommandExecute())); }
        }

        private RelayCommand _applyWindowSizeCommand;

        private void ApplyWindowSizeCommandExecute()
        {
            // Width and height are read when the command executes, so the values currently bound
            // are the ones applied.
            _shellService.SetWindowSize(WindowWidth, WindowHeight);
        }

        /// <summary>
        /// Gets the validate and repair db command.
        /// </summary>
        public RelayCommand ValidateAndRepairDBCommand
        {
            get { return _validateAndRepairDBCommand ?? (_validateAndRepairDBCommand = new RelayCommand(() => ValidateAndRepairDBCommandExecute())); }
        }

        private RelayCommand _validateAndRepairDBCommand;

        private void ValidateAndRepairDBCommandExecute()
        {

        }
    }
}

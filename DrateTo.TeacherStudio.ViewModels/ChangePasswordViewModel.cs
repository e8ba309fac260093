/*
 * Holds the three password fields of a change-password form and decides when its confirm command
 * may run. Init stores an old password to check, and when that value is non-empty an old password
 * must also be typed. Each field setter re-evaluates ConfirmChangesCommand, and the two
 * new-password setters also re-raise PasswordsDontMatch so a mismatch hint can update.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class ChangePasswordViewModel : ObservableObject
    {
        ITeacherStudioSettingsService _settingsService;
        string? _oldPasswordToCheck;

        public ChangePasswordViewModel(ITeacherStudioSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        public void Init(string? oldPasswordToCheck)
        {
            _oldPasswordToCheck = oldPasswordToCheck;
        }

        /// <summary>
        /// Init raises no notification, so this value is only read correctly if Init runs before
        /// binding.
        /// </summary>
        public bool NeedsOldPasswordCheck
        {
            get { return !string.IsNullOrEmpty(_oldPasswordToCheck); }
        }

        string _oldPassword;

        public string OldPassword
        {
            get { return _oldPassword; }
            set
            {
                SetProperty(ref _oldPassword, value);
                ConfirmChangesCommand.NotifyCanExecuteChanged();
            }
        }

        string _newPassword;

        public string NewPassword
        {
            get { return _newPassword; }
            set
            {
                SetProperty(ref _newPassword, value);
                ConfirmChangesCommand.NotifyCanExecuteChanged();
                OnPropertyChanged(nameof(this.PasswordsDontMatch));
            }
        }

        string _confirmNewPassword;

        public string ConfirmNewPassword
        {
            get { return _confirmNewPassword; }
            set
            {
                SetProperty(ref _confirmNewPassword, value);
                ConfirmChangesCommand.NotifyCanExecuteChanged();
                OnPropertyChanged(nameof(this.PasswordsDontMatch));
            }
        }

        /// <summary>
        /// False while either field is empty, so the hint shows only once both have text: "abc" and
        /// "" give false, "abc" and "abd" give true.
        /// </summary>
        public bool PasswordsDontMatch
        {
            get
            {
                return !string.IsNullOrEmpty(_newPassword)
                    && !string.IsNullOrEmpty(_confirmNewPassword)
                    && _newPassword != _confirmNewPassword;
            }
        }

        private RelayCommand? _confirmChangesCommand;

        /// <summary>
        /// Created on first access and reused afterwards, so the setters' NotifyCanExecuteChanged
        /// reaches the same command the view bound.
        /// </summary>
        public RelayCommand ConfirmChangesCommand
        {
            get
            {
                return _confirmChangesCommand
                    ?? (_confirmChangesCommand = new RelayCommand(
                        ConfirmChangesCommandExecute,
                        CanConfirmChanges
                    ));
            }
        }

        /// <summary>
        /// New "x" and confirm "x" with no old check give true; with the old check on and an empty
        /// old password the result is false. The old password is only required to be non-empty here
        /// and is not compared with the stored one.
        /// </summary>
        bool CanConfirmChanges()
        {
            return !string.IsNullOrEmpty(_newPassword)
                && !string.IsNullOrEmpty(_confirmNewPassword)
                && !PasswordsDontMatch
                && (!NeedsOldPasswordCheck || !string.IsNullOrEmpty(_oldPassword));
        }

        private void ConfirmChangesCommandExecute() { }
    }
}

/*
 * Shows a modal unlock dialog and checks the typed password against the stored login password.
 * CheckPassword opens the dialog with UnlockCommand as its action. The command first verifies the
 * input against the hash in LoginPassword2 and then against the legacy LoginPassword, decrypted
 * with the settings Id. A match closes the dialog through Cancel(true). A miss sets
 * DidEnterWrongPassword and disables the command for a delay that grows by one second with each
 * failure. That failure counter is static, so every instance shares it for the life of the
 * process.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class CheckLoginPasswordViewModel : ObservableObject
    {
        /// <summary>
        /// Delay in seconds for the next failed attempt: 1 second the first time, then 2, 3 and so
        /// on, never reset in the shown code.
        /// </summary>
        static int _unlockFailurePenalty = 1;
        bool _isCheckingPassword = false;
        string _unlockPassword;
        ITeacherStudioSettingsService _settingsService;
        IContentDialogService _contentDialogService;
        IEncryptionService _encryptionService;
        bool _didEnterWrongPassword = false;

        public CheckLoginPasswordViewModel(
            ITeacherStudioSettingsService settingsService,
            IContentDialogService contentDialogService,
            IEncryptionService encryptionService
        )
        {
            _settingsService = settingsService;
            _contentDialogService = contentDialogService;
            _encryptionService = encryptionService;
        }

        public string UnlockPassword
        {
            get { return _unlockPassword; }
            set
            {
                if (SetProperty(ref _unlockPassword, value))
                {
                    UnlockCommand.NotifyCanExecuteChanged();
                }
            }
        }

        public bool IsCheckingPassword
        {
            get { return _isCheckingPassword; }
            set
            {
                SetProperty(ref _isCheckingPassword, value);
                UnlockCommand.NotifyCanExecuteChanged();
            }
        }

        public bool DidEnterWrongPassword
        {
            get { return _didEnterWrongPassword; }
            set { SetProperty(ref _didEnterWrongPassword, value); }
        }

        private RelayCommand? _unlockCommand;

        public RelayCommand UnlockCommand
        {
            get
            {
                return _unlockCommand
                    ?? (_unlockCommand = new RelayCommand(
                        UnlockCommandExecute,
                        CanUnlockCommand
                    ));
            }
        }

        /// <summary>
        /// Disabled while a penalty delay runs or while nothing is typed.
        /// </summary>
        bool CanUnlockCommand()
        {
            return !_isCheckingPassword && !string.IsNullOrEmpty(UnlockPassword);
        }

        /// <summary>
        /// Returns true only when a legacy encrypted password is stored and its decrypted text
        /// equals the input exactly.
        /// </summary>
        bool LegacyPasswordFits()
        {
#pragma warning disable CS0618 // Type or member is obsolete
            return !string.IsNullOrEmpty(_settingsService.LoginPassword)
                && _encryptionService.Decrypt(
                    _settingsService.Id,
                    _settingsService.LoginPassword
                ) == UnlockPassword;
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Runs as async void, so the command call returns while the penalty delay is still
        /// pending.
        /// </summary>
        async void UnlockCommandExecute()
        {
            // Check the password hash first, fall back to the old encrypted password
            if (
                _encryptionService.VerifyHash(
                    _settingsService.LoginPassword2,
                    string.IsNullOrEmpty(UnlockPassword) ? string.Empty : UnlockPassword
                ) || LegacyPasswordFits()
            )
            {
                _contentDialogService.Cancel(true);
            }
            else
            {
                // Setting this disables UnlockCommand through CanUnlockCommand until the delay
                // ends.
                IsCheckingPassword = true;
                DidEnterWrongPassword = true;
                await Task.Delay(_unlockFailurePenalty * 1000);
                IsCheckingPassword = false;
                // Incremented after the wait, so a second failure waits 2 seconds and a third
                // waits 3.
                _unlockFailurePenalty++;
            }
        }

        /// <summary>
        /// The dialog result is discarded, and a successful unlock is signalled only by the dialog
        /// closing.
        /// </summary>
        public async Task CheckPassword()
        {
            _ = await _contentDialogService.ShowAsync(
                this,
                Resources.LoginPassword,
                "CheckLoginPasswordTemplate",
                Resources.Unlock,
                UnlockCommand,
                string.Empty,
                null,
                null,
                null,
                "",
                true,
                true
            );
        }
    }
}

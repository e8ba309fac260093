/*
 * Drives the dialog for choosing or creating a cloud database for automatic sync. Init stores the
 * cloud drive service and starts loading. Loading makes sure the auto-sync folder exists, lists
 * its subfolders as existing databases, and appends one blank new entry that starts selected. The
 * view picks entries through SelectDatabase, which keeps a single selection and re-queries the
 * confirm button. The button's enabled state depends on the selected entry and its name.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ServiceInterfaces.Cloud;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class SetupAutoSyncViewModel : ContentDialogViewModelBase
    {
        private readonly IDataService _dataService;
        private ICloudDriveService _cloudService;
        private const string AutoSyncPath = "TeacherStudio/AutoSync";
        private string _accessToken;
        private bool _isRunning;
        private System.Threading.CancellationTokenSource _cancellationTokenSource;

        public SetupAutoSyncViewModel(IDataService dataService)
        {
            _dataService = dataService;
        }

        public void Init(ICloudDriveService cloudService)
        {
            _cloudService = cloudService;
            // Not awaited: Init returns at the first await inside the load, and Databases keeps
            // filling afterwards while IsRunning is true.
            LoadDatabases();
        }

        private async Task LoadDatabases()
        {
            IsRunning = true;
            try
            {
            var folder = await _cloudService.GetFolder(AutoSyncPath);
            if(folder == null)
            {
                // On first use the folder does not exist yet, so it is created and its id is used
                // the same way.
                folder = await _cloudService.CreateFolder(AutoSyncPath);
            }
            var databases = await _cloudService.GetFolders(folder.Value.GetProperty("id").ToString());
            foreach (var db in databases)
            {
                Databases.Add(new SetupAutoSyncDatabaseViewModel(db.GetProperty("name").ToString()));
            }
            // The blank entry always comes last and starts selected, so when the user has chosen
            // nothing the dialog proposes a new database.
            Databases.Add(new SetupAutoSyncDatabaseViewModel(string.Empty, true));
            Databases.Last().IsSelected = true;
            }
            catch (Exception)
            {
                // Loading failed; the list stays as far as it was filled.
            }
            finally
            {
                IsRunning = false;
            }
        }

        private bool _setupNewDatabase;
        public bool SetupNewDatabase
        {
            get => _setupNewDatabase;
            set
            {
                // SetupNewDatabase and ChooseExistingDatabase share one field; each setter raises
                // the change for the other, so the two bindings always stay opposite.
                if(SetProperty(ref _setupNewDatabase, value))
                {
                    OnPropertyChanged(nameof(ChooseExistingDatabase));
                }
            }
        }

        public bool ChooseExistingDatabase
        {
            get => !_setupNewDatabase;
            set {
                if (SetProperty(ref _setupNewDatabase, !value))
                {
                    OnPropertyChanged(nameof(SetupNewDatabase));
                }
            }
        }

        /// <summary>
        /// SingleOrDefault throws if more than one entry is selected; SelectDatabase keeps at most
        /// one entry selected.
        /// </summary>
        public SetupAutoSyncDatabaseViewModel SelectedDatabase => Databases.SingleOrDefault(d => d.IsSelected);

        public override string Title => Resources.AutomaticSync;

        public override string PrimaryButtonText => Resources.AutoSyncSetupConfirm;

        // The Confirm button is disabled if we're adding a new database without a name, or if we're adding a new database with the same name as an existing one.
        protected override bool CanPrimaryButtonExecute()
        {
            // For example, with existing entries Math and Art, a new entry named Art or left empty
            // disables the button, while one named Physics enables it. The comparison is ordinal
            // and case-sensitive string equality, so art would be accepted.
            return SelectedDatabase != null && (!SelectedDatabase.IsNew || 
                (!string.IsNullOrEmpty(SelectedDatabase.Name) &&
                !Databases.Where(d => !d.IsNew)
                    .Any(d => d.Name == SelectedDatabase.Name)));
        }

        public override ContentDialogButton DefaultButton => ContentDialogButton.Primary;

        public override string SecondaryButtonText => Resources.Cancel;

        private ObservableCollection<SetupAutoSyncDatabaseViewModel> _databases = new ObservableCollection<SetupAutoSyncDatabaseViewModel>();

        public bool IsRunning { get => _isRunning; set => SetProperty(ref _isRunning, value); }
        public ObservableCollection<SetupAutoSyncDatabaseViewModel> Databases 
        {
            get => _databases;
            set => SetProperty(ref _databases, value);
        }

        protected override async void PrimaryButtonCommandExecute()
        {

        }

        public void SelectDatabase(SetupAutoSyncDatabaseViewModel setupAutoSyncDatabaseViewModel) {
            foreach(var db in Databases)
            {
                // Comparison is by reference: only the passed instance ends up selected and every
                // other entry is cleared. The primary command then re-evaluates
                // CanPrimaryButtonExecute.
                db.IsSelected = db == setupAutoSyncDatabaseViewModel;
            }
            ((RelayCommand)PrimaryButtonCommand).NotifyCanExecuteChanged();
        }
    }
}

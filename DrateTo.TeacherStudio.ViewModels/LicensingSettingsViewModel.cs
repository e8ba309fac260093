using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels.Messages;
using System;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels;

public class LicensingSettingsViewModel : ObservableObject
{
    private readonly ITeacherStudioLicenseService _licenseService;
    private readonly IPlatformService _platformService;
    private readonly IMessageBoxService _messageBoxService;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly ITeacherAppLicenseService _storeLicenseService;
    private readonly ILauncherService _launcherService;
    private readonly IContentDialogService _contentDialogService;
    private readonly INavigationService _navigationService;
    private readonly IStorageService _storageService;
    private readonly IDeviceService _deviceService;
    private readonly IAnalyticsService _analyticsService;

    private string _licensedForCustomerText;
    private bool _isLicensedForCurrentOs;
    private string _newLicenseEmail;
    private string _newLicenseKey;
    private bool _licenseCallIsRunning;
    private bool _licenseWarning;
    private LicenseError _lastLicenseError;
    private string _cancelUrl;
    private string _updateUrl;
    private string _nextBillDate;
    private string _cancellationDate;
    private bool _isCancelled;
    
    public LicensingSettingsViewModel(
        ITeacherStudioLicenseService licenseService,
        IPlatformService platformService,
        IMessageBoxService messageBoxService,
        ITeacherStudioSettingsService settingsService,
        ITeacherAppLicenseService storeLicenseService,
        ILauncherService launcherService,
        IContentDialogService contentDialogService,
        INavigationService navigationService,
        IStorageService storageService,
        IDeviceService deviceService,
        IAnalyticsService analyticsService)
    {
        _licenseService = licenseService;
        _platformService = platformService;
        _messageBoxService = messageBoxService;
        _settingsService = settingsService;
        _storeLicenseService = storeLicenseService;
        _launcherService = launcherService;
        _contentDialogService = contentDialogService;
        _navigationService = navigationService;
        _storageService = storageService;
        _deviceService = deviceService;
        _analyticsService = analyticsService;
    }

    public string PasswordPlaceHolder
    {
        get
        {
            if (_platformService.IsMobile)
                return Resources.PasswordPlaceholderText;
            return Resources.LicenseKey;
        }
    }

    public bool IsStoreLicenseAvailable => !_platformService.IsDesktop;
    
    public bool IsThirdPartyPurchaseAllowed => _platformService.IsMacOs || _platformService.IsUWP;

    public bool ShowPlusLicenseInformation => IsThirdPartyPurchaseAllowed && !MachineIsActivated;

    public string PlusLicenseText
    {
        get
        {
            if (IsThirdPartyPurchaseAllowed)
                return Resources.PlusLicense;

            return Resources.PlusLicenseShort;
        }
    }

    public bool IsLicensedForCurrentOs
    {
        get => _isLicensedForCurrentOs;
        set
        {
            SetProperty(ref _isLicensedForCurrentOs, value);
            OnPropertyChanged(nameof(BuyOnOurWebsiteText));
            OnPropertyChanged(nameof(ShowSaleText));
        }
    }

    public bool ShowSaleText => !MachineIsActivated && IsLicensedForCurrentOs;

    public string LicensedForCustomerText => _licensedForCustomerText;
    
    private string _licenseForCustomerTextColor = "#000000";

    public string LicenseForCustomerTextColor => _licenseForCustomerTextColor;

    public string LegacyLicenseInformation =>
        string.Format(Resources.LegacyLicenseInfomation, _platformService.PlatformName, _platformService.PlatformName);

    public string LicensedForOsText => string.Format(Resources.LicenseForStore, _platformService.PlatformName);

    public string BuyInStoreText => string.Format(Resources.BuyInStore, _platformService.PlatformName);
    
    private bool _plusLicenseIsActive = true;
    public bool PlusLicenseIsActive => _plusLicenseIsActive;

    public bool IsStudentsPlusFeatureActive
    {
        get => _settingsService.IsStudentsPlusFeatureActive;
        set
        {
            if (_settingsService.IsStudentsPlusFeatureActive != value)
            {
                _settingsService.IsStudentsPlusFeatureActive = value;
                WeakReferenceMessenger.Default.Send(new PlusFeaturesChangeMessage());
            }
        }
    }

    public bool IsCoursesPlusFeatureActive
    {
        get => _settingsService.IsCoursesPlusFeatureActive;
        set
        {
            if (_settingsService.IsCoursesPlusFeatureActive != value)
            {
                _settingsService.IsCoursesPlusFeatureActive = value;
                WeakReferenceMessenger.Default.Send(new PlusFeaturesChangeMessage());
            }
        }
    }

    public bool IsAutoSyncPlusFeatureActive
    {
        get => _settingsService.IsAutoSyncPlusFeatureActive;
        set
        {
            if (_settingsService.IsAutoSyncPlusFeatureActive != value)
            {
                _settingsService.IsAutoSyncPlusFeatureActive = value;
                WeakReferenceMessenger.Default.Send(new PlusFeaturesChangeMessage());
            }
        }
    }

    public bool IsLessonsPlusFeatureActive
    {
        get => _settingsService.IsLessonsPlusFeatureActive;
        set
        {
            if (_settingsService.IsLessonsPlusFeatureActive != value)
            {
                _settingsService.IsLessonsPlusFeatureActive = value;
                WeakReferenceMessenger.Default.Send(new PlusFeaturesChangeMessage());
            }
        }
    }

    public string UnlimitedCoursesLicense
    {
        get
        {
            if (_platformService.IsAndroid)
                return "full_unlimited_license";
            
            if (_platformService.IsApple)
                return "UNLIMITEDCOURSES";
            
            return "UnlimitedCourses";
        }
    }

    public bool LicenseCallIsRunning
    {
        get => _licenseCallIsRunning;
        set
        {
            if (SetProperty(ref _licenseCallIsRunning, value))
            {
                BuyCommand.NotifyCanExecuteChanged();
                RestoreBuyCommand.NotifyCanExecuteChanged();
                ActivateMachineCommand.NotifyCanExecuteChanged();
                DeactivateMachineCommand.NotifyCanExecuteChanged();
                DownloadLicenseCommand.NotifyCanExecuteChanged();
                CheckLicenseCommand.NotifyCanExecuteChanged();
                DeleteLicenseCommand.NotifyCanExecuteChanged();
            }
        }
    }

    public bool ShowRestoreLegacyLicense => _platformService.IsXF && !IsLicensedForCurrentOs;

    public string PlusLicensedCustomerName
    {
        get
        {
            if (!MachineIsActivated)
                return string.Empty;

            return _settingsService.LicenseUserName;
        }
    }

    public bool LicenseWarning => MachineIsActivated && !_plusLicenseIsActive;

    public string NewLicenseEmail
    {
        get => _newLicenseEmail;
        set
        {
            if (SetProperty(ref _newLicenseEmail, value))
            {
                ConfirmMachineActivationCommand.NotifyCanExecuteChanged();
            }
        }
    }

    public string BuyOnOurWebsiteText => Resources.BuyOnOurWebsite;
    
    public string NewLicenseKey
    {
        get => _newLicenseKey;
        set
        {
            if (SetProperty(ref _newLicenseKey, value))
            {
                ConfirmMachineActivationCommand.NotifyCanExecuteChanged();
            }
        }
    }

    public bool IsInDebugMode
    {
        get
        {
#if DEBUG
            return true;
#else
            return false;
#endif
        }
    }

    public bool CanChangePlusFeatures => MachineIsActivated && _lastLicenseError == LicenseError.None;

    public bool MachineIsActivated
    {
        get => _settingsService.MachineIsActivated && !(_lastLicenseError == LicenseError.NoMachineActivation);
        set
        {
            if (_settingsService.MachineIsActivated != value)
            {
                _settingsService.MachineIsActivated = value;
            }

            OnPropertyChanged(nameof(MachineIsActivated));
            OnPropertyChanged(nameof(CanChangePlusFeatures));
            OnPropertyChanged(nameof(ShowSaleText));
            OnPropertyChanged(nameof(ShowPlusLicenseInformation));
            ActivateMachineCommand.NotifyCanExecuteChanged();
            DeactivateMachineCommand.NotifyCanExecuteChanged();
            DownloadLicenseCommand.NotifyCanExecuteChanged();
            CheckLicenseCommand.NotifyCanExecuteChanged();
            DeleteLicenseCommand.NotifyCanExecuteChanged();
        }
    }

    public string LicenseNextBillText => Resources.LicenseNextBill + " " + _nextBillDate;
    public string LicenseCancellationText => Resources.LicenseCancellation + " " + _cancellationDate;

    public RelayCommand BuyCommand => _buyCommand ??= new RelayCommand(BuyCommandExecute, CanBuyCommand);

    private bool CanBuyCommand()
    {
        return !LicenseCallIsRunning;
    }

    private async void BuyCommandExecute()
    {
        if (LicenseCallIsRunning) return;

        try
        {
            LicenseCallIsRunning = true;
            LicenseResponse licenseResponse = await _storeLicenseService.RequestProductPurchaseAsync(UnlimitedCoursesLicense);
            var purchaseFailed = licenseResponse != LicenseResponse.Purchased;

            if (purchaseFailed)
            {
                purchaseFailed = await CheckStoreLicense(true) == false;
            }

            if (purchaseFailed)
            {
                await _messageBoxService.ShowAsync(Resources.PurchaseNotPossible, Resources.PurchaseNotPossibleTitle);
            }
        }
        catch (Exception e)
        {
            await _messageBoxService.ShowAsync(Resources.PurchaseNotPossible + "\n" + e.Message, Resources.PurchaseNotPossibleTitle);
        }
        finally
        {
            LicenseCallIsRunning = false;
        }
    }

    public RelayCommand RestoreBuyCommand => _restoreBuyCommand ??= new RelayCommand(RestoreBuyCommandExecute, CanRestoreBuyCommand);
    
    private bool CanRestoreBuyCommand()
    {
        return !LicenseCallIsRunning;
    }

    private async void RestoreBuyCommandExecute()
    {
        _analyticsService.TrackEvent("RestoreBuyCommand");
        
        if (_platformService.IsXF)
        {
            if (LicenseCallIsRunning) return;
            LicenseCallIsRunning = true;
            
            try
            {
                var success = await _storeLicenseService.RestoreLicense(UnlimitedCoursesLicense);

                if (success)
                {
                    success = await CheckStoreLicense(true);
                }

                if (!success)
                {
                    await _messageBoxService.ShowAsync(Resources.RestorePurchaseNotPossible, Resources.RestorePurchaseNotPossibleTitle);
                }
            }
            catch (Exception e)
            {
                await _messageBoxService.ShowAsync(Resources.RestorePurchaseNotPossible + "\n" + e.Message, Resources.RestorePurchaseNotPossibleTitle);
            }
            finally
            {
                LicenseCallIsRunning = false;
            }
        }
    }

    public RelayCommand OpenStoreWebsiteCommand => _openStoreWebsiteCommand ??= new RelayCommand(OpenStoreWebsiteCommandExecute);

    private async void OpenStoreWebsiteCommandExecute()
    {
        if (IsLicensedForCurrentOs)
        {
            // Family License
            var uri = new Uri("https://vendor.example/plus-discount-for-existing-customers/");
            await _launcherService.LaunchUriAsync(uri);
        }
        else
        {
            // Normal Purchase
            var uri = new Uri("https://vendor.example/buy");
            await _launcherService.LaunchUriAsync(uri);
        }
    }

    private RelayCommand _buyCommand;
    private RelayCommand _restoreBuyCommand;
    private RelayCommand _openStoreWebsiteCommand;
    private RelayCommand _activateMachineCommand;
    private RelayCommand _confirmMachineActivationCommand;
    private RelayCommand _deactiveMachineCommand;
    private RelayCommand _downloadLicenseCommand;
    private RelayCommand _checkLicenseCommand;
    private RelayCommand _deleteLicenseCommand;
    private RelayCommand _licenseWarningCommand;
    private RelayCommand _createExpiredLicenseCommand;
    private RelayCommand _createWrongMachineIdLicenseCommand;
    private RelayCommand _createTamperedLicenseCommand;
    private RelayCommand _createInactiveLicenseCommand;
    private RelayCommand _createActiveLicenseCommand;
    private RelayCommand _changePaymentMethodCommand;
    private RelayCommand _cancelSubscriptionCommand;

    public RelayCommand ActivateMachineCommand => _activateMachineCommand ??= new RelayCommand(ActivateMachineCommandExecute, CanActivatePlusLicenseCommand);

    private bool CanActivatePlusLicenseCommand()
    {
        return !LicenseCallIsRunning && !MachineIsActivated;
    }

    private async void ActivateMachineCommandExecute()
    {
        if (LicenseCallIsRunning) return;

        try
        {
            LicenseCallIsRunning = true;
            
            NewLicenseEmail = _settingsService.LicenseUserName;
            NewLicenseKey = _settingsService.LicenseKey;

            var dialogResult = await _contentDialogService.ShowAsync(
                this,
                Resources.ActivatePlusLicense,
                "ActivatePlusLicenseTemplate",
                Resources.Activate,
                null,
                Resources.Cancel,
                null);


            if (dialogResult == DialogResult.Primary)
            {
                _settingsService.LicenseUserName = _newLicenseEmail;
                _settingsService.LicenseKey = _newLicenseKey;

                var license = await _licenseService.ActivateMachine(_newLicenseEmail, _newLicenseKey);

                MachineIsActivated = license.IsSuccessful;

                if (!license.IsSuccessful)
                {
                    var title = license.ErrorCode.ToString();
                    var text = license.ErrorMessage;

                    if (license.ErrorCode == HttpStatusCode.NotFound)
                    {
                        title = Resources.OrderNotFoundTitle;
                        text = _platformService.IsUWP ? Resources.OrderNotFoundDescription : Resources.OrderNotFoundDescriptionStore;
                    }

                    if (license.ErrorCode == HttpStatusCode.Forbidden)
                    {
                        if (license.ErrorMessage == "Too many activations")
                        {
                            title =  Resources.TooManyActivationsTitle;
                            text = Resources.TooManyActivationsDescription;   
                        }

                        if (license.ErrorMessage == "Name of customer does not match")
                        {
                            title = Resources.NameOfCustomerDoesNotMatchTitle;
                            text = _platformService.IsUWP ? Resources.NameOfCustomerDoesNotMatchDescription : Resources.NameOfCustomerDoesNotMatchDescriptionStore;
                        }
                    }

                    await _messageBoxService.ShowAsync(text, title);
                }
                else
                {
                    await DownloadLicense();
                    await UpdateLicenseState();
                }
            }
        }
        finally
        {
            LicenseCallIsRunning = false;
        }
    }

    public RelayCommand ConfirmMachineActivationCommand =>
        _confirmMachineActivationCommand ??= new RelayCommand(ConfirmMachineActivationCommandExecute, CanConfirmMachineActivationCommand);

    private void ConfirmMachineActivationCommandExecute()
    {
    }

    private bool CanConfirmMachineActivationCommand()
    {
        return !string.IsNullOrEmpty(_newLicenseKey) && !string.IsNullOrEmpty(_newLicenseEmail);
    }

    public RelayCommand DeactivateMachineCommand => _deactiveMachineCommand ??= new RelayCommand(DeactivateMachineCommandExecute, CanDeactivateMachine);

    private bool CanDeactivateMachine()
    {
        return !LicenseCallIsRunning && MachineIsActivated;
    }

    private async void DeactivateMachineCommandExecute()
    {
        if (LicenseCallIsRunning) return;

        try
        {
            LicenseCallIsRunning = true;
            
            var response = await _licenseService.DeactivateMachine(
                _settingsService.LicenseUserName,
                _settingsService.LicenseKey);

            if (response.IsSuccessful || response.ErrorCode == HttpStatusCode.NotFound)
            {
                MachineIsActivated = false;

                await _licenseService.DeleteLicense();
            }
            else
            {
                await _messageBoxService.ShowAsync(response.ErrorMessage, response.ErrorCode.ToString());
            }

            await UpdateLicenseState();
        }
        finally
        {
            LicenseCallIsRunning = false;
        }
    }

    public RelayCommand DownloadLicenseCommand => _downloadLicenseCommand ??= new RelayCommand(DownloadLicenseCommandExecute, CanDownloadLicense);

    private bool CanDownloadLicense()
    {
        return !LicenseCallIsRunning && MachineIsActivated;
    }

    private async void DownloadLicenseCommandExecute()
    {
        if (LicenseCallIsRunning) return;

        LicenseCallIsRunning = true;
        
        try
        {
            await DownloadLicense();
        }
        finally
        {
            LicenseCallIsRunning = false;
        }
    }

    private async Task DownloadLicense()
    {
        var fileDownloadResponse = await _licenseService.DownloadLicense(
            _settingsService.LicenseUserName,
            _settingsService.LicenseKey);

        if (!fileDownloadResponse.IsSuccessful)
        {
            await _messageBoxService.ShowAsync(fileDownloadResponse.Error.ToString(), Resources.LicenseDownloadFailed);
        }

        await UpdateLicenseState();
    }

    public RelayCommand CheckLicenseCommand => _checkLicenseCommand ??= new RelayCommand(CheckLicenseCommandExecute, CanCheckLicenseCommand);
    
    private bool CanCheckLicenseCommand()
    {
        return !LicenseCallIsRunning && MachineIsActivated;
    }
    
    private async void CheckLicenseCommandExecute()
    {
        if (LicenseCallIsRunning) return;
        
        LicenseCallIsRunning = true;
        
        try
        {
            await UpdateLicenseState();
        }
        finally
        {
            LicenseCallIsRunning = false;
        }
    }

    public RelayCommand DeleteLicenseCommand => _deleteLicenseCommand ??= new RelayCommand(DeleteLicenseCommandExecute);

    private async void DeleteLicenseCommandExecute()
    {
        if (LicenseCallIsRunning) return;
        
        LicenseCallIsRunning = true;

        try
        {
            await _licenseService.DeleteLicense();
            await UpdateLicenseState();
        }
        finally
        {
            LicenseCallIsRunning = false;
        }
    }

    public RelayCommand LicenseWarningCommand => _licenseWarningCommand ??= new RelayCommand(LicenseWarningCommandExecute);

    public void LicenseWarningCommandExecute()
    {
        _navigationService.Navigate("Views.SettingsView", "Views.LicensingView", false);
    }

    public RelayCommand CreateExpiredLicenseCommand => _createExpiredLicenseCommand ??= new RelayCommand(CreateExpiredLicenseCommandExecute);

    private async void CreateExpiredLicenseCommandExecute()
    {
        var license = new PersonalLicense
        {
            CustomerName = "Max Mustermann",
            LicenseKey = "123",
            ExpirationDate = DateTime.UtcNow.Subtract(TimeSpan.FromDays(5)),
            Kind = LicenseKind.Personal,
            MachineId = _deviceService.GetMachineId(),
            Error = LicenseError.None,
            ErrorDescription = string.Empty,
            State = LicenseState.Active,
        };

        await SaveDebugLicense(license);
    }

    public RelayCommand CreateWrongMachineIdLicenseCommand =>
        _createWrongMachineIdLicenseCommand ??= new RelayCommand(CreateWrongMachineIdLicenseCommandExecute);

    private async void CreateWrongMachineIdLicenseCommandExecute()
    {
        var license = new PersonalLicense
        {
            CustomerName = "Max Mustermann",
            LicenseKey = "123",
            ExpirationDate = DateTime.UtcNow.AddDays(5),
            Kind = LicenseKind.Personal,
            MachineId = "123",
            Error = LicenseError.None,
            ErrorDescription = string.Empty,
            State = LicenseState.Active,
        };

        await SaveDebugLicense(license);
    }

    public RelayCommand CreateTamperedLicenseCommand => _createTamperedLicenseCommand ??= new RelayCommand(CreateTamperedLicenseCommandExecute);

    private async void CreateTamperedLicenseCommandExecute()
    {
        var license = new PersonalLicense
        {
            CustomerName = "Max Mustermann",
            LicenseKey = "123",
            ExpirationDate = DateTime.UtcNow.AddDays(5),
            Kind = LicenseKind.Personal,
            MachineId = _deviceService.GetMachineId(),
            Error = LicenseError.None,
            ErrorDescription = string.Empty,
            State = LicenseState.Active,
        };

        await SaveDebugLicense(license, false);
    }

    public RelayCommand CreateInactiveLicenseCommand => _createInactiveLicenseCommand ??= new RelayCommand(CreateInactiveLicenseCommandExecute);

    private async void CreateInactiveLicenseCommandExecute()
    {
        var license = new PersonalLicense
        {
            CustomerName = "Max Mustermann",
            LicenseKey = "123",
            ExpirationDate = DateTime.UtcNow.AddDays(5),
            Kind = LicenseKind.Personal,
            MachineId = _deviceService.GetMachineId(),
            Error = LicenseError.None,
            ErrorDescription = string.Empty,
            State = LicenseState.Paused,
        };

        await SaveDebugLicense(license);
    }

    public RelayCommand CreateActiveLicenseCommand => _createActiveLicenseCommand ??= new RelayCommand(CreateActiveLicenseCommandExecute);

    private async void CreateActiveLicenseCommandExecute()
    {
        var license = new PersonalLicense
        {
            CustomerName = "Max Mustermann",
            LicenseKey = "123",
            ExpirationDate = DateTime.UtcNow.AddDays(5),
            Kind = LicenseKind.Personal,
            MachineId = _deviceService.GetMachineId(),
            Error = LicenseError.None,
            ErrorDescription = string.Empty,
            State = LicenseState.Active,
        };

        await SaveDebugLicense(license);
    }

    private async Task SaveDebugLicense(PersonalLicense license, bool generateValidationKey = true)
    {
        if (generateValidationKey)
            license.GenerateValidationKey(true);

        var licenseContent = JsonSerializer.Serialize(license);

        var localFolder = await _storageService.GetLocalFolder();
        var file = await localFolder.CreateFileAsync("l", CreationCollisionOption.ReplaceExisting);
        await file.WriteTextAsync(licenseContent);
    }

    public RelayCommand ChangePaymentMethodCommand => _changePaymentMethodCommand ??= 
        new RelayCommand(ChangePaymentMethodCommandExecute, CanChangePaymentMethodCommand);

    private bool CanChangePaymentMethodCommand()
    {
        return _plusLicenseIsActive && !_isCancelled;
    }

    private async void ChangePaymentMethodCommandExecute()
    {
        if (await GetSubscriptionInfo())
        {
            await _launcherService.LaunchUriAsync(new Uri(_updateUrl));
        }
    }

    public RelayCommand CancelSubscriptionCommand => _cancelSubscriptionCommand ??= 
        new RelayCommand(CancelSubscriptionCommandExecute, CanCancelSubscriptionCommand);

    private bool CanCancelSubscriptionCommand()
    {
        return _plusLicenseIsActive && !_isCancelled;
    }

    private async void CancelSubscriptionCommandExecute()
    {
        if (await GetSubscriptionInfo())
        {
            await _launcherService.LaunchUriAsync(new Uri(_cancelUrl));
        }
    }

    private async Task<bool> CheckStoreLicense(bool force)
    {
        _analyticsService.TrackEvent($"CheckStoreLicense - Force: {force}");
        
        bool hasLicense;

        if (_platformService.IsApple && !force)
        {
            // Wegen der überaus schlechten Zuverlässigkeit der IsUnlimitedCoursesActive() Funktion
            // übernehmen wir als letzte Wahrheit das letzte Einlesen Ergebnis aus den Einstellungen
            // (sonst erhalten Aktionen die nur am letzten Setup Zeitpunkt passieren bei sehr vielen nutzern inkorrekte Ergebnisse
            // und wir erhalten sporadisch Beschwerden des Typs "Screen Lock und UC Reiter"
            hasLicense = _settingsService.LicenseUnlimitedCoursesActive;
            _analyticsService.TrackEvent("CheckStoreLicense - SetFromSettings");
        }
        else
        {
            hasLicense = await _storeLicenseService.HasLicense(UnlimitedCoursesLicense);
        }
        
        _analyticsService.TrackEvent($"CheckStoreLicense - Result: {hasLicense}");
        
        await UpdateLicenseState();
        
        return hasLicense;
    }

    private async Task UpdateLicenseState()
    {
        _lastLicenseError = LicenseError.None;
        _settingsService.LastLicenseError = (int)LicenseError.None;
        _isCancelled = false;
        
        IsLicensedForCurrentOs = await _storeLicenseService.HasLicense(UnlimitedCoursesLicense);
        _analyticsService.TrackEvent($"UpdateLicenseState - IsLicensedForCurrentOs: {IsLicensedForCurrentOs}");
        
        OnPropertyChanged(nameof(ShowRestoreLegacyLicense));

        if (!MachineIsActivated || string.IsNullOrEmpty(_settingsService.LicenseUserName) || string.IsNullOrEmpty(_settingsService.LicenseKey))
        {
            _plusLicenseIsActive = false;
        }
        else
        {
            var response = await _licenseService.CheckLicense();

            if (!response.IsSuccessful)
            {
                _licenseForCustomerTextColor = "#FF8B0000"; // RED

                _plusLicenseIsActive = false;
                _lastLicenseError = (LicenseError)response.Error;
                _settingsService.LastLicenseError = (int)response.Error;

                _nextBillDate = "-";
                _cancellationDate = "-";

                switch (response.Error)
                {
                    case LicenseError.FileNotFound:
                        _licensedForCustomerText = Resources.LicenseFileNotFound;
                        break;
                    case LicenseError.FileEmpty:
                        _licensedForCustomerText = Resources.LicenseFileEmpty;
                        break;
                    case LicenseError.FileCorrupt:
                        _licensedForCustomerText = Resources.LicenseFileCorrupt;
                        break;
                    case LicenseError.TamperedFile:
                        _licensedForCustomerText = Resources.LicenseFileTampered;
                        break;
                    case LicenseError.MachineIdNotMatching:
                        _licensedForCustomerText = Resources.LicenseFileWrongMachineId;
                        break;
                    case LicenseError.Expired:
                        _licensedForCustomerText = Resources.LicenseExpired;
                        break;
                    case LicenseError.Inactive:
                        _licensedForCustomerText = Resources.LicenseInactive;
                        // Handle cancellation date
                        UpdateCancellationDateInUi(response);
                        break;
                    case LicenseError.NoMachineActivation:
                        _licensedForCustomerText = Resources.CurrentMachineIsNotActive;
                        break;
                }
            }
            else
            {
                _plusLicenseIsActive = true;

                _licensedForCustomerText = response.License.CustomerName;

                _licenseForCustomerTextColor = "#FF008000"; // GREEN
                
                _isCancelled = response.License.IsCancelled();

                if (DateTime.TryParse(response.License.NextBillDate, out var nextBillDate))
                {
                    _nextBillDate = nextBillDate.ToShortDateString();
                }
                else
                {
                    _nextBillDate = "-";
                }

                UpdateCancellationDateInUi(response);
            }
        }

        OnPropertyChanged(nameof(LicensedForCustomerText));
        OnPropertyChanged(nameof(LicenseForCustomerTextColor));
        OnPropertyChanged(nameof(PlusLicenseIsActive));
        OnPropertyChanged(nameof(PlusLicensedCustomerName));
        OnPropertyChanged(nameof(LicenseWarning));
        OnPropertyChanged(nameof(MachineIsActivated));
        OnPropertyChanged(nameof(CanChangePlusFeatures));
        OnPropertyChanged(nameof(LicenseNextBillText));
        OnPropertyChanged(nameof(LicenseCancellationText));
        OnPropertyChanged(nameof(ShowSaleText));
        ChangePaymentMethodCommand.NotifyCanExecuteChanged();
        CancelSubscriptionCommand.NotifyCanExecuteChanged();
        
        _analyticsService.TrackEvent($"UpdateLicenseState - IsLicensedForCurrentOs: {IsLicensedForCurrentOs}");

        WeakReferenceMessenger.Default.Send(new LicenseCheckMessage(IsLicensedForCurrentOs || _plusLicenseIsActive));
        WeakReferenceMessenger.Default.Send(new PlusFeaturesChangeMessage());
    }

    private void UpdateCancellationDateInUi(LicenseCheckResponse licenseResponse)
    {
        if (DateTime.TryParse(licenseResponse.License.CancellationDate, out var cancellationDate))
        {
            _cancellationDate = cancellationDate.ToShortDateString();
        }
        else
        {
            _cancellationDate = "-";
        }
    }

    public async Task SilentLicenseCheck()
    {
        try
        {
            if (LicenseCallIsRunning)
                return;

            LicenseCallIsRunning = true;

            if (MachineIsActivated)
            {
                await _licenseService.DownloadLicense(
                    _settingsService.LicenseUserName,
                    _settingsService.LicenseKey);
            }

            await UpdateLicenseState();
        }
        finally
        {
            LicenseCallIsRunning = false;
        }
    }
    
    public async Task<bool> GetSubscriptionInfo()
    {
        if (!string.IsNullOrEmpty(_cancelUrl) && !string.IsNullOrEmpty(_updateUrl))
            return true;
        
        var subscriptionInfo = await _licenseService.GetSubscriptionInfo(_settingsService.LicenseUserName, _settingsService.LicenseKey);

        if (subscriptionInfo.IsSuccessful)
        {
            _cancelUrl = subscriptionInfo.SubscriptionInfo.CancelUrl;
            _updateUrl = subscriptionInfo.SubscriptionInfo.UpdateUrl;
            return true;
        }
        
        var message = $"{Resources.GetLicenseSubscriptionInfoErrorMessageNoConnection} \n\nError: {subscriptionInfo.ErrorCode} \n {subscriptionInfo.ErrorMessage}";
        await _messageBoxService.ShowAsync(message, Resources.GetLicenseSubscriptionInfoErrorTitle);

        _cancelUrl = string.Empty;
        _updateUrl = string.Empty;

        return false;
    }
}

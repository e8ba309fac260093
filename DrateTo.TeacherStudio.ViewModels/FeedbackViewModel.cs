/*
 * Backs the feedback page. It exposes availability flags that depend on culture and platform, a
 * title that combines the app and data-model versions, and the debug-log setting. Its commands
 * open external web pages, open the store review page and start a support email. All services are
 * injected through the constructor, and each command is created on first access and reused after
 * that.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class FeedbackViewModel : ObservableObject
{
    private readonly IApiContractService _apiContractService;

    private readonly IApplicationInfoService _applicationInfoService;

    private readonly ICultureService _cultureService;

    private readonly IDataService _dataService;

    private readonly IEmailService _emailService;

    private readonly ILauncherService _launcherService;

    private readonly IMessageBoxService _messageBoxService;

    private readonly IPackageService _packageService;

    private readonly IPlatformService _platformService;

    private readonly ITeacherStudioSettingsService _settingsService;

    private readonly IStorageService _storageService;

    private readonly IStoreAppService _storeAppService;

    private RelayCommand? _sendMailCommand;
    private RelayCommand? _visitFacebookCommand;
    private RelayCommand? _visitStoreCommand;
    private RelayCommand? _visitUserVoiceCommand;
    private RelayCommand? _visitWebsiteCommand;

    public FeedbackViewModel(ILauncherService launcherService, IPackageService packageService,
        IApplicationInfoService applicationInfoService, IPlatformService platformService,
        ITeacherStudioSettingsService settingsService, IEmailService emailService, IStorageService storageService,
        IApiContractService apiContractService, IStoreAppService storeAppService, ICultureService cultureService,
        IDataService dataService, IMessageBoxService messageBoxService)
    {
        _dataService = dataService;
        _launcherService = launcherService;
        _packageService = packageService;
        _applicationInfoService = applicationInfoService;
        _platformService = platformService;
        _settingsService = settingsService;
        _emailService = emailService;
        _storageService = storageService;
        _apiContractService = apiContractService;
        _storeAppService = storeAppService;
        _cultureService = cultureService;
        _messageBoxService = messageBoxService;
    }

    /// <summary>
    /// Both this flag and IsSocialMediaAvailable are true only under a German culture.
    /// </summary>
    public bool IsUservoiceAvailable => _cultureService.IsGerman();

    public bool IsSocialMediaAvailable => _cultureService.IsGerman();

    /// <summary>
    /// The store entry is hidden on macOS.
    /// </summary>
    public bool IsAvailableInAppStore => !_platformService.IsMacOs;

    public string StoreImage
    {
        get
        {
            // The platforms are checked in the order Apple, Android, UWP, and an empty string
            // comes back when none of them matches.
            if (_platformService.IsApple) return "avares://TeacherStudio.Avalonia/Assets/AppleAppStoreLogo.png";

            if (_platformService.IsAndroid) return "avares://TeacherStudio.Avalonia/Assets/GooglePlayStoreLogo.png";

            if (_platformService.IsUWP) return "avares://TeacherStudio.Avalonia/Assets/Microsoft-Store-Logo.png";

            return string.Empty;
        }
    }

    public string DisplayTitle
    {
        get
        {
            // With version 2.1 and both data-model versions equal to 7, the title reads as the
            // localized feedback word followed by 2.1_7_7.
            var displayTitle = Resources.Feedback + " " + Version + "_" + _settingsService.DataModelVersion + "_" +
                               _dataService.DetermineDataModelVersion();
            if (_applicationInfoService.IsBeta) displayTitle += " BETA";

            return displayTitle;
        }
    }

    public string Version => _applicationInfoService.GetApplicationVersion();

    public bool AttachDebugLogs
    {
        get => _settingsService.AttachDebugLogs;
        set
        {
            // The value is written straight to the settings service. There is no backing field
            // here, so the change notification is raised by hand.
            _settingsService.AttachDebugLogs = value;
            OnPropertyChanged();
        }
    }

    public bool IsBeta => _applicationInfoService.IsBeta;

    public RelayCommand VisitFacebookCommand =>
        _visitFacebookCommand ??= new RelayCommand(VisitFacebookCommandExecute);

    private void VisitFacebookCommandExecute()
    {
        // The launch is not awaited, so the command returns before the page opens.
        _launcherService.LaunchUriAsync(new Uri("https://www.facebook.com/exampleapp"));
    }

    public RelayCommand VisitStoreCommand => _visitStoreCommand ??= new RelayCommand(VisitStoreCommandExecute);

    private async void VisitStoreCommandExecute()
    {
        await _storeAppService.LaunchReviewPage();
    }

    public RelayCommand SendMailCommand => _sendMailCommand ??= new RelayCommand(SendMailCommandExecute);

    private string GetSubjectPlusString()
    {
        // The subject gets the extra part only when the machine is activated.
        if (!_settingsService.MachineIsActivated) return string.Empty;

        return "Plus-";
    }

    private async void SendMailCommandExecute()
    {
        // For an activated machine on a platform named Android running beta version 3.0, the
        // subject becomes TeacherStudio-Feedback-Plus-Android BETA-3.0.
        var subject = "TeacherStudio-Feedback-" + GetSubjectPlusString() + _platformService.PlatformName;
        if (_applicationInfoService.IsBeta) subject += " BETA";

        subject = subject + "-" + _applicationInfoService.GetApplicationVersion();
        try
        {
            await _emailService.Send("support@product.example", subject);
        }
        catch (LauncherServiceNotInstalledException ex)
        {
            // Only the missing-client exception is caught and shown to the user; any other
            // exception is not handled here.
            await _messageBoxService.ShowAsync(Resources.NoEmailClientInstalled, Resources.SendEmailFailed);
        }
    }

    public RelayCommand VisitWebsiteCommand => _visitWebsiteCommand ??= new RelayCommand(VisitWebsiteCommandExecute);

    private void VisitWebsiteCommandExecute()
    {
        // The launch is not awaited, as with the other page links.
        _launcherService.LaunchUriAsync(new Uri("http://www.product.example"));
    }

    public RelayCommand VisitUserVoiceCommand =>
        _visitUserVoiceCommand ??= new RelayCommand(VisitUserVoiceCommandExecute);

    private void VisitUserVoiceCommandExecute()
    {
        _launcherService.LaunchUriAsync(new Uri("http://feedback.product.example/"));
    }
}

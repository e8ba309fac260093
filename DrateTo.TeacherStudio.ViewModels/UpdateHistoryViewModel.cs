/*
 * Backs the update-history page. On construction it starts reading a platform- and
 * language-specific Markdown asset into UpdateText and copies the stored preview-feature setting
 * into ActivatePreviewFeatures. Getters pick the store-rating advice text by platform and report
 * the app version and whether the culture is German. Three lazily created commands cancel the
 * current dialog and navigate to licensing, open the store review page, or launch a blog link.
 * Most injected services are kept only in fields.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class UpdateHistoryViewModel : ObservableObject
{
    private IStoreAppService _storeAppService;
    
    /// <summary>
    /// Always false, independent of ActivatePreviewFeatures and of the stored setting.
    /// </summary>
    public bool PreviewFeaturesAvailable { get { return false; } }

    private readonly ILauncherService _launcherService;
    private readonly IPackageService _packageService;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IApplicationInfoService _applicationInfoService;
    private readonly IPlatformService _platformService;
    private readonly ICultureService _cultureService;
    private readonly IStorageService _storageService;
    private readonly INavigationService _navigationService;
    private readonly IContentDialogService _contentDialogService;
    private readonly IAssetsService _assetsService;
    
    public UpdateHistoryViewModel(
        ILauncherService launcherService,
        IPackageService packageService,
        ITeacherStudioSettingsService settingsService, 
        IApplicationInfoService applicationInfoService,
        IPlatformService platformService,
        ICultureService cultureService,
        IStorageService storageService,
        IStoreAppService storeAppService,
        INavigationService navigationService,
        IContentDialogService contentDialogService,
        IAssetsService assetsService)
    {
        _launcherService = launcherService;
        _packageService = packageService;
        _settingsService = settingsService;
        _applicationInfoService = applicationInfoService;
        _platformService = platformService;
        _cultureService = cultureService;
        _storageService = storageService;
        _storeAppService = storeAppService;
        _navigationService = navigationService;
        _contentDialogService = contentDialogService;
        _assetsService = assetsService;

        // Started without awaiting, so the constructor returns before the file is read. UpdateText
        // raises its change notification once the read finishes.
        LoadUpdateInformation();
    }

    private const string linkStoreVersion = "1.3.0";
    private const string linkPhoneVersion = "1.0.0";
    private bool _activatePreviewFeatures;

    /// <summary>
    /// Only macOS reports no store availability; every other platform counts as available.
    /// </summary>
    public bool IsAvailableInAppStore => !_platformService.IsMacOs;

    public bool ActivatePreviewFeatures
    {
        get => _activatePreviewFeatures;
        set => SetProperty(ref _activatePreviewFeatures, value);
    }
    
    public string UpdateRatingAdvice
    {
        get
        {
            // Apple is checked before Android, so a platform flagged as both gets the iOS text.
            // One flagged as neither falls through to the general text.
            if (_platformService.IsApple)
            {
                return Resources.UpdateRatingAdviceiOS;    
            }
            if (_platformService.IsAndroid)
            {
                return Resources.UpdateRatingAdviceAndroid;
            }

            return Resources.UpdateRatingAdvice;
        }
    }

    private string _updateText;

    public string UpdateText
    {
        get { return _updateText; }
        set { SetProperty(ref _updateText, value); }
    }

    /// <summary>
    /// Recomputed from the application info service on each read.
    /// </summary>
    public string DisplayVersion => _applicationInfoService.GetApplicationVersion().ToString();

    public bool IsGerman => _cultureService.IsGerman();

    private RelayCommand _showPlusFeaturesCommand;

    /// <summary>
    /// Created on first read and reused afterwards, so every binding sees the same instance.
    /// </summary>
    public RelayCommand ShowPlusFeaturesCommand => _showPlusFeaturesCommand
                                                   ?? (_showPlusFeaturesCommand = new RelayCommand(ShowPlusFeaturesCommandExecute));

    private void ShowPlusFeaturesCommandExecute()
    {
        // Cancels the current content dialog before navigating to the settings and licensing
        // views.
        _contentDialogService.Cancel(false);
        
        _navigationService.
            Navigate("Views.SettingsView",
                "Views.LicensingView", false);
    }

    private RelayCommand _visitStoreCommand;

    public RelayCommand VisitStoreCommand => _visitStoreCommand
                                             ?? (_visitStoreCommand = new RelayCommand(VisitStoreCommandExecute));
    
    /// <summary>
    /// This is async void because RelayCommand takes a synchronous Action, so the command returns
    /// before the review page opens.
    /// </summary>
    private async void VisitStoreCommandExecute()
    {
        await _storeAppService.LaunchReviewPage();
    }

    private RelayCommand _visitBlogCommand;

    public RelayCommand VisitBlogCommand => _visitBlogCommand
                                            ?? (_visitBlogCommand = new RelayCommand(VisitBlogCommandExecute));

    private async void VisitBlogCommandExecute()
    {
        await _launcherService.LaunchUriAsync(
            new System.Uri("https://blog.example/windows-preview/"));
    }

    public async Task LoadUpdateInformation()
    {
        // Writes the backing field directly, so loading the stored setting raises no
        // PropertyChanged.
        _activatePreviewFeatures = _settingsService.ShowPreviewFeatures;

        string fileName = "Data/UpdateHistory/update_";

        // Android, then iOS, then macOS is tested, and anything else counts as Windows. For
        // example, Windows with language code de yields Data/UpdateHistory/update_win_de.md.
        if (_platformService.IsAndroid)
        {
            fileName += "android";
        }
        else if (_platformService.IsiOs)
        {
            fileName += "ios";
        }
        else if (_platformService.IsMacOs)
        {
            fileName += "macos";
        }
        else
        {
            fileName += "win";
        }
        fileName += "_" + _cultureService.TwoLetterISOLanguageName() + ".md";
        
        // Assigned through the property so PropertyChanged tells the view the text has arrived.
        UpdateText = await _assetsService.ReadTextFromFileAsync(fileName);
    }
}

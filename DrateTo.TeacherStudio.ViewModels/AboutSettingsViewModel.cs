/*
 * Builds the markdown text for the about page and for the library list, loading each once from an
 * asset file and caching it in a field. The property getters start a load on first read and return
 * the cached text. Each load raises a change notification when it finishes, so bound views read
 * the property again. GetAllMarkdown awaits both loads and joins them, and a command opens a link
 * passed as a string.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using System.Text;

namespace DrateTo.TeacherStudio.ViewModels;

public partial class AboutSettingsViewModel : ObservableObject
{
    private readonly IStorageService _storageService;
    private readonly IApplicationInfoService _applicationInfoService;
    private readonly ILauncherService _launcherService;
    private readonly ICultureService _cultureService;
    private readonly IAssetsService _assetsService;

    private string? _about;
    private string? _librariesCrossplatform;

    public AboutSettingsViewModel(IStorageService storageService, IApplicationInfoService applicationInfoService, ILauncherService launcherService, ICultureService cultureService, IAssetsService assetsService)
    {
        _storageService = storageService;
        _applicationInfoService = applicationInfoService;
        _launcherService = launcherService;
        _cultureService = cultureService;
        _assetsService = assetsService;
    }

    /// <summary>
    /// LoadAbout is started without being awaited, so the first read returns null. An empty result
    /// counts as not loaded, so every later read starts the load again.
    /// </summary>
    public string? About
	{
		get
		{
			if (string.IsNullOrEmpty(_about))
				LoadAbout();
			return _about;
		}
	}

	public string? LibrariesCrossplatform
	{
		get
		{
			if (string.IsNullOrEmpty(_librariesCrossplatform))
				LoadLibrariesCrossplatform();
			return _librariesCrossplatform;
		}
	}

	/// <summary>
	/// Copies each line of the asset file, followed by a line break. With addInfo, the text gets a
	/// heading with the app name and version above it, and links to the license agreement and
	/// privacy policy below it; the link text is localized and the target depends on the German
	/// culture check.
	/// </summary>
	private async Task<string?> LoadMarkdown(string path, bool addInfo=false)
	{
		var rows = await _assetsService.ReadLinesFromFileAsync(path);

		StringBuilder sb = new();

		if (addInfo)
		{
			sb.Append("# " + _applicationInfoService.GetAppName());
			sb.AppendLine();
			sb.AppendLine(Resources.AppVersion +": " + _applicationInfoService.GetApplicationVersion());
			sb.AppendLine();
		}
		foreach (var row in rows)
        {
			sb.AppendLine(row);
		}
		if (addInfo)
        {
			sb.AppendLine();
			sb.AppendLine("[" + Resources.Eula+ "](" + (_cultureService.IsGerman() ? "https://app-vendor.example/eula/" : "http://app-vendor.example/end-user-license-agreement-englisch/") + ")");
			sb.AppendLine();
			sb.AppendLine("[" + Resources.PrivacyPolicy + "](" + (_cultureService.IsGerman() ? "https://app-vendor.example/datenschutzerklaerung/" : "http://app-vendor.example/privacy-policy/") + ")");
		}

		return sb.ToString();
	}

	/// <summary>
	/// German culture picks about.md and any other culture picks about_en.md; both get the app info
	/// heading and links.
	/// </summary>
	private async Task LoadAbout()
	{
		if (_cultureService.IsGerman())
		{
			_about = await LoadMarkdown(@"Data/about.md", true);
		}
		else
		{
			_about = await LoadMarkdown(@"Data/about_en.md", true);
		}
		OnPropertyChanged(nameof(About));
	}
	private async Task LoadLibrariesCrossplatform()
	{
		_librariesCrossplatform = await LoadMarkdown(@"Data/libraries.md", false);
		OnPropertyChanged(nameof(LibrariesCrossplatform));
	}

    [RelayCommand]
    private void OpenHyperlink(string parameter)
    {
        // new Uri throws on a string that is not an absolute URI. The launch task is not awaited,
        // so the command returns before the launch finishes.
        _launcherService.LaunchUriAsync(new Uri(parameter));
    }

	public async Task<string?> GetAllMarkdown()
	{
		if (string.IsNullOrEmpty(_about))
			await LoadAbout();
		if (string.IsNullOrEmpty(_librariesCrossplatform))
			await LoadLibrariesCrossplatform();
		return _about + "\n" + _librariesCrossplatform;
	}
}

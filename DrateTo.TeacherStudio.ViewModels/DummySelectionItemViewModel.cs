/*
 * A course view model that carries only a caller-supplied display text and passes all its services
 * unchanged to CourseViewModel.
 */
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// A course-list entry without a course ("All courses", "No course") that pickers put in front of
/// the real courses; it shows only its text.
/// </summary>
public class DummySelectionItemViewModel : CourseViewModel
{
    private string _displayTitle;

    /// <summary>
    /// Takes the full service set because CourseViewModel's constructor requires it. None of the
    /// services is used in this class.
    /// </summary>
    public DummySelectionItemViewModel(IDataService dataService, INavigationService navigationService, IDispatcherService dispatcherService,
        ITeacherStudioSettingsService settingsService, ILauncherService launcherService, IStorageService storageService,
        IContentDialogService contentDialogService,
        IFlyoutService flyoutService, IPlatformService platformService, ITileService tileService, IExcelService excelService, IEmailService emailService,
        IMessageBoxService messageBoxService,
        IRequestScopeFactory requestScopeFactory, ICommandService commandService, IAssetsService assetsService)
        : base(dataService, navigationService, dispatcherService, settingsService, launcherService, storageService, contentDialogService, flyoutService, platformService, tileService,
            excelService, emailService, messageBoxService, requestScopeFactory, commandService, assetsService)
    {
    }

    /// <summary>
    /// Must be called after construction. Until then DisplayTitle returns null.
    /// </summary>
    public void Init(string displayTitle)
    {
        _displayTitle = displayTitle;
    }

    /// <summary>
    /// Replaces whatever the base class would show with the text from Init.
    /// </summary>
    public override string DisplayTitle => _displayTitle;
}

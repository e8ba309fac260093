/*
 * Backs the options settings page: each bound property reads straight from the settings service
 * and writes back on set, raises its own change notice and, where other views depend on the value,
 * sends a messenger message (name sorting, grade recalculation, show-all-grades, schedule update).
 * Holidays need a fixed order: LoadHolidays must fill Holidays before SetInitialSelectedHoliday
 * picks the stored region, and only picks made after that run ChangeHolidays. The startup
 * protection and database encryption setters start async work and raise a change notice again when
 * it ends, so the view sees both the pending and the final state.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.Common;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The options tab of the settings and the schedule options (holiday region). Each switch writes
/// its setting at once.
/// </summary>
public partial class OptionsSettingsViewModel : ObservableRecipient
{
    /// <summary>
    /// The holidays on offer are the regions of Germany.
    /// </summary>
    private const string HolidayCountryCode = "DE";

    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ICachingService _cachingService;
    private readonly IEncryptionService _encryptionService;
    private readonly IContentDialogService _contentDialogService;
    private readonly ICultureService _cultureService;

    /// <summary>
    /// True only while SetInitialSelectedHoliday assigns SelectedHoliday, so
    /// OnSelectedHolidayChanged skips storing and reloading the holidays for that one assignment.
    /// </summary>
    private bool _isSettingInitialHoliday;

    public OptionsSettingsViewModel(ITeacherStudioSettingsService settingsService, IDataService dataService,
        ICommandService commandService, IRequestScopeFactory requestScopeFactory, ICachingService cachingService,
        IEncryptionService encryptionService, IContentDialogService contentDialogService, ICultureService cultureService)
    {
        _settingsService = settingsService;
        _dataService = dataService;
        _commandService = commandService;
        _requestScopeFactory = requestScopeFactory;
        _cachingService = cachingService;
        _encryptionService = encryptionService;
        _contentDialogService = contentDialogService;
        _cultureService = cultureService;
    }

    #region Holidays

    /// <summary>
    /// The ShowHolidays notice is tied to the property setter, so it fires when a new collection is
    /// assigned (as LoadHolidays does), not when items are added to the existing one.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowHolidays))]
    private ObservableCollection<HolidayViewModel> _holidays = new();

    [ObservableProperty] private HolidayViewModel? _selectedHoliday;

    [ObservableProperty] private bool _isLoadingHolidays;

    /// <summary>
    /// Entry 0 is the "no regional holidays" placeholder, so the picker shows only when at least
    /// one region was loaded; with no regions Count is 1 and it stays hidden.
    /// </summary>
    public bool ShowHolidays => Holidays.Count > 1;

    /// <summary>
    /// The first entry stands for "no regional holidays", the regions follow by name.
    /// </summary>
    public async Task LoadHolidays()
    {
        // The data service call runs through Task.Run, off the calling thread; the view models are
        // built after the await.
        var holidays = await Task.Run(() => _dataService.GetHolidays(HolidayCountryCode));

        // Picking this entry later passes its RegionCode, or an empty string when that is null, to
        // ChangeHolidays.
        var holidayViewModels = new ObservableCollection<HolidayViewModel> { _requestScopeFactory.CreateHoliday(null) };
        // Only the regions are ordered by Name; the placeholder added above keeps index 0 whatever
        // its name.
        foreach (var holiday in holidays.Select(_requestScopeFactory.CreateHoliday).OrderBy(holiday => holiday.Name))
        {
            holidayViewModels.Add(holiday);
        }

        Holidays = holidayViewModels;
    }

    /// <summary>
    /// Selects the stored region without changing the holidays again.
    /// </summary>
    public void SetInitialSelectedHoliday()
    {
        _isSettingInitialHoliday = true;
        try
        {
            var region = _settingsService.Holiday;
            // A stored code that no loaded region has falls back to the first entry; with Holidays
            // empty, SelectedHoliday becomes null.
            SelectedHoliday = string.IsNullOrEmpty(region)
                ? Holidays.FirstOrDefault()
                : Holidays.FirstOrDefault(holiday => holiday.RegionCode == region) ?? Holidays.FirstOrDefault();
        }
        finally
        {
            // The flag is cleared even if the lookup throws, so later picks by the user are not
            // ignored.
            _isSettingInitialHoliday = false;
        }
    }

    partial void OnSelectedHolidayChanged(HolidayViewModel? value)
    {
        // A null selection leaves the stored region as it is.
        if (_isSettingInitialHoliday || value == null)
        {
            return;
        }

        // The task is discarded, so the setter returns at once while the change goes on;
        // IsLoadingHolidays shows it is running.
        _ = ChangeHolidays(value.RegionCode ?? string.Empty);
    }

    private async Task ChangeHolidays(string regionCode)
    {
        // Choosing the stored region again (the placeholder when the stored value is an empty
        // string) stores nothing and sends no message.
        if (regionCode == _settingsService.Holiday)
        {
            return;
        }

        IsLoadingHolidays = true;
        try
        {
            // The setting is written before the command service runs; if ChangeHolidays throws,
            // the finally still clears the loading flag, but the schedule message below is not
            // sent.
            _settingsService.Holiday = regionCode;
            await _commandService.ChangeHolidays(regionCode);
        }
        finally
        {
            IsLoadingHolidays = false;
        }

        // Sent after the loading flag is cleared, so schedule views reload once the new holidays
        // are in place.
        Messenger.Send(new UpdateScheduleMessage());
    }

    #endregion

    #region Options

    public bool SortByFirstName
    {
        get => _settingsService.SortByFirstName;
        set
        {
            // An unchanged value returns here without a sorting message; SortByIdFirst and
            // ShowStudentsLastNameFirst below send one on every set.
            if (_settingsService.SortByFirstName == value)
            {
                return;
            }

            _settingsService.SortByFirstName = value;
            OnPropertyChanged();
            // The three name options and the gender sorting all send this same message.
            Messenger.Send(new StudentNameSortingChangedMessage());
        }
    }

    public bool SortByIdFirst
    {
        get => _settingsService.SortByIdFirst;
        set
        {
            _settingsService.SortByIdFirst = value;
            OnPropertyChanged();
            Messenger.Send(new StudentNameSortingChangedMessage());
        }
    }

    public bool ShowStudentsLastNameFirst
    {
        get => _settingsService.ShowStudentsLastNameFirst;
        set
        {
            _settingsService.ShowStudentsLastNameFirst = value;
            OnPropertyChanged();
            Messenger.Send(new StudentNameSortingChangedMessage());
        }
    }

    public bool ShowStudentsPicture
    {
        get => _settingsService.ShowStudentsPictures;
        set
        {
            _settingsService.ShowStudentsPictures = value;
            // Only the change notice is raised; no message goes to other views.
            OnPropertyChanged();
        }
    }

    public bool ShowAllGrades
    {
        get => _settingsService.ShowAllGrades;
        set
        {
            _settingsService.ShowAllGrades = value;
            OnPropertyChanged();
            // Always sent with Force set to true.
            Messenger.Send(new ShowAllGradesChangedMessage(true));
        }
    }

    public bool NavigateToCurrentLesson
    {
        get => _settingsService.NavigateToCurrentLesson;
        set
        {
            _settingsService.NavigateToCurrentLesson = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// The getter below matches these two codes against the stored language; any other stored code
    /// makes SelectedLanguage null.
    /// </summary>
    public List<LanguageViewModel> Languages { get; } = [new LanguageViewModel("de"), new LanguageViewModel("en")];

    /// <summary>
    /// Texts made from now on use the new language; the pages already shown change at the next
    /// start, so choosing one sets RequiresRestart.
    /// </summary>
    public LanguageViewModel? SelectedLanguage
    {
        get => Languages.FirstOrDefault(language => language.TwoLetterLanguageIsoString == _settingsService.Language);
        set
        {
            if (value == null || value.TwoLetterLanguageIsoString == _settingsService.Language)
            {
                return;
            }

            // The choice is stored before the culture service switches, so the setting holds it
            // even if SetLanguage throws.
            _settingsService.Language = value.TwoLetterLanguageIsoString;
            _cultureService.SetLanguage(value.TwoLetterLanguageIsoString);
            OnPropertyChanged();
            // Nothing here clears RequiresRestart, so it stays true even when the first language
            // is chosen again.
            RequiresRestart = true;
        }
    }

    [ObservableProperty] private bool _requiresRestart;

    /// <summary>
    /// Each scaling is paired with the resource one step smaller by name, e.g. UiScaling.Large with
    /// OptionsSettingsFontSizeNormal and UiScaling.Small with OptionsSettingsFontSizeTiny.
    /// </summary>
    public List<UiScalingViewModel> FontSizes { get; } =
    [
        new(UiScaling.Small, Resources.OptionsSettingsFontSizeTiny),
        new(UiScaling.Medium, Resources.OptionsSettingsFontSizeSmall),
        new(UiScaling.Large, Resources.OptionsSettingsFontSizeNormal),
        new(UiScaling.XLarge, Resources.OptionsSettingsFontSizeLarge),
        new(UiScaling.XXLarge, Resources.OptionsSettingsFontSizeHuge)
    ];

    public UiScalingViewModel? SelectedFontSize
    {
        // The stored int is matched against the enum values; a value matching no entry gives null,
        // so the picker shows no selection.
        get => FontSizes.FirstOrDefault(size => (int)size.Scaling == _settingsService.UiScaling);
        set
        {
            if (value == null)
            {
                return;
            }

            _settingsService.UiScaling = (int)value.Scaling;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Avatars offer only the middle three scalings; a stored avatar scaling of Small or XXLarge
    /// matches no entry and SelectedAvatarSize reads null.
    /// </summary>
    public List<UiScalingViewModel> AvatarSizes { get; } =
    [
        new(UiScaling.Medium, Resources.OptionsSettingsAvatarSizeSmall),
        new(UiScaling.Large, Resources.OptionsSettingsAvatarSizeNormal),
        new(UiScaling.XLarge, Resources.OptionsSettingsAvatarSizeLarge)
    ];

    public UiScalingViewModel? SelectedAvatarSize
    {
        get => AvatarSizes.FirstOrDefault(size => (int)size.Scaling == _settingsService.AvatarScaling);
        set
        {
            if (value == null)
            {
                return;
            }

            _settingsService.AvatarScaling = (int)value.Scaling;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Every member of the enum is offered; the setting keeps it as an int and the getter casts it
    /// back.
    /// </summary>
    public GenderSortingStrategy[] GenderSortingStrategies { get; } = Enum.GetValues<GenderSortingStrategy>();

    public GenderSortingStrategy SelectedGenderSortingStrategy
    {
        get => (GenderSortingStrategy)_settingsService.GenderSortingStrategy;
        set
        {
            _settingsService.GenderSortingStrategy = (int)value;
            OnPropertyChanged();
            Messenger.Send(new StudentNameSortingChangedMessage());
        }
    }

    private bool _isAskingForPassword;

    public bool ProtectStartup
    {
        // While the password dialog is open this reads true although the setting is still off, so
        // the switch stays on until the dialog closes.
        get => _settingsService.ProtectStartup || _isAskingForPassword;
        // The discarded task lets the setter return before the dialog closes; the final state
        // arrives through the second notice in SetProtectStartup.
        set => _ = SetProtectStartup(value);
    }

    /// <summary>
    /// Switched on without a startup password, it asks for one first (shown ticked meanwhile) and
    /// stays off when that is cancelled.
    /// </summary>
    private async Task SetProtectStartup(bool value)
    {
        _isAskingForPassword = value && string.IsNullOrEmpty(_settingsService.LoginPassword2);
        OnPropertyChanged(nameof(ProtectStartup));
        // Trace: switching on with no password asks first, and Primary stores true while cancel
        // stores false; switching on with a password stores true without a dialog; switching off
        // short-circuits and stores false without a dialog.
        _settingsService.ProtectStartup = value && (!_isAskingForPassword || await ChangePassword());
        _isAskingForPassword = false;
        // This second notice shows the stored outcome in place of the temporary ticked state.
        OnPropertyChanged(nameof(ProtectStartup));
    }

    /// <summary>
    /// The result of ChangePassword is discarded here; a cancelled change keeps the old hash.
    /// </summary>
    public RelayCommand ChangePasswordCommand => _changePasswordCommand ??= new RelayCommand(() => _ = ChangePassword());

    private RelayCommand? _changePasswordCommand;

    /// <summary>
    /// Stores the hash of the new startup password, which CheckLoginPasswordViewModel verifies.
    /// </summary>
    private async Task<bool> ChangePassword()
    {
        var vm = _requestScopeFactory.CreateChangePassword(string.Empty);
        // Only a Primary result stores a new hash; any other result leaves LoginPassword2
        // unchanged and returns false.
        var result = await _contentDialogService.ShowAsync(vm, Resources.ChangePassword, "ChangePasswordTemplate", Resources.Change, vm.ConfirmChangesCommand, Resources.Cancel, null);
        if (result == DialogResult.Primary)
        {
            _settingsService.LoginPassword2 = _encryptionService.GetHash(vm.NewPassword);
        }
        return result == DialogResult.Primary;
    }

    public bool IsDbEncrypted
    {
        // Read from the data service each time, so the switch follows the database itself, not a
        // stored setting.
        get => _dataService.IsEncrypted();
        set
        {
            if (value == _dataService.IsEncrypted())
            {
                return;
            }

            SetDbEncryption(value);
        }
    }

    private async void SetDbEncryption(bool encrypt)
    {
        if (encrypt)
        {
            await _dataService.EncryptDatabase();
        }
        else
        {
            await _dataService.DecryptDatabase();
        }

        // The notice is raised only after encryption or decryption has finished, so bindings read
        // IsEncrypted again at that point.
        OnPropertyChanged(nameof(IsDbEncrypted));
    }

    public GradeCalculationBehavior[] GradeCalculationBehaviors { get; } = Enum.GetValues<GradeCalculationBehavior>();

    public GradeCalculationBehavior SelectedGradeCalculationBehavior
    {
        get => (GradeCalculationBehavior)_settingsService.GradeCalculationBehavior;
        set
        {
            _settingsService.GradeCalculationBehavior = (int)value;
            OnPropertyChanged();
            // Both grade options store first and then send RecalculateGradesMessage, so receivers
            // recalculate with the new value.
            Messenger.Send(new RecalculateGradesMessage());
        }
    }

    public bool FavorStudentsWhenRounding
    {
        get => _settingsService.FavorStudentsWhenRounding;
        set
        {
            _settingsService.FavorStudentsWhenRounding = value;
            OnPropertyChanged();
            Messenger.Send(new RecalculateGradesMessage());
        }
    }

    private AsyncRelayCommand? _optimizePicturesCommand;

    /// <summary>
    /// Created on first use and reused; by default the toolkit's AsyncRelayCommand reports it can't
    /// run while a run is still going.
    /// </summary>
    public AsyncRelayCommand OptimizePicturesCommand =>
        _optimizePicturesCommand ??= new AsyncRelayCommand(() => _commandService.OptimizePictures());

    private AsyncRelayCommand? _deleteCacheCommand;

    /// <summary>
    /// Drops the cached cloud data (calendar events, OneNote pages); it is fetched again when needed.
    /// </summary>
    public AsyncRelayCommand DeleteCacheCommand =>
        _deleteCacheCommand ??= new AsyncRelayCommand(() => _cachingService.Clear());

    #endregion
}

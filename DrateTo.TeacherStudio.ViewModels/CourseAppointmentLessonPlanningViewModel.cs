/*
 * Keeps one lesson's topic, plan text and linked OneNote page in step with the stored appointment
 * and with the views bound to it. The Topic and Description setters hand both values to
 * SaveLessonPlan, which stores them through the command service, adopts the returned appointment
 * and then raises change notifications. The move commands shift plans and afterwards reread the
 * appointment from the data service. UpdateSelectedItem swaps in the newly selected lesson, clears
 * the cached preview and starts a fresh load. LoadOneNotePreview runs only when a page is linked
 * and a refresh token exists, and UpdateOneNoteState re-raises every derived OneNote flag after
 * any change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Course = DrateTo.TeacherStudio.Models.Course;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The lesson-planning facet of a lesson: topic and description (LessonPlanningView) and the linked
/// OneNote page with its preview (OneNoteView). Topic and description are saved on set.
/// </summary>
public class CourseAppointmentLessonPlanningViewModel : FacetteItemViewModel
{
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IOneNoteService _oneNoteService;
    private readonly IOauthLoginService _oauthLoginService;
    private readonly IContentDialogService _contentDialogService;

    /// <summary>
    /// Init must run before any member reads these fields; the null! initializers only silence
    /// nullability checks, so reading Title, Topic or HasOneNotePage first throws a
    /// NullReferenceException.
    /// </summary>
    private Course _course = null!;
    private Appointment _appointment = null!;
    private bool _isOneNoteLoading;
    /// <summary>
    /// _previewHtml also marks whether a preview is loaded for the current lesson: LoadTitle starts
    /// a load only while it is null, and a lesson switch, sign-out or page removal resets both
    /// preview fields to null.
    /// </summary>
    private string? _previewHtml;
    private string? _previewInkml;

    /// <summary>
    /// Each command is created on first access and reused afterwards, so bindings always see the
    /// same instance.
    /// </summary>
    private AsyncRelayCommand? _signInOneNoteCommand;
    private AsyncRelayCommand? _signOutOneNoteCommand;
    private AsyncRelayCommand? _linkOneNotePageCommand;
    private AsyncRelayCommand? _refreshOneNotePageCommand;
    private AsyncRelayCommand? _removeOneNotePageCommand;
    private AsyncRelayCommand? _editOneNotePageCommand;
    private AsyncRelayCommand? _postponeLessonPlansCommand;
    private AsyncRelayCommand? _preponeLessonPlansCommand;

    public CourseAppointmentLessonPlanningViewModel(IDataService dataService, ICommandService commandService,
        IRequestScopeFactory requestScopeFactory, ITeacherStudioSettingsService settingsService,
        IOneNoteService oneNoteService, IOauthLoginService oauthLoginService,
        IContentDialogService contentDialogService)
    {
        _dataService = dataService;
        _commandService = commandService;
        _requestScopeFactory = requestScopeFactory;
        _settingsService = settingsService;
        _oneNoteService = oneNoteService;
        _oauthLoginService = oauthLoginService;
        _contentDialogService = contentDialogService;
    }

    public void Init(Course course, Appointment appointment)
    {
        _course = course;
        _appointment = appointment;
    }

    public Course Course => _course;

    public Appointment Appointment => _appointment;

    /// <summary>
    /// For example, course title "Math" and the lesson's display date give "Math " followed by that
    /// date string.
    /// </summary>
    public string Title => _course.title + " " + _appointment.GetDisplayDateString();

    #region Lesson plan

    /// <summary>
    /// The lesson's topic (Appointment.descriptionShort).
    /// </summary>
    public string? Topic
    {
        get => _appointment.descriptionShort;
        set
        {
            // An unchanged value returns early, so a binding that writes back the same text does
            // not start a save.
            if (_appointment.descriptionShort == value) return;

            // The setter does not write _appointment itself and does not await the save; the
            // current Description goes along because UpdateLessonPlan always takes both fields
            // together.
            _ = SaveLessonPlan(value, Description);
        }
    }

    /// <summary>
    /// The lesson's plan text (Appointment.descriptionLong).
    /// </summary>
    public string? Description
    {
        get => _appointment.descriptionLong;
        set
        {
            if (_appointment.descriptionLong == value) return;

            _ = SaveLessonPlan(Topic, value);
        }
    }

    private async Task SaveLessonPlan(string? topic, string? description)
    {
        var appointment = await _commandService.UpdateLessonPlan(_appointment.id, topic!, description!);
        // The returned appointment replaces the local one only when it is non-null and has the
        // same id; otherwise the old instance stays, and both notifications still fire so the view
        // rereads whatever is current.
        if (appointment != null && appointment.id == _appointment.id) _appointment = appointment;

        OnPropertyChanged(nameof(Topic));
        OnPropertyChanged(nameof(Description));
    }

    /// <summary>
    /// Shifts the plans from this lesson on one lesson into the future or the past.
    /// </summary>
    public List<MenuItemViewModel> MenuItems =>
    [
        new(Resources.MoveLessonPlanToNextLesson, PostponeLessonPlansCommand),
        new(Resources.MoveLessonPlanToPreviousLesson, PreponeLessonPlansCommand)
    ];

    public AsyncRelayCommand PostponeLessonPlansCommand => _postponeLessonPlansCommand ??= new AsyncRelayCommand(() =>
        MoveLessonPlans(_commandService.PostponeLessonPlans(_course.id, _appointment.id)));

    public AsyncRelayCommand PreponeLessonPlansCommand => _preponeLessonPlansCommand ??= new AsyncRelayCommand(() =>
        MoveLessonPlans(_commandService.PreponeLessonPlans(_course.id, _appointment.id)));

    /// <summary>
    /// The move task is already started by the command lambda; this method only awaits its result,
    /// reports failures and refreshes the lesson.
    /// </summary>
    private async Task MoveLessonPlans(Task<MoveLessonsResult> move)
    {
        var result = await move;
        // A null result gives a null State, which is neither NoEmptyLesson nor Success, so it
        // lands in the general error branch below.
        if (result?.State == MoveLessonsState.NoEmptyLesson)
        {
            await _contentDialogService.ShowInformationDialog(Resources.MoveLessonsError,
                Resources.MoveLessonsErrorNoEmptyLessonDescription, Resources.Done);
        }
        else if (result?.State != MoveLessonsState.Success)
        {
            await _contentDialogService.ShowInformationDialog(Resources.MoveLessonsError, Resources.MoveLessonsError, Resources.Done);
        }

        // The lesson is reread whatever the outcome, because its plans may have moved; if the
        // lookup returns null the current instance is kept.
        _appointment = _dataService.GetAppointment(_appointment.id) ?? _appointment;
        OnPropertyChanged(nameof(Topic));
        OnPropertyChanged(nameof(Description));
    }

    #endregion

    /// <summary>
    /// Nothing is fetched here: topic and description come from the appointment passed to Init, and
    /// the OneNote preview is loaded by LoadTitle or on a selection change.
    /// </summary>
    public override Task LoadAsync()
    {
        IsLoaded = true;
        return Task.CompletedTask;
    }

    public override void UpdateSelectedItem(Model? selectedItem)
    {
        // Non-appointment selections and reselecting the current lesson are ignored, so the
        // preview is not cleared and reloaded for nothing.
        if (selectedItem is not Appointment appointment || appointment.id == _appointment.id) return;

        // The list's copy may be older than the stored plan (edited or shifted meanwhile).
        _appointment = _dataService.GetAppointment(appointment.id) ?? appointment;
        // The preview fields are cleared before the notifications, so ShowOneNotePreview turns
        // false and the previous lesson's page is not shown for the new one.
        _previewHtml = null;
        _previewInkml = null;
        OnPropertyChanged(nameof(Appointment));
        OnPropertyChanged(nameof(Title));
        OnPropertyChanged(nameof(Topic));
        OnPropertyChanged(nameof(Description));
        UpdateOneNoteState();
        _ = LoadOneNotePreview();
    }

    #region OneNote

    /// <summary>
    /// The signed-in state depends only on the stored refresh token; the access token is refreshed
    /// by LoadOneNotePreview before each fetch.
    /// </summary>
    public bool IsOneNoteSignedIn => !string.IsNullOrEmpty(_settingsService.OneNoteRefreshToken);

    public bool HasOneNotePage => !string.IsNullOrEmpty(_appointment.oneNotePage);

    public bool HasOneNotePageButNotSignedIn => HasOneNotePage && !IsOneNoteSignedIn;

    public bool CanEditOneNotePage => HasOneNotePage && IsOneNoteSignedIn;

    public bool IsOneNoteLoading
    {
        get => _isOneNoteLoading;
        private set
        {
            // SetProperty notifies for this property; the two preview flags are computed from it,
            // so they are raised here as well.
            SetProperty(ref _isOneNoteLoading, value);
            OnPropertyChanged(nameof(ShowOneNotePreview));
            OnPropertyChanged(nameof(ShowOneNotePivot));
        }
    }

    /// <summary>
    /// For example, when signed in with a linked page and loaded HTML this is true, and it turns
    /// false while a refresh is running.
    /// </summary>
    public bool ShowOneNotePreview => CanEditOneNotePage && !IsOneNoteLoading && PreviewHtml != null;

    public bool ShowOneNotePivot => ShowOneNotePreview;

    public bool OneNoteHasInk => !string.IsNullOrEmpty(_previewInkml);

    /// <summary>
    /// True only when the ink pivot is active and the loaded page has no ink.
    /// </summary>
    public bool OneNoteInkNotLoaded => !OneNoteTextPivotItemIsActive && !OneNoteHasInk;

    public string? PreviewHtml => _previewHtml;

    /// <summary>
    /// The page's ink as a data URI the preview can navigate to.
    /// </summary>
    public string PreviewInkmlUrl =>
        "data:application/inkml+xml;base64," + Convert.ToBase64String(Encoding.UTF8.GetBytes(_previewInkml ?? string.Empty));

    /// <summary>
    /// The active pivot is kept in the settings service rather than in this instance, so the choice
    /// stays when another lesson is selected.
    /// </summary>
    public bool OneNoteTextPivotItemIsActive
    {
        get => _settingsService.OneNoteTextPivotItemIsActive;
        set
        {
            if (_settingsService.OneNoteTextPivotItemIsActive == value) return;

            _settingsService.OneNoteTextPivotItemIsActive = value;
            OnPropertyChanged();
            OnPropertyChanged(nameof(SelectedPivotIndex));
            OnPropertyChanged(nameof(OneNoteInkNotLoaded));
        }
    }

    /// <summary>
    /// 0 for the text preview, 1 for the ink.
    /// </summary>
    public int SelectedPivotIndex => OneNoteTextPivotItemIsActive ? 0 : 1;

    /// <summary>
    /// Called when the OneNote view is shown: refreshes the title and loads the preview once.
    /// </summary>
    public void LoadTitle()
    {
        OnPropertyChanged(nameof(Title));
        UpdateOneNoteState();
        // A loaded preview is kept, so showing the view again does not fetch the page again.
        if (_previewHtml == null) _ = LoadOneNotePreview();
    }

    public async Task ContinueBrowserLogin(Uri uri)
    {
        // The redirect URI is checked against the OAuth state and code verifier kept in settings,
        // and the login service then completes the sign-in with that response.
        var response = _oneNoteService.ContinueLogin(uri, _settingsService.OAuthLoginState,
            _settingsService.OAuthLoginCodeVerifier);
        await _oauthLoginService.ContinueOAuthLogin(_oneNoteService, response, OAuthLoginCause.Notes);
        UpdateOneNoteState();
        await LoadOneNotePreview();
    }

    public AsyncRelayCommand SignInOneNoteCommand => _signInOneNoteCommand ??= new AsyncRelayCommand(async () =>
    {
        // LoadOneNotePreview returns early by itself if the login left no refresh token.
        await _oauthLoginService.Login(_oneNoteService, OAuthLoginCause.Notes);
        UpdateOneNoteState();
        await LoadOneNotePreview();
    });

    public AsyncRelayCommand SignOutOneNoteCommand => _signOutOneNoteCommand ??= new AsyncRelayCommand(async () =>
    {
        // After the service logout, both tokens are cleared locally so IsOneNoteSignedIn turns
        // false, and the cached preview is dropped.
        await _oneNoteService.PerformLogout(_oneNoteService.ClientId, _oneNoteService.RedirectUri);
        _settingsService.OneNoteRefreshToken = string.Empty;
        _oneNoteService.AccessToken = string.Empty;
        _previewHtml = null;
        _previewInkml = null;
        UpdateOneNoteState();
    });

    public AsyncRelayCommand LinkOneNotePageCommand => _linkOneNotePageCommand ??= new AsyncRelayCommand(async () =>
    {
        var selectOneNotePage = _requestScopeFactory.CreateSelectOneNotePage(this, _appointment);
        var result = await _contentDialogService.ShowAsync(selectOneNotePage, Resources.ChooseOneNotePage,
            "ChooseOneNotePageTemplate", Resources.Choose, selectOneNotePage.ConfirmOneNoteSelectionCommand,
            Resources.Cancel, null);
        // Cancelling, or confirming without a chosen page, leaves the link and the preview
        // unchanged.
        if (result != DialogResult.Primary || selectOneNotePage.SelectedPage == null) return;

        var appointment = await selectOneNotePage.SavePage();
        // A null result keeps the old appointment, but the flags and the preview are still
        // refreshed.
        if (appointment != null) _appointment = appointment;
        UpdateOneNoteState();
        await LoadOneNotePreview();
    });

    public AsyncRelayCommand RefreshOneNotePageCommand => _refreshOneNotePageCommand ??=
        new AsyncRelayCommand(LoadOneNotePreview);

    public AsyncRelayCommand RemoveOneNotePageCommand => _removeOneNotePageCommand ??= new AsyncRelayCommand(async () =>
    {
        var appointment = await _commandService.RemoveOneNotePage(_appointment.id);
        // A null result keeps the old appointment; HasOneNotePage is read from whichever
        // appointment is current after this.
        if (appointment != null) _appointment = appointment;
        _previewHtml = null;
        _previewInkml = null;
        UpdateOneNoteState();
    });

    /// <summary>
    /// Opens the linked page in the OneNote client.
    /// </summary>
    public AsyncRelayCommand EditOneNotePageCommand => _editOneNotePageCommand ??= new AsyncRelayCommand(() =>
        _oneNoteService.LaunchClient(GetPageId(_appointment.oneNotePage)));

    /// <summary>
    /// Site and team pages are stored as "pageId|site|siteId" or "pageId|team|teamId" (see
    /// SelectOneNotePageViewModel.SavePage).
    /// </summary>
    private static string GetPageId(string oneNotePage) => oneNotePage.Split('|')[0];

    private async Task LoadOneNotePreview()
    {
        // Without a linked page or a refresh token, no request is made and the loading flag is not
        // touched.
        if (!HasOneNotePage || !IsOneNoteSignedIn) return;

        var appointmentId = _appointment.id;
        // For example, "p1|team|t7" splits into three parts and loads with team id "t7" and page
        // id "p1"; any other shape treats parts[0] as a plain page id.
        var parts = _appointment.oneNotePage.Split('|');
        try
        {
            IsOneNoteLoading = true;
            // If the token refresh fails, the method returns early: the finally block still resets
            // the loading flag, but no message is sent.
            if (!await _oauthLoginService.RefreshAccessToken(_oneNoteService, OAuthLoginCause.Notes)) return;

            (string html, string inkml) content;
            if (parts.Length == 3 && parts[1] == "site")
                content = await _oneNoteService.GetPageHtmlContentWithInkmlBySite(parts[2], parts[0]);
            else if (parts.Length == 3 && parts[1] == "team")
                content = await _oneNoteService.GetPageHtmlContentWithInkmlByTeam(parts[2], parts[0]);
            else
                content = await _oneNoteService.GetPageHtmlContentWithInkml(parts[0]);

            // The lesson may have changed while loading.
            if (appointmentId != _appointment.id) return;

            _previewHtml = content.html;
            _previewInkml = content.inkml;
        }
        finally
        {
            // The finally block also runs on an exception or an early return, so the loading flag
            // never stays set.
            IsOneNoteLoading = false;
            UpdateOneNoteState();
        }

        // The message is sent only after a preview was stored for the lesson it was loaded for; an
        // exception, a failed refresh or a lesson switch during the load skips it.
        Messenger.Send(new UpdateOneNotePreviewMessage(appointmentId));
    }

    /// <summary>
    /// None of the OneNote flags is stored; each is computed from tokens, the appointment and the
    /// preview fields, so every change to those must be followed by this call.
    /// </summary>
    private void UpdateOneNoteState()
    {
        OnPropertyChanged(nameof(IsOneNoteSignedIn));
        OnPropertyChanged(nameof(HasOneNotePage));
        OnPropertyChanged(nameof(HasOneNotePageButNotSignedIn));
        OnPropertyChanged(nameof(CanEditOneNotePage));
        OnPropertyChanged(nameof(ShowOneNotePreview));
        OnPropertyChanged(nameof(ShowOneNotePivot));
        OnPropertyChanged(nameof(PreviewHtml));
        OnPropertyChanged(nameof(OneNoteHasInk));
        OnPropertyChanged(nameof(OneNoteInkNotLoaded));
    }

    #endregion
}

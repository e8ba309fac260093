/*
 * Collects a WebDAV server address, username and password for a login dialog and runs the login
 * through IWebDavService. Each input setter and the running flag re-evaluate whether the confirm
 * command may execute. Executing requires that no login is in progress and that all three inputs
 * are non-empty. When the command runs, the result is stored in LoginResult and the dialog service
 * is told to confirm.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;

using System;
using System.Diagnostics.CodeAnalysis;

namespace DrateTo.TeacherStudio.ViewModels;

public partial class WebDavLoginViewModel : ObservableObject
{
    private readonly ITeacherStudioSettingsService _settingsService;
    private readonly IWebDavService _webDavService;
    private readonly IContentDialogService _contentDialogService;

    /// <summary>
    /// Keeps this default until a login call completes, so anything read before then sees the
    /// constructor-built value.
    /// </summary>
    public WebDavLoginResult LoginResult { get; set; } = new WebDavLoginResult(false, "");

    public WebDavLoginViewModel(
        ITeacherStudioSettingsService settingsService,
        IWebDavService webDavService,
        IContentDialogService contentDialogService)
    {
        _settingsService = settingsService;
        _webDavService = webDavService;
        _contentDialogService = contentDialogService;
    }

    private String? _serverUrl;
    private String _username;
    private String _password;
    /// <summary>
    /// The generated IsRunning property also refreshes the confirm command's enablement.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(ConfirmWebDavLoginCommand))]
    private Boolean _isRunning;

    public String? ServerUrl
    {
        get => _serverUrl;
        set
        {
            // SetProperty returns false for an unchanged value, so the command is notified only on
            // real changes.
            if (SetProperty(ref _serverUrl, value))
            {
                ConfirmWebDavLoginCommand.NotifyCanExecuteChanged();
            }
        }
    }

    public String? Username
    {
        get => _username;
        set
        {
            if (SetProperty(ref _username, value))
            {
                ConfirmWebDavLoginCommand.NotifyCanExecuteChanged();
            }
        }
    }

    public String? Password
    {
        get => _password;
        set
        {
            if (SetProperty(ref _password, value))
            {
                ConfirmWebDavLoginCommand.NotifyCanExecuteChanged();
            }
        }
    }

    private AsyncRelayCommand _confirmWebDavLoginCommand;
    public AsyncRelayCommand ConfirmWebDavLoginCommand
    {
        get
        {
            // Created once, on first read.
            return _confirmWebDavLoginCommand ?? (_confirmWebDavLoginCommand = new AsyncRelayCommand(
                ConfirmWebDavLoginCommandExecute,
                CanConfirmWebDavLoginCommand)
                );
        }
    }

    Boolean CanConfirmWebDavLoginCommand()
    {
        // Example: with the URL and username filled but the password empty, the command stays
        // disabled.
        return
            !IsRunning && !String.IsNullOrEmpty(_serverUrl) &&
            !String.IsNullOrEmpty(_username) && !String.IsNullOrEmpty(_password);
    }

    /// <summary>
    /// Awaited by the dialog service before the dialog closes; an exception thrown by the login
    /// call is not caught here, so IsRunning would stay true.
    /// </summary>
    private async Task ConfirmWebDavLoginCommandExecute()
    {
        // Set before awaiting, so the command is disabled while the login runs.
        IsRunning = true;

        // The URL passed through Append with "/" is sent to the login call, together with the
        // certificate setting.
        var serverUrlWithSlash = ServerUrl.Append("/");
        LoginResult = await _webDavService.PerformWebDavLogin(
            serverUrlWithSlash, Username, Password, _settingsService.IgnoreWebDavCertificateErrors);

        _contentDialogService.Confirm();
        IsRunning = false;
    }
}

/*
 * Fills the shared IoC service collection for the desktop program. Platform services come first,
 * then the data and command layer, sync and cloud clients, licensing, general helpers and finally
 * the view models. Most entries are singletons, so every consumer shares one instance; the CSV
 * parser, migration, demo data and most view models are transient. The closing assembly scan uses
 * TryAddTransient, so the view models registered earlier as singletons keep that lifetime.
 */
using System.Linq;
using System.Net.Http;
using Core.Services;
using DrateTo.CrossPlatform.Services;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.iOS.Services;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Models.Factories;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherApp.ViewModels;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.XamarinForms.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using TeacherStudio.Core.Services;
using TeacherStudio.Services;

namespace TeacherStudio;

public static partial class Program
{
    /// <summary>
    /// Registers the data, command, sync, cloud, licence and desktop services and the view models;
    /// XFIoC.Init adds the Avalonia services afterwards.
    /// </summary>
    public static void RegisterServices()
    {
        // Returns at once when IoC already reports itself initialized, so nothing is added to its
        // collection in that state.
        if (IoC.IsInitialized)
        {
            return;
        }

        var services = IoC.Services;
        // Adds the logging infrastructure, so services can take an ILogger<T> in their
        // constructors.
        services.AddLogging();

        services.AddSingleton<ISettingsService, AvaloniaSettingsService>();
        services.AddSingleton<ITeacherStudioSettingsService, TeacherStudioSettingsService>();
        services.AddSingleton<IApplicationInfoService, AvaloniaApplicationInfoService>();
        services.AddSingleton<IPlatformService, AvaloniaPlatformService>();
        services.AddSingleton<IPlatformSpecificService, iOsPlatformSpecificService>();
        // Registered under its concrete type first so the two factory registrations below can
        // resolve it; IStorageService and IDownloadFolder then both get this one instance.
        services.AddSingleton<AvaloniaStorageService>();
        services.AddSingleton<IStorageService>(provider => provider.GetService<AvaloniaStorageService>());
        services.AddSingleton<IDownloadFolder>(provider => provider.GetService<AvaloniaStorageService>());
        services.AddSingleton<INetworkService, AvaloniaNetworkService>();
        services.AddSingleton<IDeviceService, AvaloniaDeviceService>();
        services.AddSingleton<ILauncherService, AvaloniaLauncherService>();
        services.AddSingleton<IShareFileService, AvaloniaShareFileService>();
        // Transient because the parser has a settable Delimiter: a fresh instance for each resolve
        // keeps one caller's delimiter from reaching another.
        services.AddTransient<ICSVParserService, AvaloniaCSVParserService>();
        services.AddSingleton<IStudentImageService, AvaloniaStudentImageService>();
        services.AddSingleton<IStoreAppService, AvaloniaStoreAppService>();
        services.AddSingleton<IPackageService, AvaloniaPackageService>();
        services.AddSingleton<ITileService, AvaloniaTileService>();
        services.AddSingleton<IMapService, AvaloniaMapService>();
        services.AddSingleton<IWebAuthenticationService, AvaloniaWebAuthenticationService>();
        // One HttpClient instance is shared by every service that takes it in its constructor.
        services.AddSingleton<HttpClient>();
        services.AddSingleton<IAutoUpdater, NoAutoUpdater>();

        services.AddSingleton<IModelFactory, ModelFactory>();
        // The data, command, query and grading services are singletons, so any state they hold is
        // shared by every page that resolves them.
        services.AddSingleton<IDataService, DataService>();
        services.AddSingleton<IEventCreatorService, EventCreatorService>();
        services.AddSingleton<ICommandService, CommandService>();
        services.AddSingleton<IQueryService, QueryService>();
        services.AddSingleton<ICourseDataService, CourseDataService>();
        services.AddSingleton<ICourseMembershipDataService, CourseMembershipDataService>();
        services.AddSingleton<IAttendancesDataService, AttendancesDataService>();
        services.AddSingleton<IGradingDataService, GradingDataService>();
        services.AddSingleton<IGradeCalculationService, GradeCalculationService>();
        services.AddSingleton<IScheduleDataService, ScheduleDataService>();
        services.AddTransient<IMigrationService, MigrationService>();
        services.AddTransient<IDemoDataService, DemoDataService>();
        services.AddSingleton<IAnalyticsService, AnalyticsService>();
        services.AddSingleton<IRequestScopeFactory, RequestScopeFactory>();

        services.AddSingleton<IBackupService, BackupService>();
        // ISyncState is a singleton: every service that takes it gets the same object.
        services.AddSingleton<ISyncState, SyncState>();
        services.AddSingleton<ISyncService, SyncService>();
        services.AddSingleton<IAutoSyncService, AutoSyncService>();
        services.AddSingleton<IOauthLoginService, OAuthLoginService>();
        services.AddSingleton<TokenHelper>();
        services.AddSingleton<LegacyViewModelsHelper>();
        services.AddSingleton<IMicrosoftLiveService, MicrosoftOneDriveService>();
        // Both Google Drive API versions, and below them both Google Calendar versions, are
        // registered under separate interfaces, so each can be resolved on its own.
        services.AddSingleton<IGoogleDriveService, GoogleDriveServicev2>();
        services.AddSingleton<IGoogleDriveServicev3, GoogleDriveServicev3>();
        services.AddSingleton<IWebDavService, WebDavService>();
        services.AddSingleton<IOutlookService, OutlookService>();
        services.AddSingleton<IGoogleCalendarServicev2, GoogleCalendarServicev2>();
        services.AddSingleton<IGoogleCalendarServicev3, GoogleCalendarServicev3>();
        services.AddSingleton<IOneNoteService, OneNoteService>();

        services.AddSingleton<ITeacherStudioLicenseApi, HttpTeacherStudioLicenseApi>();
        services.AddSingleton<ITeacherStudioLicenseService, TeacherStudioLicenseService>();
        services.AddSingleton<ILicenseService, LicenseService>();

        services.AddSingleton<IFeatureFlagService, FeatureFlagService>();
        services.AddSingleton<ICachingService, FileCachingService>();
        services.AddSingleton<IEmailService, LauncherEmailService>();
        services.AddSingleton<IHttpClientService, HttpClientService>();
        services.AddSingleton<IMarkdownService, MarkdownService>();
        services.AddSingleton<IHtmlParserService, HtmlParserService>();

        // View models the shell, its pages and the services share: one instance each.
        services.AddSingleton<MainViewModel>();
        services.AddSingleton<AgendaViewModel>();
        services.AddSingleton<ScheduleViewModel>();
        services.AddSingleton<SettingsViewModel>();
        services.AddSingleton<OptionsSettingsViewModel>();
        services.AddSingleton<SyncSettingsViewModel>();
        services.AddSingleton<ShellSyncSettingsViewModel>();
        services.AddSingleton<LicensingSettingsViewModel>();
        services.AddSingleton<ContactPresetsViewModel>();
        services.AddSingleton<EditReusableRemarksViewModel>();
        // Every other view model is made anew on each request; the request-scope factory calls Init.
        foreach (var type in typeof(MainViewModel).Assembly.GetTypes()
                     .Where(type => type.IsPublic && type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition && type.Name.EndsWith("ViewModel")))
        {
            // TryAddTransient skips types already registered above, so MainViewModel and the other
            // singletons keep one shared instance; a plain AddTransient would add a later
            // registration, which resolution prefers. Only public, concrete classes that are not
            // generic definitions, whose names end in "ViewModel" and that live in MainViewModel's
            // assembly are picked up.
            services.TryAddTransient(type);
        }
    }
}

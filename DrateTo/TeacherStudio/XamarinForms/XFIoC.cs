/*
 * Registers the Avalonia and platform service implementations as singletons in the shared IoC
 * service collection. Init returns at once when IoC.IsInitialized is set, so these registrations
 * only take effect if it runs before that flag is set. Each service gets one shared instance for
 * the container's lifetime. This includes the region CultureService records and the services
 * CameraCaptureService receives.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.XamarinForms.Services;
using Microsoft.Extensions.DependencyInjection;
using TeacherStudio.Services;

namespace DrateTo.TeacherStudio.XamarinForms;

public static class XFIoC
{
    public static void Init()
    {
        if (IoC.IsInitialized)
        {
            return;
        }

        var services = IoC.Services;

        services.AddSingleton<IBase64ByteToImageSourceService, AvaloniaBase64ByteToImageSourceService>();
        
        services.AddSingleton<IFileSavePickerService, AvaloniaFileSavePickerService>();
        services.AddSingleton<IFileOpenPickerService, AvaloniaFileOpenPickerService>();
        
        services.AddSingleton<INavigationService, AvaloniaNavigationService>();
        services.AddSingleton<IDialogControlFactory, DialogControlFactory>();
        services.AddSingleton<IDispatcherService, AvaloniaDispatcherService>();
        services.AddSingleton<IContentDialogService, AvaloniaDialogService>();
        services.AddSingleton<IToastService, AvaloniaToastService> ();
        services.AddSingleton<ITeacherAppLicenseService, TeacherAppLicenseService>();
        
        services.AddSingleton<IAssetsService, AvaloniaAssetsService>();
        services.AddSingleton<IAvaloniaTopLevelService, AvaloniaTopLevelService>();

        // CameraCaptureService's constructor also needs IMessageBoxService and
        // AvaloniaMediaFileConverter, registered further down. Order does not matter because
        // AddSingleton only records the mapping, and instances are created when first resolved.
        services.AddSingleton<ICameraCaptureService, CameraCaptureService>();
        services.AddSingleton<ICallService, CallService>();
        services.AddSingleton<ITimerService, AvaloniaTimerService>();
        services.AddSingleton<IEncryptionService, EncryptionService>();
        services.AddSingleton<ICultureService, CultureService>();
        services.AddSingleton<IShellService, ShellService>();
        services.AddSingleton<IApiContractService, ApiContractService> ();

        services.AddSingleton<IExcelService, ExcelService>();
        
        services.AddSingleton<IFolderPickerService, AvaloniaFolderPickerService>();
        services.AddSingleton<IMessageBoxService, AvaloniaMessageBoxService>();
        services.AddSingleton<IFlyoutService, AvaloniaFlyoutService>();
        services.AddSingleton<IUiScaler, UiScaler>();
        services.AddSingleton<IPicturePickerService, AvaloniaPicturePickerService>();
        // Registered by its concrete type, since CameraCaptureService takes
        // AvaloniaMediaFileConverter directly rather than through an interface.
        services.AddSingleton<AvaloniaMediaFileConverter>();
    }
}

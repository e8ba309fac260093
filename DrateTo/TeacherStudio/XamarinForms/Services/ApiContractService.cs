/*
 * Reports fixed platform capabilities as constants: hardware buttons and email attachments are
 * supported, content dialogs are not, and text uses UTF-8.
 */
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.XamarinForms.Services;

public class ApiContractService : IApiContractService
{
    public bool CanHandleHardwareButtons() => true;

    public bool CanOpenContentDialog()
    {
        return false;
    }
    public bool CanSendEmailAttachements()
    {
        return true;
    }

    public string GetSupportedEncoding() => "utf-8";
}

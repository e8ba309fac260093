/*
 * Opens the system phone dialer with the given number when the device supports dialing, and does
 * nothing otherwise.
 */
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using Microsoft.Maui.ApplicationModel.Communication;

namespace DrateTo.TeacherStudio.XamarinForms.Services;

public class CallService : ICallService
{
    public async Task Call(string name, string number)
    {
        if (PhoneDialer.Default.IsSupported)
        {
            PhoneDialer.Default.Open(number);
        }
    }
}

/*
 * Shows toasts with a caption, optional text, a duration and an optional click handler;
 * TargetControl is a settable untyped object.
 */
using System;

namespace DrateTo.ServiceInterfaces
{
    public interface IToastService
    {
        void Show(string caption, string text, ToastDuration duration, Action onClick = null);
        void Show(string caption, ToastDuration duration, Action onClick = null);
        object TargetControl { get; set; }
    }
}

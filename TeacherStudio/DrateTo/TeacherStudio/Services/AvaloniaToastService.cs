/*
 * Shows informational notifications through whatever object TargetControl holds, provided it
 * implements Avalonia's INotificationManager; otherwise Show does nothing. Assigning a
 * WindowNotificationManager also moves its notifications to the bottom-right corner. Both Show
 * overloads build a Notification, convert the duration to a TimeSpan and attach the optional click
 * callback.
 */
using System;
using Avalonia.Controls;
using Avalonia.Controls.Notifications;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.Services
{
    public class AvaloniaToastService : IToastService
    {
        private object _targetControl;

        public object TargetControl
        {
            get => _targetControl;
            set
            {
                _targetControl = value;
                if (_targetControl is WindowNotificationManager manager)
                {
                    manager.Position = NotificationPosition.BottomRight;
                }
            }
        }


        public void Show(string caption, string text, ToastDuration duration, Action onClick = null)
        {
            if (TargetControl is INotificationManager manager)
            {
                var notification = new Notification(caption, text, NotificationType.Information, duration.ToTimeSpan());
                notification.OnClick += onClick;
                manager.Show(notification);
            }
        }

        public void Show(string caption, ToastDuration duration, Action onClick = null)
        {
            if (TargetControl is INotificationManager manager)
            {
                // This overload puts the caption in the body text and leaves the title empty.
                var notification = new Notification(string.Empty, caption, NotificationType.Information, duration.ToTimeSpan());
                notification.OnClick += onClick;
                manager.Show(notification);
            }
        }
    }
}

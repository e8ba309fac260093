/*
 * Main application window that restores its size from settings on desktop, checks for updates two
 * seconds after loading, and saves its size and maximized state when closing. Closing takes two
 * passes: the first close is cancelled while the auto-sync upload runs, then FinishAutoUpload sets
 * _autoSyncOnCloseDone and calls Close again, which is allowed through.
 */
using System;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace TeacherStudio.Views
{
    public partial class MainWindow : Avalonia.Controls.Window
    {
        /// <summary>
        /// Stays false until the close-time upload attempt ends, so every earlier close request is
        /// cancelled.
        /// </summary>
        private bool _autoSyncOnCloseDone = false;

        public MainWindow()
        {
            InitializeComponent();

            var autoUpdater = IoC.GetService<IAutoUpdater>();
            autoUpdater.Init(this.Icon);

            var platformService = IoC.GetService<IPlatformService>();
            if (platformService.IsDesktop)
            {
                var settings = IoC.GetService<ITeacherStudioSettingsService>();

                if (settings.WindowIsMaximized)
                {
                    this.WindowState = Avalonia.Controls.WindowState.Maximized;
                }
                else
                {
                    // Stored sizes are clamped to a minimum, e.g. a saved width of 640 opens at
                    // 800.
                    if (settings.WindowWidth.HasValue)
                        this.Width = Math.Max(800, settings.WindowWidth.Value);
                    if (settings.WindowHeight.HasValue)
                        this.Height = Math.Max(600, settings.WindowHeight.Value);
                }
            }

            var appInfo = IoC.GetService<IApplicationInfoService>();
            this.Title = appInfo.GetAppName();
        }

        protected override async void OnLoaded(Avalonia.Interactivity.RoutedEventArgs e)
        {
            base.OnLoaded(e);

            await System.Threading.Tasks.Task.Delay(2000);

            var autoUpdater = IoC.GetService<IAutoUpdater>();
            await autoUpdater.CheckForUpdate();
        }

        protected override void OnClosing(Avalonia.Controls.WindowClosingEventArgs e)
        {
            var settings = IoC.GetService<ITeacherStudioSettingsService>();
            settings.WindowIsMaximized = this.WindowState == Avalonia.Controls.WindowState.Maximized;
            settings.WindowWidth = this.Width;
            settings.WindowHeight = this.Height;

            // The first close is cancelled so the upload can run before the window goes away.
            e.Cancel = !_autoSyncOnCloseDone;

            base.OnClosing(e);

            if (!_autoSyncOnCloseDone)
                FinishAutoUpload();
        }

        private async System.Threading.Tasks.Task FinishAutoUpload()
        {
            var autoUploadService = IoC.GetService<IAutoSyncService>();
            try
            {
                await autoUploadService.EnsureAutoSyncUploadOnClose(true);
            }
            catch (Exception)
            {
                // A failed upload must not keep the window from closing.
            }

            // Set even when the upload threw, so the Close call below is not cancelled again.
            _autoSyncOnCloseDone = true;

            await System.Threading.Tasks.Task.Delay(500);

            this.Close();
        }
    }
}

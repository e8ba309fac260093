/*
 * A user control that previews one appointment's lesson-planning content in a native web view,
 * either as HTML text or as an InkML URL depending on the selected tab. On load it creates the web
 * view once, subscribes to preview-update and login-continuation messages, restores the tab index
 * from the view model and renders any existing preview. On unload it unsubscribes and disposes the
 * web view, so the next load builds a fresh one. Tab changes write the active mode back to the
 * view model before re-rendering.
 */
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Logging;
using System;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.TeacherStudio.Models;

namespace TeacherStudio.Views
{
    public partial class OneNoteView : UserControl
    {
        /// <summary>
        /// Null before the first load, after a failed creation and after unload; UpdatePreviewHtml
        /// checks it, so rendering in those states does nothing.
        /// </summary>
        private NativeWebView? _nativeWebView;
        private ILogger<OneNoteView> _logger;

        public OneNoteView()
        {
            InitializeComponent();
            _logger = IoC.GetService<ILogger<OneNoteView>>();
        }

        /// <summary>
        /// Casts DataContext directly, so the view expects its DataContext to be this view model
        /// type.
        /// </summary>
        public CourseAppointmentLessonPlanningViewModel LessonPlaning => (CourseAppointmentLessonPlanningViewModel)DataContext;

        protected override void OnLoaded(Avalonia.Interactivity.RoutedEventArgs e)
        {
            base.OnLoaded(e);
            _logger?.LogInformation("OneNoteView OnLoaded called.");

            // Lazy-create and host a NativeWebView on demand to minimize native resources
            if (_nativeWebView == null)
            {
                try
                {
                    _logger?.LogInformation("Creating OneNoteView NativeWebView.");
                    // If construction or hosting throws, the error is logged and rendering is
                    // skipped until a later load.
                    _nativeWebView = new NativeWebView();
                    OneNotePreviewWebViewContainer.Children.Add(_nativeWebView);
                }
                catch (Exception ex)
                {
                    _logger?.LogError(ex, "Failed to create NativeWebView in OneNoteView.");
                }
            }

            // Paired with UnregisterAll in OnUnloaded, so subscriptions live only while the view
            // is loaded.
            WeakReferenceMessenger.Default.Register<UpdateOneNotePreviewMessage>(this, (r, m) => UpdateOneNotePreviewMessageReceived(m));
            WeakReferenceMessenger.Default.Register<ContinueOneNoteLoginMessage>(this, (r, m) => ContinueOneNoteLoginMessageReceived(m));
            LessonPlaning.LoadTitle();

            // Set SelectedIndex after Loaded to ensure UI ready
            OneNoteSelectionTabStrip.SelectedIndex = LessonPlaning.SelectedPivotIndex;
            if (!string.IsNullOrEmpty(LessonPlaning.PreviewHtml))
            {
                UpdatePreviewHtml();
            }
        }

        protected override void OnUnloaded(Avalonia.Interactivity.RoutedEventArgs e)
        {
            base.OnUnloaded(e);
            // Unsubscribes before the web view is released, so no update message reaches the view
            // once it is torn down.
            WeakReferenceMessenger.Default.UnregisterAll(this);

            // Release native WebView resources when unloading
            try
            {
                if (_nativeWebView != null)
                {
                    _logger?.LogInformation("Disposing OneNoteView NativeWebView.");
                    OneNotePreviewWebViewContainer.Children.Remove(_nativeWebView);
                    // Dispose is called only when the web view type implements IDisposable.
                    if (_nativeWebView is IDisposable disposable)
                    {
                        disposable.Dispose();
                    }
                    // Reset to null so the next OnLoaded creates a new instance.
                    _nativeWebView = null;
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Exception during OneNoteView WebView unload.");
            }
        }

        private void UpdateOneNotePreviewMessageReceived(UpdateOneNotePreviewMessage msg)
        {
            // Filters broadcast updates: a view showing appointment 7 ignores a message for
            // appointment 8.
            if (msg.AppointmentId == LessonPlaning.Appointment.id)
            {
                UpdatePreviewHtml();
            }
        }

        private void UpdatePreviewHtml()
        {
            // Defensive: ensure the WebView exists before using it
            if (_nativeWebView == null)
            {
                return;
            }

            try
            {
                // The text tab renders the HTML string directly; the ink tab navigates to the URL
                // instead.
                if (LessonPlaning.OneNoteTextPivotItemIsActive)
                {
                    _logger?.LogInformation("OneNoteView navigating WebView to HTML content.");
                    _nativeWebView.NavigateToString(LessonPlaning.PreviewHtml);
                }
                else
                {
                    _logger?.LogInformation("OneNoteView navigating WebView to InkML URL.");
                    // A null or malformed URL string makes the Uri constructor throw an
                    // ArgumentException subtype, which the first catch logs.
                    _nativeWebView.Navigate(new Uri(LessonPlaning.PreviewInkmlUrl));
                }
            }
            catch (ArgumentException aex)
            {
                _logger?.LogError(aex, "ArgumentException during OneNoteView WebView Navigate.");
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Exception during OneNoteView WebView Navigate.");
            }
        }

        /// <summary>
        /// Async void lets the messenger's synchronous callback await the view model's login
        /// continuation.
        /// </summary>
        private async void ContinueOneNoteLoginMessageReceived(ContinueOneNoteLoginMessage msg)
        {
            await LessonPlaning.ContinueBrowserLogin(msg.Uri);
        }

        private void TabStrip_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (LessonPlaning != null)
            {
                // Index 0 is the text tab and any other index the ink tab; the tab items mirror
                // that flag before the preview is redrawn.
                LessonPlaning.OneNoteTextPivotItemIsActive = OneNoteSelectionTabStrip.SelectedIndex == 0;
                TextTabItem.IsSelected = LessonPlaning.OneNoteTextPivotItemIsActive;
                InkTabItem.IsSelected = !LessonPlaning.OneNoteTextPivotItemIsActive;
                UpdatePreviewHtml();
            }
        }
    }
}

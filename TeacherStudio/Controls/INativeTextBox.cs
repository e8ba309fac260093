using System;
using Avalonia.Platform;

namespace TeacherStudio.Controls
{
    /// <summary>
    /// A platform text field hosted by NativeTextBox.
    /// </summary>
    public interface INativeTextBox
    {
        string? Text { get; set; }
        string? Watermark { get; set; }
        string PasswordChar { get; set; }

        event EventHandler<string?> TextChanged;
        event EventHandler GotFocus;
        event EventHandler LostFocus;

        /// <summary>
        /// May give null; createDefault makes the host's own handle.
        /// </summary>
        IPlatformHandle CreateControl(IPlatformHandle parent, Func<IPlatformHandle> createDefault);
        void Destroy();
        void Unfocus();
    }
}

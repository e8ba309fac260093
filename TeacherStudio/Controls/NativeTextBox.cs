/*
 * Hosts a platform-native text editor in an Avalonia NativeControlHost by handing work to an
 * INativeTextBox built by a static factory. Changes to the text, watermark and password character
 * properties are pushed to that native instance. The instance's text and focus events come back as
 * property updates and routed focus events. The factory must be set before the first property
 * change or native creation, because the instance is made lazily on first use and then reused, and
 * handlers are attached on create and detached on destroy.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Platform;

namespace TeacherStudio.Controls
{
    public class NativeTextBox : NativeControlHost
    {
        /// <summary>
        /// Filled lazily by GetInstance and null until then, which is why Unfocus uses a
        /// null-conditional call.
        /// </summary>
        protected INativeTextBox? _instance;

        /// <summary>
        /// Defaults to null, so invoking it before a host assigns a factory throws
        /// NullReferenceException.
        /// </summary>
        public static Func<INativeTextBox> GetImplementation { get; set; } = null!;

        protected virtual INativeTextBox GetInstance()
        {
            // The factory runs at most once per control while it returns non-null, and later calls
            // reuse the same instance.
            return _instance ??= GetImplementation.Invoke();
        }

        protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
        {
            base.OnPropertyChanged(change);

            if (change.Property == TextProperty)
            {
                GetInstance().Text = (string?) change.NewValue;
            }
            else if (change.Property == WatermarkProperty)
            {
                GetInstance().Watermark = (string?) change.NewValue;
            }
            else if (change.Property == PasswordCharProperty)
            {
                var instance = GetInstance();
                var pwdChar = (string?) change.NewValue;
                // A null or empty password character is not forwarded, so clearing it leaves the
                // native instance's previous value in place.
                if (!string.IsNullOrEmpty(pwdChar))
                {
                    instance.PasswordChar = pwdChar;
                }
            }
        }

        /// <summary>
        /// Two-way by default so that text typed in the native editor, arriving through
        /// TextChanged, flows back to a bound source.
        /// </summary>
        public static readonly StyledProperty<string?> TextProperty = AvaloniaProperty.Register<
            NativeTextBox, string?>(
            nameof(Text), defaultBindingMode: Avalonia.Data.BindingMode.TwoWay);

        public static readonly StyledProperty<string?> WatermarkProperty = AvaloniaProperty.Register<
            NativeTextBox, string?>(
            nameof(Watermark));

        public static readonly StyledProperty<string?> PasswordCharProperty = AvaloniaProperty.Register<
            NativeTextBox, string?>(
            nameof(PasswordChar), defaultBindingMode: Avalonia.Data.BindingMode.TwoWay);

        public string? Text
        {
            get => GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string? Watermark
        {
            get => GetValue(WatermarkProperty);
            set => SetValue(WatermarkProperty, value);
        }

        public string? PasswordChar
        {
            get => GetValue(PasswordCharProperty);
            set => SetValue(PasswordCharProperty, value);
        }

        protected override IPlatformHandle CreateNativeControlCore(IPlatformHandle parent)
        {
            // The implementation gets a callback to the default host creation so it can fall back
            // on it itself.
            var res = GetInstance().CreateControl(parent, () => base.CreateNativeControlCore(parent));
            #pragma warning disable 8073
            // If the implementation still returns null, the default host handle is created here.
            if (res == null)
                // https://github.com/AvaloniaUI/Avalonia/issues/3858
                res = base.CreateNativeControlCore(parent);
            #pragma warning restore 8073

            var instance = GetInstance();
            // DestroyNativeControlCore removes these same three handlers, so creation and
            // destruction must pair up or handlers get subscribed twice.
            instance.TextChanged += TextChanged;
            instance.GotFocus += GotFocus_;
            instance.LostFocus += LostFocus_;
            return res;
        }

        void GotFocus_(object? sender, EventArgs e)
        {
            // Avalonia's own focus is cleared before GotFocus is raised, so no Avalonia element
            // stays focused while the native editor holds focus.
            var topLevel = TopLevel.GetTopLevel(this);
            topLevel?.FocusManager?.ClearFocus();

            RaiseEvent(new RoutedEventArgs {RoutedEvent = Avalonia.Input.InputElement.GotFocusEvent});
        }

        void LostFocus_(object? sender, EventArgs e)
        {
            RaiseEvent(new RoutedEventArgs {RoutedEvent = Avalonia.Input.InputElement.LostFocusEvent});
        }

        void TextChanged(object? sender, string? e)
        {
            // Setting the value fires OnPropertyChanged, which writes the same text back to the
            // native instance.
            SetValue(TextProperty, e);
        }

        protected override void DestroyNativeControlCore(IPlatformHandle control)
        {
            // The native control is destroyed before its handlers are detached.
            GetInstance().Destroy();
            var instance = GetInstance();
            instance.TextChanged -= TextChanged;
            instance.LostFocus -= LostFocus_;
            instance.GotFocus -= GotFocus_;
            base.DestroyNativeControlCore(control);
        }

        public void Unfocus()
        {
            // Does nothing if no native instance has been created yet.
            _instance?.Unfocus();
        }
    }
}

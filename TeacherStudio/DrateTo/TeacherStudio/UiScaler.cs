/*
 * Applies the user's scaling settings to the Avalonia UI. The stored UI scaling picks a base font
 * size, which is set on the control's top-level window and used to derive font sizes in
 * application resources. The avatar scaling picks a size stored in one resource. Both setters do
 * nothing unless they get a control attached to a top level, and both swallow any exception.
 */
using Avalonia;
using Avalonia.Controls;
using DrateTo.Common;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio
{
    public class UiScaler : IUiScaler
    {
        private readonly ITeacherStudioSettingsService _settingsService;

        public UiScaler(ITeacherStudioSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// Any value not listed falls back to 16, the Large size.
        /// </summary>
        public double GetFontSize(UiScaling scaling) => scaling switch
        {
            UiScaling.Small => 12,
            UiScaling.Medium => 14,
            UiScaling.Large => 16,
            UiScaling.XLarge => 18,
            UiScaling.XXLarge => 20,
            _ => 16,
        };

        /// <summary>
        /// Small and XXLarge are not listed, so they get the 48 default along with any other value.
        /// </summary>
        public double GetAvatarSize(UiScaling scaling) => scaling switch
        {
            UiScaling.Medium => 32,
            UiScaling.Large => 48,
            UiScaling.XLarge => 64,
            _ => 48,
        };

        public void SetScaling(object control)
        {
            try
            {
                if (control is Control ctrl)
                {
                    var topLevel = TopLevel.GetTopLevel(ctrl);
                    if (topLevel == null)
                        return;

                    double fontSize = GetFontSize((UiScaling)_settingsService.UiScaling);

                    // When the window already has this size, the resources are left untouched as
                    // well.
                    if (topLevel.FontSize == fontSize)
                        return;

                    topLevel.FontSize = fontSize;

                    // Derived sizes follow the base size: at Medium (14), tab items get 11 and tab
                    // headers get 23.
                    Application.Current.Resources["MenuItemFontSize"] = fontSize;
                    Application.Current.Resources["TabItemFontSize"] = fontSize - 3;
                    Application.Current.Resources["TabItemHeaderFontSize"] = fontSize + 9;
                }
            }
            catch (System.Exception) { }
        }

        public void SetAvatarScaling(object control)
        {
            try
            {
                if (control is Control ctrl)
                {
                    if (TopLevel.GetTopLevel(ctrl) == null)
                        return;

                    double size = GetAvatarSize((UiScaling)_settingsService.AvatarScaling);

                    Application.Current.Resources["AvatarControlSize"] = size;
                }
            }
            catch (System.Exception) { }
        }
    }
}

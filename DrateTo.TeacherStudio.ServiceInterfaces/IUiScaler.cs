/*
 * Declares scaling for controls and avatars, and a font size per UiScaling value.
 */
using DrateTo.Common;

namespace DrateTo.TeacherStudio.ServiceInterfaces;

public interface IUiScaler
{
    void SetScaling(object control);
    double GetFontSize(DrateTo.Common.UiScaling scaling);
    void SetAvatarScaling(object control);
}

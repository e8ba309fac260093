/*
 * Maps each ShellMode to its width constant, and to a state name that is the text of the enum
 * member.
 */
using System;

namespace DrateTo.TeacherStudio.ViewModels;

public static class ShellModeExtensions
{
    public static Double GetPixels(this ShellMode shellMode)
    {
        switch (shellMode)
        {
            case ShellMode.Phone: return GlobalConstants.ShellModePhoneWidth;
            case ShellMode.Tablet: return GlobalConstants.ShellModeTabletWidth;
            case ShellMode.Desktop: return GlobalConstants.ShellModeDesktopWidth;
        }

        // Any value outside the three listed modes yields a width of zero.
        return 0;
    }

    public static String GetStateName(this ShellMode shellMode)
    {
        return shellMode.ToString();
    }
}

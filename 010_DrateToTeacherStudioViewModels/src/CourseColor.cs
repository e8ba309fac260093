namespace DrateTo.TeacherStudio.ViewModels;

// ReSharper disable InconsistentNaming
public enum CourseColor
{
    FF33B5E5,
    FF0099CC,
    FF99CC00,
    FF669900,
    FF59B3B1,
    FF247E7C,
    FFFFBB33,
    FFFF8800,
    FFAA66CC,
    FF9933CC,
    FFFF4444,
    FFCC0000,
    FFFF80A3,
    FFE94B6E,
    FF616161,
    FF373737
}

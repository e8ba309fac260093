namespace DrateTo.Common;

/// <summary>
/// Text size steps the user can choose, smallest first.
/// </summary>
public enum UiScaling
{
    Small,
    Medium,
    Large,
    XLarge,
    XXLarge
}

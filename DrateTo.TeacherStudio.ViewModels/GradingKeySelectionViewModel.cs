/*
 * Wraps an optional grading key for selection. A null key stands for the "no grading key" entry,
 * shown with a localized name and counted as not using percent.
 */
namespace DrateTo.TeacherStudio.ViewModels;

using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;

public class GradingKeySelectionViewModel : ObservableObject
{
    GradingKey _gradingKey = null;

    public GradingKeySelectionViewModel()
    {

    }

    #region Methodes
    public void Init(GradingKey gradingKey)
    {
        _gradingKey = gradingKey;
    }
    #endregion

    public GradingKey GradingKey { get { return _gradingKey; } }

    public bool IsDummy { get { return _gradingKey is null; } }

    public bool IsReal { get { return !IsDummy; } }

    /// <summary>
    /// False for the dummy entry, so callers can read it without checking for null.
    /// </summary>
    public bool UsePercent { get => _gradingKey is not null && _gradingKey.usePercent; }

    public string DisplayName { get { return _gradingKey is null ? Resources.NoGradingKey : _gradingKey.name; } }
}

/*
 * Pairs one UiScaling value with the text shown for it. The scaling is fixed at construction,
 * while DisplayName raises change notifications through the generated property.
 */
using CommunityToolkit.Mvvm.ComponentModel;

using DrateTo.Common;
using DrateTo.TeacherStudio.Models;

using System;

namespace DrateTo.TeacherStudio.ViewModels;

public partial class UiScalingViewModel : ObservableObject
{
    private UiScaling _scaling;

    public UiScalingViewModel(UiScaling scaling, String displayName)
    {
        _scaling = scaling;
        DisplayName = displayName;
    }

    [ObservableProperty]
    private String _displayName;

    public UiScaling Scaling => _scaling;
}

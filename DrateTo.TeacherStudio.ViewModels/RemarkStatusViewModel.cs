using System.Collections.Generic;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One reusable remark (remark status) as shown for one attendance: a toggle in the attendance row
/// and a check box in the remark dialog. Created through IRequestScopeFactory.CreateRemarkStatus;
/// the edit attendance is null where only the remark itself is shown (remark columns, sums).
/// </summary>
public partial class RemarkStatusViewModel : ObservableObject
{
    readonly IAttendancesDataService _attendancesDataService;
    EditAttendanceViewModel? _editAttendance;
    RemarkStatus? _remarkStatus;
    List<RemarkStatusIcon>? _icons;

    [ObservableProperty]
    bool _isSelected;

    public RemarkStatusViewModel(IAttendancesDataService attendancesDataService)
    {
        _attendancesDataService = attendancesDataService;
    }

    public void Init(EditAttendanceViewModel? editAttendance, RemarkStatus? remarkStatus)
    {
        _editAttendance = editAttendance;
        _remarkStatus = remarkStatus;
        if (_editAttendance != null && _remarkStatus != null)
        {
            _isSelected = _editAttendance.IsChecked(this);
        }
    }

    public RemarkStatus? RemarkStatus => _remarkStatus;

    public string? Name => _remarkStatus?.title;

    public bool ShowInAttendance => _remarkStatus?.showInAttendance == true;

    public bool HasIcon => _remarkStatus?.HasIcon == true;

    /// <summary>
    /// The glyph of the remark's icon; null when it has none or its id is not a known icon.
    /// </summary>
    public string? Icon => _remarkStatus is null ? null : _attendancesDataService.GetRemarkStatusIcon(_remarkStatus);

    /// <summary>
    /// All icons a remark status can carry.
    /// </summary>
    public List<RemarkStatusIcon> Icons => _icons ??= _attendancesDataService.GetIcons();

    /// <summary>
    /// Adds this remark to the attendance being edited or removes it, then shows the new state.
    /// </summary>
    [RelayCommand]
    async Task Toggle()
    {
        if (_editAttendance is null || _remarkStatus is null)
        {
            return;
        }
        await _editAttendance.ToggleAttendanceRemark(this);
        IsSelected = _editAttendance.IsChecked(this);
    }
}

/*
 * Builds the checklist items for one lesson's notable attendances. Init must run before the items
 * load, because LoadItems and SortCriteria read the fields it sets. The base class's
 * DispatchLoadItems calls LoadItems off the UI thread. LoadItems looks up each attendance by its
 * id and then its student, skips entries where either lookup returns null, and lets the request
 * scope factory create one item per remaining entry, with this list as the item's parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The notable attendances (late, missing ...) of one lesson, to be excused on the checklists page.
/// </summary>
public class AttendanceListViewModel : BaseChecklistViewModel
{
    /// <summary>
    /// Assigned only in Init, so reading Appointment or SortCriteria before Init fails.
    /// </summary>
    private Appointment _appointment = null!;
    private IList<NotableStateAttendances> _notableStateAttendances = null!;

    public AttendanceListViewModel(IDataService dataService, IDispatcherService dispatcherService,
        IRequestScopeFactory requestScopeFactory, ICommandService commandService)
        : base(dataService, dispatcherService, requestScopeFactory, commandService)
    {
    }

    public void Init(Course course, Appointment appointment, IList<NotableStateAttendances> notableStateAttendances)
    {
        Course = course;
        _appointment = appointment;
        _notableStateAttendances = notableStateAttendances;
    }

    public Appointment Appointment => _appointment;

    public override string Title => Resources.ChecklistAttendance;

    /// <summary>
    /// Attendance lists sort among the other lists by the lesson's first day.
    /// </summary>
    public override DateTime SortCriteria => _appointment.firstDay;

    protected override List<BaseChecklistItemViewModel> LoadItems()
    {
        var items = new List<BaseChecklistItemViewModel>();
        foreach (var notableStateAttendance in _notableStateAttendances)
        {
            // If an attendance can no longer be found, its entry is dropped. For example, three
            // entries whose second attendance is missing give two items.
            var attendance = DataService.GetAttendance(notableStateAttendance.attendanceId);
            if (attendance == null) continue;

            // Course! depends on Init having set Course. A missing student also drops the entry.
            var student = DataService.GetStudent(Course!, attendance);
            if (student == null) continue;

            items.Add(RequestScopeFactory.CreateAttendanceChecklistItem(this, student, attendance));
        }

        return items;
    }
}

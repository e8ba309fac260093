/*
 * Lists a student's remark rows for one course, built from the attendances that the data service
 * returns for that course and student. Init must set the course and student before Remarks,
 * HasRemarks or ReloadRemarks is used. The list loads lazily on first read and is then kept, and
 * ReloadRemarks refills it.
 */
using CommunityToolkit.Mvvm.ComponentModel;

using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DrateTo.TeacherStudio.ViewModels;

public class StudentInCourseRemarksViewModel : ObservableObject
{
    private Course _course;
    private Student _student;
    private IDataService _dataService;
    private IRequestScopeFactory _requestScopeFactory;
    private ObservableCollection<StudentInCourseRemarkViewModel> _remarks;

    public StudentInCourseRemarksViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
    {
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
    }

    public void Init(Course course, Student student)
    {
        _course = course;
        _student = student;
    }

    public bool HasRemarks => Remarks.Count > 0;

    public ObservableCollection<StudentInCourseRemarkViewModel> Remarks
    {
        get
        {
            if (_remarks == null)
                _remarks = new ObservableCollection<StudentInCourseRemarkViewModel>(GetRemarks());

            return _remarks;
        }
    }

    public void ReloadRemarks()
    {
        // Refills the same collection instance, so views bound to Remarks see item changes without
        // needing a property change notification.
        _remarks?.Clear();
        if (_remarks == null) _remarks = new ObservableCollection<StudentInCourseRemarkViewModel>();

        foreach (StudentInCourseRemarkViewModel remark in GetRemarks())
            _remarks.Add(remark);
    }

    private IOrderedEnumerable<StudentInCourseRemarkViewModel> GetRemarks()
    {
        CourseViewModel course = _requestScopeFactory.CreateCourse(_course);
        var remarks = new List<StudentInCourseRemarkViewModel>();

        foreach (Attendance attendance in _dataService.GetAttendancesWithRelevantInfo(_course, _student))
        {
            // Each attendance's appointment is looked up separately to build its row.
            Appointment appointment = _dataService.GetAppointment(attendance);
            remarks.Add(_requestScopeFactory.CreateStudentInCourseRemark(course, _student, appointment, attendance));
        }

        // Sorted ascending by the appointment's first day and time; OrderBy is stable, so rows
        // with equal times keep the data service order.
        return remarks.OrderBy(remark => remark.Appointment.Appointment.FirstDayWithTime);
    }
}

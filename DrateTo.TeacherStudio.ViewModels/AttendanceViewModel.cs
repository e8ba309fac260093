/*
 * Wraps one attendance record of a course for display, exposing its remark, its homework and
 * material flags and several status checks as read-only properties. Init must run after
 * construction and before any property is read, because every getter reads _attendance or _course.
 * Each status property decodes attendancestatusFK through GetAttendanceStatus on every read, so
 * nothing is cached. Appointment asks the data service for the attendance's appointment on each
 * read and wraps it through the request scope factory.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Microsoft.Extensions.Logging;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class AttendanceViewModel : ObservableObject
    {
        Course _course;
        Attendance _attendance;
        IDataService _dataService;
        IRequestScopeFactory _requestScopeFactory;

        public AttendanceViewModel(
            IDataService dataService,
            IRequestScopeFactory requestScopeFactory
        )
        {
            _dataService = dataService;
            _requestScopeFactory = requestScopeFactory;
        }

        /// <summary>
        /// Sets the fields without raising change notifications, so call it before a view binds to
        /// this instance.
        /// </summary>
        public void Init(Course course, Attendance attendance)
        {
            _course = course;
            _attendance = attendance;
        }

        /// <summary>
        /// Builds a new AppointmentViewModel on every read, so two reads return different
        /// instances.
        /// </summary>
        public AppointmentViewModel Appointment
        {
            get
            {
                return _requestScopeFactory.CreateAppointment(
                    _course,
                    _dataService.GetAppointment(_attendance)
                );
            }
        }

        public Attendance Attendance
        {
            get { return _attendance; }
        }

        public string Remarks
        {
            get { return _attendance.remark; }
        }

        /// <summary>
        /// True for both Missing and Excused, so an excused absence also counts as missing;
        /// IsMissingWithoutExcuse covers Missing alone.
        /// </summary>
        public bool IsMissing
        {
            get
            {
                return _attendance.attendancestatusFK.GetAttendanceStatus()
                        == AttendanceStatusEnum.Missing
                    || _attendance.attendancestatusFK.GetAttendanceStatus()
                        == AttendanceStatusEnum.Excused;
            }
        }

        public bool IsMissingWithoutExcuse
        {
            get
            {
                return _attendance.attendancestatusFK.GetAttendanceStatus()
                    == AttendanceStatusEnum.Missing;
            }
        }

        public bool IsLate
        {
            get
            {
                return _attendance.attendancestatusFK.GetAttendanceStatus()
                    == AttendanceStatusEnum.Late;
            }
        }

        /// <summary>
        /// Separate from IsLate: an ExcusedLate status makes this true and IsLate false.
        /// </summary>
        public bool IsLateExcused
        {
            get
            {
                return _attendance.attendancestatusFK.GetAttendanceStatus()
                    == AttendanceStatusEnum.ExcusedLate;
            }
        }

        public bool IsExcused
        {
            get
            {
                return _attendance.attendancestatusFK.GetAttendanceStatus()
                    == AttendanceStatusEnum.Excused;
            }
        }

        public bool IsHomeworkMissing
        {
            get { return _attendance.homeworkMissing; }
        }

        public bool IsMaterialMissing
        {
            get { return _attendance.materialsMissing; }
        }
    }
}

/*
 * Builds and holds the per-student attendance edit rows for one course and an optional
 * appointment. After Init, LoadAttendances runs GetAttendances on a worker thread, which fetches
 * student and attendance pairs from the data service and wraps each pair, together with the
 * student's course membership, in an EditAttendanceViewModel from the request scope factory. The
 * new collection then replaces Attendances, and HasStudents is raised by hand. A
 * StudentNameSortingChangedMessage, registered in the constructor, starts a reload that nobody
 * awaits. AttendanceChanged passes change messages on to every loaded row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Microsoft.Extensions.Logging;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class AttendancesViewModel : ObservableRecipient
    {
        static SemaphoreSlim _mutex = new SemaphoreSlim(1);
        Course _course;
        Appointment? _appointment;
        IDataService _dataService;
        IDispatcherService _dispatcherService;
        ITeacherStudioSettingsService _settingsService;
        IRequestScopeFactory _requestScopeFactory;
        ObservableCollection<EditAttendanceViewModel> _attendances;

        public AttendancesViewModel(
            IDataService dataService,
            IDispatcherService dispatcherService,
            ITeacherStudioSettingsService settingsService,
            IRequestScopeFactory requestScopeFactory
        )
        {
            _dataService = dataService;
            _dispatcherService = dispatcherService;
            _settingsService = settingsService;
            _requestScopeFactory = requestScopeFactory;

            this.Messenger.Register<StudentNameSortingChangedMessage>(
                this,
                (r, m) => StudentNameSortingChangedMessageReceived(m)
            );
        }

        /// <summary>
        /// Call before LoadAttendances; a null appointment is passed unchanged to the data service
        /// and to every row.
        /// </summary>
        public void Init(Course course, Appointment? appointment)
        {
            _course = course;
            _appointment = appointment;
        }

        /// <summary>
        /// Needs a completed LoadAttendances, because Attendances stays null until the first load
        /// assigns it.
        /// </summary>
        public void AttendanceChanged(AttendanceChangedMessage msg)
        {
            foreach (EditAttendanceViewModel attendance in Attendances)
            {
                attendance.AttendanceChanged(msg);
            }
        }

        public ObservableCollection<EditAttendanceViewModel> Attendances
        {
            get { return _attendances; }
            // Each load assigns a new collection, so SetProperty sees a different reference and
            // raises the change.
            set { SetProperty(ref _attendances, value); }
        }

        public AppointmentViewModel Appointment
        {
            get { return _requestScopeFactory.CreateAppointment(_course, _appointment); }
        }

        public CourseViewModel Course
        {
            get { return _requestScopeFactory.CreateCourse(_course); }
        }

        /// <summary>
        /// Stays true until the first load finishes, then holds the value computed in
        /// GetAttendances.
        /// </summary>
        bool _hasStudents = true;

        public bool HasStudents
        {
            get { return _hasStudents; }
        }

        public async Task LoadAttendances()
        {
            Attendances = await GetAttendances();
            // HasStudents has no setter that notifies, so the change is raised here after the
            // backing field was written during the load.
            OnPropertyChanged(nameof(HasStudents));
        }

        async Task<ObservableCollection<EditAttendanceViewModel>> GetAttendances()
        {
            ObservableCollection<EditAttendanceViewModel> result = null;

            // The data access runs on the thread pool; result and _hasStudents are written inside
            // the lambda and read only after the await.
            await Task.Run(() =>
            {
                // Item1 is the student and Item2 that student's attendance for this course and
                // appointment.
                IList<Tuple<Student, Attendance>> studentAttendances =
                    _dataService.GetAttendances(_course, _appointment);
                result = new ObservableCollection<EditAttendanceViewModel>(
                    studentAttendances.Select(studentAttendance =>
                        _requestScopeFactory.CreateNewAttendanceEdit(
                            _course,
                            studentAttendance.Item1,
                            _appointment,
                            studentAttendance.Item2,
                            _dataService.GetCourseMembership(_course, studentAttendance.Item1)
                        )
                    )
                );
                // Comes from the course's student list, not from the number of pairs returned
                // above.
                _hasStudents = _dataService.GetStudents(_course).Any();
            });

            return result;
        }

        void StudentNameSortingChangedMessageReceived(StudentNameSortingChangedMessage msg)
        {
            // The task is discarded, so the reload runs on its own and any exception it throws is
            // not observed here.
            _ = LoadAttendances();
        }
    }
}

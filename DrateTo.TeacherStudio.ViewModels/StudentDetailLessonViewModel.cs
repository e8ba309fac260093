/*
 * Shows one lesson of a student in the detail view. Init takes a course and a student-lesson
 * aggregate, and the read-only properties turn the aggregate's appointment, attendance and flags
 * into display strings and booleans. OpenLesson then navigates to a lesson page, and a feature
 * flag picks which one. Init must run before any property is read, because every getter
 * dereferences the stored aggregate or course. Each of the aggregate's remark statuses is wrapped
 * one-to-one into a child view model made by the request scope factory.
 */
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using DrateTo.TeacherStudio.Models;
using System.Collections.ObjectModel;
using System.Linq;
using DrateTo.Common;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentDetailLessonViewModel : ObservableObject
    {
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly INavigationService _navigationService;
        private readonly IFeatureFlagService _featureFlagService;
        private StudentLessonAggregate _studentLessonAggregate;
        private ObservableCollection<StudentDetailRemarkStatusViewModel> _remarkStatuus;
        private Course _course;

        public StudentDetailLessonViewModel(IRequestScopeFactory requestScopeFactory, INavigationService navigationService, IFeatureFlagService featureFlagService)
        {
            this._requestScopeFactory = requestScopeFactory;
            this._navigationService = navigationService;
            this._featureFlagService = featureFlagService;
        }

        /// <summary>
        /// Rejects a null course or aggregate before storing anything. A second call replaces both
        /// and rebuilds RemarkStatuus, which raises a change notification through its setter.
        /// </summary>
        public void Init(Course course, StudentLessonAggregate studentLessonAggregate)
        {
            _course = course ?? throw new ArgumentNullException(nameof(course));
            _studentLessonAggregate = studentLessonAggregate ?? throw new ArgumentNullException(nameof(studentLessonAggregate));
            // Each remark status in the aggregate becomes one StudentDetailRemarkStatusViewModel,
            // in the aggregate's order, and an empty source gives an empty collection.
            RemarkStatuus = new ObservableCollection<StudentDetailRemarkStatusViewModel>(studentLessonAggregate.RemarkStatuus.Select(lesson => _requestScopeFactory.CreateRemarkStatus(lesson)));
        }

        /// <summary>
        /// Private shortcuts into the aggregate, so the display getters read the current
        /// appointment and attendance on every call.
        /// </summary>
        private Appointment Appointment
        {
            get { return _studentLessonAggregate.Appointment; }
        }

        private Attendance Attendance
        {
            get { return _studentLessonAggregate.Attendance; }
        }

        public string DisplayDate
        {
            get { return Appointment.firstDay.ToDayString() + ", " + Appointment.firstDay.DayOfWeekToString(); }
        }

        public string DisplayTime
        {
            // The backslash escapes the colon in the custom format, so a lesson starting at 8:05
            // shows its start as 08:05.
            get { return $"{Appointment.startTime:hh\\:mm} - {Appointment.endTime:hh\\:mm}"; }
        }

        public string DisplayTitle
        {
            get { return Appointment.descriptionShort; }
        }

        public string Remark
        {
            get { return _studentLessonAggregate.Remarks; }
        }

        public bool HasRemark
        {
            // Tests the attendance record's remark for null or empty, which is a separate field
            // from the aggregate's Remarks that Remark returns.
            get { return !string.IsNullOrEmpty(Attendance.remark); }
        }

        /// <summary>
        /// These flags pass straight through from the aggregate and raise no notifications of their
        /// own, so bindings see changes only when they read again.
        /// </summary>
        public bool IsLate
        {
            get { return _studentLessonAggregate.IsLate; }
        }

        public bool IsLateExcused
        {
            get { return _studentLessonAggregate.IsLateExcused; }
        }

        public bool IsMissing
        {
            get { return _studentLessonAggregate.IsMissing; }
        }

        public bool IsMissingWithoutExcuse
        {
            get { return _studentLessonAggregate.IsMissingWithoutExcuse; }
        }

        public bool IsExcused
        {
            get { return _studentLessonAggregate.IsExcused; }
        }

        public bool IsHomeworkMissing
        {
            get { return _studentLessonAggregate.IsHomeworkMissing; }
        }

        public bool IsMaterialMissing
        {
            get { return _studentLessonAggregate.IsMaterialMissing; }
        }

        public string CourseColor
        {
            get { return _course.courseColor; }
        }

        public ObservableCollection<StudentDetailRemarkStatusViewModel> RemarkStatuus
        {
            get { return _remarkStatuus; }
            // SetProperty raises PropertyChanged only when a different collection reference is
            // assigned.
            set { SetProperty(ref _remarkStatuus, value); }
        }

        /// <summary>
        /// Both branches pass the same parameter: the course id and the appointment id joined by
        /// three underscores, so course 12 with appointment 40 gives "12___40". Only the target
        /// view depends on the "LessonsPlusFeature" flag.
        /// </summary>
        public void OpenLesson()
        {
            if (_featureFlagService.HasFeature("LessonsPlusFeature"))
            {
                _navigationService.Navigate("Views.NewLessonsView", $"{_course.id}{"___"}{_studentLessonAggregate.Appointment.id}");
            }
            else
            {
                _navigationService.Navigate("Views.CourseDetailView", _course.id + "___" + _studentLessonAggregate.Appointment.id);
            }
        }
    }
}

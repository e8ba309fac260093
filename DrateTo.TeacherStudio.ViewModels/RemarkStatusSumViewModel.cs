/*
 * Presents one remark status for one student in one course: its title, its icon, and how many
 * attendance remarks of that status were recorded, optionally as a share of all appointments. Init
 * must run before any property is read, because every getter dereferences _remarkStatus. The sums
 * are requested from the data service on every read and are not stored.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System;
using System.Linq;

namespace DrateTo.TeacherStudio.ViewModels {
    public class RemarkStatusSumViewModel : ObservableObject {
        private RemarkStatus _remarkStatus;
        private IDataService _dataService;
        private Student _student;
        private CourseMembership _courseMembership;
        private IRequestScopeFactory _requestScopeFactory;
        private int _allAppointmentsCount;

        public RemarkStatusSumViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory) {
            _dataService = dataService;
            _requestScopeFactory = requestScopeFactory;
        }

        public void Init(int allAppointmentsCount, Student student, CourseMembership courseMembership, RemarkStatus remarkStatus) {
            _student = student;
            _remarkStatus = remarkStatus;
            _courseMembership = courseMembership;
            _allAppointmentsCount = allAppointmentsCount;
        }

        public bool HasIcon {
            get {
                return !String.IsNullOrEmpty(_remarkStatus.icon);
            }
        }

        public string Title {
            get {
                return _remarkStatus.title;
            }
        }

        /// <summary>
        /// Queries the data service anew on each read.
        /// </summary>
        public int RemarkStatusSum {
            get {
                return _dataService.GetAttendanceRemarksSum(_student, _courseMembership, _remarkStatus);
            }
        }

        public string SumWithPercentString {
            get {
                var remarkSumCount = _dataService.GetAttendanceRemarksSum(_student, _courseMembership, _remarkStatus);
                // Multiplying by 100 in decimal before dividing keeps the fraction, and the result
                // is rounded to a whole number away from zero. For example, 3 of 8 gives 37.5,
                // which becomes "3 ( 38% )".
                if (remarkSumCount > 0 && _allAppointmentsCount > 0) {
                    var percent = Decimal.Round((remarkSumCount * 100m) / _allAppointmentsCount, MidpointRounding.AwayFromZero);
                    // Shows only the count when the share rounds to zero. For example, 1 of 300 is
                    // about 0.33%, so the text is "1".
                    if (percent == 0)
                        return remarkSumCount.ToString();

                    return $"{remarkSumCount} ( {percent}% )";
                } else {
                    return "0";
                }
            }
        }

        public string IconPath {
            get {
                // Creates a remark status model with null arguments only to reach its Icons list.
                // A missing icon id yields a null path.
                var remarkStatusModel = _requestScopeFactory.CreateRemarkStatus(null,null);

                var icon = remarkStatusModel.Icons.SingleOrDefault((statusIcon) =>
                    statusIcon.Id == _remarkStatus.icon);

                return icon?.Icon;
            }
        }

        public bool ShowInAttendance {
            get {
                return _remarkStatus.showInAttendance;
            }
        }
    }
}

/*
 * Orders student performance view models by passing each comparison of their Student values to
 * StudentHelper.Compare with fixed settings.
 */
using System.Collections.Generic;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentPerformanceViewModelComparer: IComparer<StudentPerformanceViewModel> {
        
        private bool _sortByFirstName;
        private bool _sortByIdFirst;
        private GenderSortingStrategy _genderSortingStrategy;
        
        /// <summary>
        /// Settings are stored once, so every Compare in a sort uses the same rules.
        /// </summary>
        public StudentPerformanceViewModelComparer(bool sortByFirstName, bool sortByIdFirst, GenderSortingStrategy genderSortingStrategy) {
            this._sortByFirstName = sortByFirstName;
            this._sortByIdFirst = sortByIdFirst;
            this._genderSortingStrategy = genderSortingStrategy;
        }
        
        
        /// <summary>
        /// Both arguments must be non-null, since Student is read from each.
        /// </summary>
        public int Compare(StudentPerformanceViewModel x, StudentPerformanceViewModel y) {
            return StudentHelper.Compare(x.Student, y.Student, _sortByFirstName, _sortByIdFirst, _genderSortingStrategy);
        }
    }
}

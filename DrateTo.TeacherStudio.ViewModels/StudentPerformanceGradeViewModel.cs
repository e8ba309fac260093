/*
 * A view model for one grading criterion of one student in a course, producing the text, colours
 * and visibility of a grade cell. The constructor takes the services, and Init must run before any
 * property is read, because most getters dereference the course, criterion or parent reference it
 * sets. DisplayGrade computes the cumulative grade through the parent's shared GradeCache and
 * caches the result as text. UpdateGradingRecord writes a changed record back into that cache,
 * clears the cached text and raises change notifications so bindings re-read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentPerformanceGradeViewModel : ObservableObject
    {
        private Course? _course;
        private GradingCriteria? _gradingCriteria;
        private GradingRecord? _gradingRecord;
        private GradingSystemEnum _gradingSystem;
        private GradingKey _gradingKey;
        private IDataService _dataService;
        private CourseMembership? _courseMembership;
        /// <summary>
        /// Held weakly so the child does not keep the parent view model alive; when the parent is
        /// gone, grade computation and cache updates are skipped.
        /// </summary>
        private WeakReference<StudentPerformanceViewModel>? _parent;
        private ITeacherStudioSettingsService? _settingsService;
        /// <summary>
        /// Cached grade text; null or empty means it has not been computed yet, and "-" means no
        /// grade.
        /// </summary>
        private string _displayGrade;

        public StudentPerformanceGradeViewModel(IDataService dataService, ITeacherStudioSettingsService settingsService)
        {
            _dataService = dataService;
            _settingsService = settingsService;
        }

        public void Init(StudentPerformanceViewModel parent, Course course, CourseMembership courseMembership, GradingCriteria gradingCriteria, GradingRecord? gradingRecord, GradingKey gradingKey)
        {
            _parent = new WeakReference<StudentPerformanceViewModel>(parent);
            _course = course;
            _courseMembership = courseMembership;
            _gradingCriteria = gradingCriteria;
            _gradingRecord = gradingRecord;
            // The grading system is resolved once here from the criterion and reused for
            // computing, rounding and formatting grades.
            _gradingSystem = _gradingCriteria.gradingsystemFK.GetGradingSystem();
            _gradingKey = gradingKey;
        }

        public WeakReference<StudentPerformanceViewModel>? Parent => _parent;

        public Course? Course => _course;

        public CourseMembership? CourseMembership => _courseMembership;

        public GradingCriteria? GradingCriteria => _gradingCriteria;

        public GradingRecord? GradingRecord => _gradingRecord;

        public string Color
        {
            get
            {
                if (!string.IsNullOrEmpty(_course.courseColor))
                {
                    return _course.courseColor;
                }

                return "#FFFFFF";
            }
        }

        public double Opacity
        {
            // Levels 1 and 2 are fully opaque, level 3 is half, and level 4 or deeper is 0.3, so
            // criteria further down the level hierarchy are drawn fainter.
            get
            {
                if (_gradingCriteria.Level == 1)
                {
                    return 1;
                }
                else if (_gradingCriteria.Level == 2)
                {
                    return 1;
                }
                else if (_gradingCriteria.Level == 3)
                {
                    return 0.5;
                }
                else if (_gradingCriteria.Level >= 4)
                {
                    return 0.3;
                }
                else
                {
                    return 1.0 / _gradingCriteria.Level;
                }
            }
        }

        public string DisplayTitle
        {
            get
            {
                return _gradingCriteria.title;
            }
        }

        public string DisplayGrade
        {
            // The grade is computed only while the cached text is null or empty. If the parent has
            // been collected, whatever is cached is returned unchanged, which may be null.
            get
            {
                if (string.IsNullOrEmpty(_displayGrade))
                {
                    StudentPerformanceViewModel? parent = null;
                    if (_parent.TryGetTarget(out parent))
                    {
                        RoundingBehavior roundingBehavior = _settingsService.GetRoundingBehavior();
                        double gradeDouble = _gradingSystem.GetCumulativeGrade(_courseMembership, _gradingCriteria, true, parent.GradeCache, (GradeCalculationBehavior)_settingsService.GradeCalculationBehavior, roundingBehavior, _gradingKey);
                        // Negative infinity and double.MinValue from the cumulative calculation
                        // both mean there is no grade to show.
                        if (gradeDouble == double.NegativeInfinity || gradeDouble == double.MinValue)
                        {
                            _displayGrade = "-";
                        }
                        else
                        {
                            // The rounding setting is applied both inside the cumulative
                            // calculation and here, where the value becomes an integer grade
                            // before being formatted.
                            int gradeInteger = _gradingSystem.GetRoundedGrade(gradeDouble, roundingBehavior);
                            _displayGrade = _gradingSystem.GetDisplayValue(gradeInteger);
                        }

                        return _displayGrade;
                    }
                }

                return _displayGrade;
            }
        }

        public bool IsOverwritten
        {
            get
            {
                // Only a category criterion that has a record with a grade set counts as
                // overwritten.
                if (_gradingCriteria != null && _gradingCriteria.isCategory && _gradingRecord != null)
                {
                    return _gradingRecord.grade.HasValue;
                }
                else
                {
                    return false;
                }
            }
        }

        public string GradeColor
        {
            get
            {
                if (!IsOverwritten)
                {
                    return "#5C5B58";
                }
                else
                {
                    return _course.courseColor;
                }
            }
        }

        public bool IsVisible
        {
            get
            {
                // Rows whose grade shows "-" are always hidden; unless ShowAllGrades is on, only
                // categories are shown at all.
                if (_settingsService.ShowAllGrades)
                {
                    return DisplayGrade != "-";
                }
                else
                {
                    return _gradingCriteria.isCategory && DisplayGrade != "-";
                }
            }
        }

        public void UpdateIsVisible()
        {
            OnPropertyChanged(nameof(IsVisible));
        }

        public void ResetDisplayGrade()
        {
            // Clears the cache without raising a notification; the new text is computed at the
            // next read of DisplayGrade.
            _displayGrade = string.Empty;
        }

        public void UpdateGradingRecord(GradingRecord? gradingRecord)
        {
            _gradingRecord = gradingRecord;
            StudentPerformanceViewModel? parent = null;
            // The cache entry is located by matching its criterion id against the new record's
            // gradingcriteriaFK. If nothing matches, SingleOrDefault yields a default tuple whose
            // Item2 is null.
            if (_parent.TryGetTarget(out parent))
            {
                (GradingCriteria, GradingRecord?, GradingKey?) gradeCacheCriteriaPair = parent.GradeCache.SingleOrDefault(g => g.Item1 != null && g.Item1.id == _gradingRecord?.gradingcriteriaFK);
                if (gradeCacheCriteriaPair.Item2 is null)
                {
                    // The tuple is a value type, so this changes only the local copy; the loop
                    // below writes it back by index, and only if the cache is an IList.
                    gradeCacheCriteriaPair.Item2 = gradingRecord;
                    if (parent.GradeCache is IList<(GradingCriteria, GradingRecord?, GradingKey?)> gradeCacheList)
                    {
                        for (int i = 0; i < gradeCacheList.Count; i++)
                        {
                            if (gradeCacheList[i].Item1 != null && gradeCacheList[i].Item1.id == _gradingRecord?.gradingcriteriaFK)
                            {
                                gradeCacheList[i] = gradeCacheCriteriaPair;
                            }
                        }
                    }
                }
                else
                {
                    // When a record already exists in the cache, its grade, remark and points are
                    // copied over from the new record instead of replacing the tuple.
                    gradeCacheCriteriaPair.Item2.grade = gradingRecord?.grade;
                    gradeCacheCriteriaPair.Item2.remark = gradingRecord.remark;
                    gradeCacheCriteriaPair.Item2.Points = gradingRecord.Points;
                }
            }

            // The cached text is cleared before the notifications, so bound readers recompute
            // DisplayGrade from the updated cache.
            _displayGrade = string.Empty;
            OnPropertyChanged(nameof(DisplayTitle));
            OnPropertyChanged(nameof(DisplayGrade));
            OnPropertyChanged(nameof(IsOverwritten));
        }
    }
}

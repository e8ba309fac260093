/*
 * Wraps one grading criteria aggregate for display in a course's detail pane. Title, description
 * and grading key name are read straight from the aggregate. Child nodes become view models of the
 * same type on first read. Init must run before any property is read, since every property goes
 * through the aggregate it stores. The stored course is not read here; it is only handed on to
 * each child.
 */
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>One node of a term's grading setup, with its child nodes.</summary>
    public class CourseDetailGradingCategoryViewModel : ObservableObject
    {
        private readonly IDataService _dataService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private Course _course;
        private GradingCriteriaAggregate _gradingCriteria;
        private List<CourseDetailGradingCategoryViewModel> _children;

        public CourseDetailGradingCategoryViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
        {
            _dataService = dataService;
            _requestScopeFactory = requestScopeFactory;
        }

        public void Init(Course course, GradingCriteriaAggregate gradingCriteria)
        {
            _course = course;
            _gradingCriteria = gradingCriteria;
        }

        public GradingCriteria GradingCriteria => _gradingCriteria.GradingCriteria;

        public string Name => GradingCriteria.title;

        public string Description => GradingCriteria.description;

        public bool HasDescription => !string.IsNullOrEmpty(Description);

        public bool HasNoDescription => !HasDescription;

        /// <summary>Only grades (not categories) are graded through a grading key.</summary>
        public bool CanHaveGradingKey => !GradingCriteria.isCategory;

        /// <summary>
        /// Null when the criteria does not use a grading key, or when the data service returns no
        /// key for it. The key is looked up again on each read.
        /// </summary>
        public string GradingKeyName => GradingCriteria.UsesGradingKey ? _dataService.GetGradingKey(GradingCriteria)?.name : null;

        /// <summary>
        /// Built once on first read, with one view model per child aggregate in the same order, and
        /// then cached. Later changes to the aggregate's children are not picked up.
        /// </summary>
        public List<CourseDetailGradingCategoryViewModel> Children => _children ??=
            _gradingCriteria.Children
                .Select(child => _requestScopeFactory.CreateCourseDetailGradingCategory(_course, child))
                .ToList();
    }
}

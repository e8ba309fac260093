/*
 * Turns a term's grading tree into its top-level category view models. Init stores the tree
 * aggregate. Categories then builds one category view model per child of the root, handing each
 * the tree's course so the whole subtree below it shares that course.
 */
using System.Collections.Generic;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>The grading setup of one term: the top categories of its grading tree.</summary>
    public class CourseDetailGradingTreeViewModel : ObservableObject
    {
        private readonly IRequestScopeFactory _requestScopeFactory;
        private CourseGradingTreeAggregate _gradingTree;
        private List<CourseDetailGradingCategoryViewModel> _categories;

        public CourseDetailGradingTreeViewModel(IRequestScopeFactory requestScopeFactory)
        {
            _requestScopeFactory = requestScopeFactory;
        }

        public void Init(CourseGradingTreeAggregate courseGradingTreeAggregate)
        {
            _gradingTree = courseGradingTreeAggregate;
        }

        /// <summary>
        /// A tree without a root yields an empty list instead of failing. The list is cached, so
        /// rereading the tree needs a new view model, which is how UpdateGradingSetup in the term
        /// view model does it.
        /// </summary>
        public List<CourseDetailGradingCategoryViewModel> Categories => _categories ??=
            (_gradingTree.GradingRoot?.Children ?? new List<GradingCriteriaAggregate>())
                .Select(child => _requestScopeFactory.CreateCourseDetailGradingCategory(_gradingTree.Course, child))
                .ToList();
    }
}

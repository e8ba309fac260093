using System.Linq;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ViewModels;

namespace DrateTo.TeacherApp.ViewModels
{
    /// <summary>
    /// Builds the tree, category and edit view models together from one request scope factory.
    /// </summary>
    public class LegacyViewModelsHelper
    {
        private readonly IRequestScopeFactory _requestScopeFactory;

        public LegacyViewModelsHelper(IRequestScopeFactory requestScopeFactory)
        {
            _requestScopeFactory = requestScopeFactory;
        }

        // Inflates legacy grading view models that are adapted to this environment,
        // since grading is modelled there already.

        /// <summary>
        /// The grading categories in this tree can't distinguish one grading category from another, particularly with
        /// with regards to dynamically generated "Final Score" grading category, which is indistinguishable from a regular
        /// grading category (hence calling this method "GetLegacy...").
        /// </summary>
        public (
            GradingTreeViewModel GradingTree,
            GradingCategoryViewModel GradingCategory,
            EditGradingCategoryViewModel Edit
        ) GetLegacyViewModels(Course course, GradingCriteria gradingCriteria)
        {
            // The tree is built first because both edit view models are created against it.
            var gradingTree = _requestScopeFactory.CreateGradingTreeEdit(course, false, GradingMode.Tree, null, null);
            // Final-score criteria have no category to look up in the tree, so the returned
            // category is null and callers must check it.
            if (gradingCriteria.IsFinalScore())
            {
                var edit = _requestScopeFactory.CreateFinalScoreEdit(gradingCriteria, course, gradingTree, null, null);
                return (gradingTree, null, edit);
            }
            else
            {
                // Single throws when no category, or more than one, matches gradingcriteriaFK, so
                // the tree must hold exactly one match.
                var gradingCategory = gradingTree
                    .AllGradingCategoriesFlat
                    .Where(g => g.GradingCriteria.id == gradingCriteria.gradingcriteriaFK)
                    .Single();

                var edit = _requestScopeFactory.CreateGradingCategoryEdit(gradingCriteria, course, gradingTree, gradingCategory, null, null);
                return (gradingTree, gradingCategory, edit);
            }
        }
    }
}

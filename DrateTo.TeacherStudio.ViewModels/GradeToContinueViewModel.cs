/*
 * Presents one ContinueGradeAggregate for display: a title from its grading criteria, a
 * graded-count sentence and a breadcrumb path built from its grading tree. Init must supply the
 * aggregate before any property is read.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

public class GradeToContinueViewModel: ObservableObject
{
  private ContinueGradeAggregate _continueGradeAggregate;
  private string _displayGradePath;

  public GradeToContinueViewModel()
  {
  }

  public void Init(ContinueGradeAggregate continueGradeAggregate)
  {
    _continueGradeAggregate = continueGradeAggregate;
  }

  public string DisplayTitle => _continueGradeAggregate.GradingCriteria.title;

  public string DisplayStudentsGradedText
  {
    get
    {
      // For example, with Students 25 and MissingStudents 5, the result is 20, and the resource
      // text is formatted with 20 and 25.
      var studentsGraded = _continueGradeAggregate.Students - _continueGradeAggregate.MissingStudents;
      return string.Format(Resources.StudentsAlreadyGraded, studentsGraded, _continueGradeAggregate.Students);
    }
  }

  public ContinueGradeAggregate ContinueGradeAggregate=> _continueGradeAggregate;

  public string DisplayGradePath
  {
    get
    {
      if (!string.IsNullOrEmpty(_displayGradePath))
      {
        return _displayGradePath;
      }

      // Walks GradingTree from its last entry to its first, putting " > " between entries and
      // leaving out titles of final-score levels. The result is cached once it is non-empty.
      for (var index = _continueGradeAggregate.GradingTree.Count - 1; index >= 0; index--)
      {
        var level = _continueGradeAggregate.GradingTree[index];
        if (!string.IsNullOrEmpty(_displayGradePath))
        {
          _displayGradePath += " > ";
        }

        if (!level.IsFinalScore())
        {
          _displayGradePath += level.title;
        }
      }

      return _displayGradePath;
    }
  }
}

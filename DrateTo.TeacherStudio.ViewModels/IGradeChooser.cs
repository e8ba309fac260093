/*
 * Contract for setting a grade or points asynchronously, editing and saving a remark, and stepping
 * between grades.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;

namespace DrateTo.TeacherStudio.ViewModels
{
    public interface IGradeChooser
    {
        string Remarks { get; }

        string EditRemark { get; set; }

        RelayCommand SaveRemarkCommand { get; }

        Task SetGrade(int? grade);

        Task SetPoints(float? points);
        
        void GoToNextGrade();

        void GoToPreviousGrade();
    }
}

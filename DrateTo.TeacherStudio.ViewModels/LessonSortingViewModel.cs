/*
 * An empty sorting view model that fills the ISorting type argument of the lessons master-detail
 * view model; it adds no members.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels;

public class LessonSortingViewModel : ObservableObject, ISorting
{
}

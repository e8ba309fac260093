using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The sort options of the courses master-detail list; it keeps the list it sorts.
/// </summary>
public class CourseSortingViewModel : ObservableObject, ISorting
{
    private IMasterDetail _masterDetail;

    public void Init(IMasterDetail masterDetail)
    {
        _masterDetail = masterDetail ?? throw new ArgumentNullException(nameof(masterDetail));
    }

    public IMasterDetail MasterDetail => _masterDetail;
}

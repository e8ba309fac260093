using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// One facet (tab) of a FacetteListViewModel, e.g. a lesson's attendances, grades, lesson plan or
/// preparations. The list loads each facet once and tells it about every change of the selected
/// item.
/// </summary>
public abstract class FacetteItemViewModel : ObservableRecipient
{
    bool _isLoaded;

    public bool IsLoaded
    {
        get => _isLoaded;
        protected set => SetProperty(ref _isLoaded, value);
    }

    /// <summary>
    /// Loads the facet's content; sets IsLoaded when done.
    /// </summary>
    public abstract Task LoadAsync();

    /// <summary>
    /// Called by the list after its selected item changed (also with null).
    /// </summary>
    public virtual void UpdateSelectedItem(Model? selectedItem)
    {
    }
}

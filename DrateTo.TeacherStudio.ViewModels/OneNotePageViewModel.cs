/*
 * Wraps a OneNote page for display, exposing its id, level, a selection flag that raises change
 * notifications and a title with a localized fallback.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

public class OneNotePageViewModel : ObservableObject
{
    private IOneNoteService _oneNoteService;
    private OneNotePage _page;
    private bool _isSelected;

    private string _previewImage = string.Empty;

    public OneNotePageViewModel(IOneNoteService oneNoteService)
    {
        _oneNoteService = oneNoteService;
    }

    public void Init(OneNotePage page)
    {
        _page = page;

        // The returned task is not awaited, so Init returns without waiting for it.
        LoadPagePreview();
    }

    public int PageLevel => _page.Level;

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public OneNotePage Page => _page;

    public string DisplayName
    {
        get
        {
            // A null or empty title is shown as Resources.OneNotePageWithoutTitle.
            if (string.IsNullOrEmpty(_page.Title))
            {
                return Resources.OneNotePageWithoutTitle;
            }

            return _page.Title;    
        }
    }

    public string Id => _page.Id;
    
    /// <summary>
    /// Exposes _previewImage, which starts as an empty string and is not assigned anywhere in this
    /// class.
    /// </summary>
    public string PreviewImage => _previewImage;

    private async Task LoadPagePreview()
    {
        await Task.Yield();
    }
}

using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Holds one file attached to a OneNote page. Only IRequestScopeFactory.CreateOneNoteFileTag
/// creates it; no view binds it yet.
/// </summary>
public class OneNoteFileTagViewModel : ObservableRecipient
{
    public void Init(OneNoteFileTag file)
    {
        File = file;
    }

    public OneNoteFileTag File { get; private set; } = null!;
}

using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Dialog for a new email entry of a student; the caller saves with SaveChanges after the dialog
/// closed with the primary button.
/// </summary>
public class AddEmailContactInfoViewModel : AddContactInfoViewModel
{
    public AddEmailContactInfoViewModel(IDataService dataService, ICommandService commandService)
        : base(dataService, commandService)
    {
    }

    public override string Title => Resources.AddEmail;

    public override string ContentPlaceHolder => Resources.EmailWatermark;

    public override string Image => "\xe715";

    /// <summary>
    /// Saving is left to SaveChanges, which the caller awaits.
    /// </summary>
    protected override void PrimaryButtonCommandExecute()
    {
    }

    public async Task SaveChanges()
    {
        await CommandService.AddEmail(Student.id, Name, Content);
    }
}

using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Dialog for a new phone entry of a student; the caller saves with SaveChanges after the dialog
/// closed with the primary button.
/// </summary>
public class AddPhoneContactInfoViewModel : AddContactInfoViewModel
{
    public AddPhoneContactInfoViewModel(IDataService dataService, ICommandService commandService)
        : base(dataService, commandService)
    {
    }

    public override string Title => Resources.AddPhone;

    public override string ContentPlaceHolder => Resources.PhoneWatermark;

    public override string Image => "\xe717";

    /// <summary>
    /// Saving is left to SaveChanges, which the caller awaits.
    /// </summary>
    protected override void PrimaryButtonCommandExecute()
    {
    }

    public async Task SaveChanges()
    {
        await CommandService.AddPhone(Student.id, Name, Content);
    }
}

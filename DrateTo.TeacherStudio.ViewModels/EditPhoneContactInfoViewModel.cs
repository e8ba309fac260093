using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Dialog for changing or deleting a phone entry; the caller saves with SaveChanges after the
/// dialog closed with the primary button, and reads the changed Contact.
/// </summary>
public class EditPhoneContactInfoViewModel : EditContactInfoViewModel
{
    public EditPhoneContactInfoViewModel(IDataService dataService, IContentDialogService contentDialogService, ICommandService commandService)
        : base(dataService, contentDialogService, commandService)
    {
    }

    public override string Title => Resources.EditPhone;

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
        Contact = await CommandService.ChangePhone(Contact.id, Name, Content);
    }

    /// <summary>
    /// Delete removes the entry and tells the contact lists to reload.
    /// </summary>
    protected override async void SecondaryButtonCommandExecute()
    {
        await CommandService.DeleteContact(Contact.id);
        Messenger.Send(new ContactInfoDeletedMessage());
    }
}

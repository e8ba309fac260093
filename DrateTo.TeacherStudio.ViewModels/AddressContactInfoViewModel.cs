/*
 * Shows a student's address as one row of contact information. On mobile platforms the map service
 * can search for the address. The address can be edited through an input text dialog whose result
 * is saved through the command service. Init must run before Content is read or the edit command
 * runs, because both dereference the stored student.
 */
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;

namespace DrateTo.TeacherStudio.ViewModels;

public class AddressContactInfoViewModel : ContactInfoViewModel
{
    private readonly IMapService _mapService;
    private readonly IPlatformService _platformService;
    private Student _student;

    public AddressContactInfoViewModel(IMapService mapService,
        IContentDialogService contentDialogService, IDataService dataService,
        IRequestScopeFactory requestScopeFactory,
        ICommandService commandService,
        IPlatformService platformService)
        : base(contentDialogService, dataService, requestScopeFactory, commandService)
    {
        _mapService = mapService;
        _platformService = platformService;
    }

    public void Init(Student student)
    {
        // Rejecting null here lets Content and the edit command dereference _student without their
        // own checks.
        _student = student ?? throw new ArgumentNullException("student");
    }

    public override string Name => Resources.Address;

    /// <summary>
    /// Shows "?" when the student has no address, so Content is never empty once Init has run.
    /// </summary>
    public override string Content => !string.IsNullOrEmpty(_student.address) ? _student.address : "?";

    public override string Image => "\xE707";


    protected override bool CanExecuteContactInfoCommand()
    {
        // RelayCommand calls this when the view asks whether the command can run. On non-mobile
        // platforms the map action stays disabled.
        return _platformService.IsMobile && !string.IsNullOrEmpty(Content);
    }

    protected override async void ExecuteContactInfoCommandExecuteAsync()
    {
        await _mapService.Search(Content).ConfigureAwait(false);
    }


    protected override async void EditContactInfoCommandExecute()
    {
        // The dialog is prefilled with the current address, or with an empty string when there is
        // none. It returns both the dialog result and the entered text.
        var (result, input) = await ContentDialogService.ShowInputTextDialog(
            Resources.EditAddress,
            Resources.EditStudentAddress,
            Resources.Save,
            Resources.Cancel,
            true,
            _student.address ?? string.Empty);

        // Only the primary button (Save) applies the change; Cancel leaves the student untouched.
        if (result == DialogResult.Primary)
        {
            // The student returned by ChangeAddress replaces the local copy. Raising
            // PropertyChanged for Content then makes the bound view re-read the new address.
            _student = await CommandService.ChangeAddress(_student.id, input);
            OnPropertyChanged(nameof(Content));
        }
    }
}

/*
 * Dialog view model for editing an existing contact. Init copies the contact's name and content
 * into editable fields. Save stays enabled only while those fields differ from the stored contact,
 * Delete is the secondary button and Close the tertiary one. Primary is the default button.
 * Subclasses supply what the buttons do by overriding the command methods.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;

namespace DrateTo.TeacherStudio.ViewModels;

public class EditContactInfoViewModel : ContentDialogViewModelBase
{
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private readonly IContentDialogService _contentDialogService;

    private Contact _contact;
    private string _name;
    private string _content;

    public EditContactInfoViewModel(IDataService dataService, IContentDialogService contentDialogService, ICommandService commandService)
    {
        _dataService = dataService;
        _contentDialogService = contentDialogService;
        _commandService = commandService;
    }
    public void Init(Contact contact)
    {
        // Init must run before the dialog evaluates CanPrimaryButtonExecute, because that method
        // reads _contact.
        _contact = contact ?? throw new ArgumentNullException("contact can't be null");
        // Assigning the fields directly bypasses the setters, so no change notification or
        // can-execute refresh is raised. Both fields start equal to the contact, so Save starts
        // disabled.
        _name = _contact.contactName;
        _content = _contact.contactContent;
    }


    protected ICommandService CommandService => _commandService;
    protected IDataService DataService => _dataService;
    protected IContentDialogService ContentDialogService => _contentDialogService;

    /// <summary>
    /// Replacing the contact through this setter neither resets Name and Content nor refreshes the
    /// Save button's state.
    /// </summary>
    public Contact Contact
    {
        get => _contact;
        set => _contact = value;
    }

    public virtual string ContentPlaceHolder => string.Empty;

   
    public override ContentDialogButton DefaultButton => ContentDialogButton.Primary;
    public override string DataTemplate => "EditContactInfoTemplate";
    public string Name
    {
        get => _name;
        set
        {
            if (SetProperty(ref _name, value))
                PrimaryButtonRaiseCanExecuteChanged();
        }
    }

    public string Content
    {
        get => _content;
        set
        {
            if (SetProperty(ref _content, value))
                PrimaryButtonRaiseCanExecuteChanged();
        }
    }

    public virtual string Image => string.Empty;

    public override string PrimaryButtonText => Resources.Save;

    public override string SecondaryButtonText => Resources.Delete;

    public override string TertiaryButtonText => Resources.Close;

    protected override void PrimaryButtonCommandExecute()
    {
        throw new NotImplementedException();
    }

    protected override bool CanPrimaryButtonExecute()
    {
        // Uses ordinal string comparison against the stored contact. For example, with contactName
        // "Mom", typing "Mom " enables Save and typing "Mom" again disables it. Empty values are
        // not rejected.
        return _contact.contactName != Name || _contact.contactContent != Content;
    }


    private ICommand _secondaryButtonCommand;
    /// <summary>
    /// Replaces the base command with one bound to the virtual method below. It is created lazily
    /// and cached so the Delete button keeps one instance.
    /// </summary>
    public override ICommand SecondaryButtonCommand =>
        _secondaryButtonCommand ?? (_secondaryButtonCommand = new RelayCommand(SecondaryButtonCommandExecute));

    protected virtual void SecondaryButtonCommandExecute()
    {
        throw new NotSupportedException();
    }

    private ICommand _tertiaryButtonCommand;
    /// <summary>
    /// The tertiary Close command is created lazily and cached in the same way.
    /// </summary>
    public override ICommand TertiaryButtonCommand =>
        _tertiaryButtonCommand ?? (_tertiaryButtonCommand = new RelayCommand(TertiaryButtonCommandExecute));

    /// <summary>
    /// Empty by default; subclasses may override it to react to Close.
    /// </summary>
    protected virtual void TertiaryButtonCommandExecute()
    {
       
    }

}

/*
 * Dialog view model for entering a name and content pair as new contact information for a student.
 * Init must be called with the student before the dialog is used, and subclasses reach that
 * student through the protected Student property. Each edit of Name or Content re-evaluates
 * whether the primary Add button is enabled. Cancel is the secondary button.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;

namespace DrateTo.TeacherStudio.ViewModels;

public class AddContactInfoViewModel : ContentDialogViewModelBase
{
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private string _name;
    private string _content;
    private Student _student;



    public AddContactInfoViewModel(IDataService dataService, ICommandService commandService)
    {
        _dataService = dataService;
        _commandService = commandService;
    }

    /// <summary>
    /// Stores the student with no null check, so Student stays null until this is called with a
    /// real instance.
    /// </summary>
    public void Init(Student student)
    {
        _student = student;
    }

    public ICommandService CommandService => _commandService;


    public IDataService DataService => _dataService;
    protected Student Student => _student;

    public virtual string ContentPlaceHolder => string.Empty;

    public override string SecondaryButtonText => Resources.Cancel;
    public override string DataTemplate => "AddContactInfoTemplate";

    public string Name
    {
        get => _name;
        set
        {
            // SetProperty returns true only when the value actually changes, so the Add button is
            // re-checked only on real edits.
            if (SetProperty(ref _name, value))
                RaisePrimaryButtonCanExecuteChanged();
        }
    }

    public string Content
    {
        get => _content;
        set
        {
            if (SetProperty(ref _content, value))
                RaisePrimaryButtonCanExecuteChanged();
        }
    }

    public virtual string Image => string.Empty;

    public override string PrimaryButtonText => Resources.Add;


    protected override void PrimaryButtonCommandExecute()
    {
        throw new System.NotImplementedException();
    }

    protected override bool CanPrimaryButtonExecute()
    {
        // Both fields must be non-empty, and whitespace counts as filled. For example, Name
        // "Phone" with Content "" gives false, and Name "Phone" with Content " " gives true.
        return !string.IsNullOrEmpty(_name) && !string.IsNullOrEmpty(_content);
    }




}

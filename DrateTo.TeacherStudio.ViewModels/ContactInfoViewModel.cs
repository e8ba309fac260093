/*
 * Base for one row of a student's contact information. It exposes a name, content and icon for
 * binding, plus two lazily created relay commands: one acts on the information and one edits it.
 * Subclasses supply the behaviour by overriding the protected virtual methods. Services are
 * injected through the constructor and reach subclasses through protected properties.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ICommandService = DrateTo.TeacherStudio.ServiceInterfaces.ICommandService;

namespace DrateTo.TeacherStudio.ViewModels;

public class ContactInfoViewModel : ObservableObject
{
    private readonly IContentDialogService _contentDialogService;
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;

    private readonly IRequestScopeFactory _requestScopeFactory;

    public ContactInfoViewModel(IContentDialogService contentDialogService, IDataService dataService,
        IRequestScopeFactory requestScopeFactory, ICommandService commandService)
    {
        _contentDialogService = contentDialogService;
        _dataService = dataService;
        _requestScopeFactory = requestScopeFactory;
        _commandService = commandService;
    }

    protected ICommandService CommandService => _commandService;
    protected IContentDialogService ContentDialogService => _contentDialogService;
    protected IDataService DataService => _dataService;
    protected IRequestScopeFactory RequestScopeFactory => _requestScopeFactory;

    /// <summary>
    /// Name, Content and Image default to empty strings; subclasses override them to describe a
    /// concrete kind of contact information.
    /// </summary>
    public virtual string Name => string.Empty;

    public virtual string Content => string.Empty;

    public virtual string Image => string.Empty;

    private RelayCommand _executeContactInfoCommand;
    /// <summary>
    /// Created on first access and cached, so every binding shares one command instance.
    /// RelayCommand asks CanExecuteContactInfoCommand whenever the view queries it.
    /// </summary>
    public RelayCommand ExecuteContactInfoCommand => _executeContactInfoCommand ?? (_executeContactInfoCommand = new RelayCommand(ExecuteContactInfoCommandExecuteAsync, CanExecuteContactInfoCommand));

    /// <summary>
    /// The base class always allows the action; subclasses narrow it, for example to a platform or
    /// to non-empty content.
    /// </summary>
    protected virtual bool CanExecuteContactInfoCommand() => true;
    protected virtual async void ExecuteContactInfoCommandExecuteAsync()
    {
        throw new NotImplementedException();
    }

    private RelayCommand _editContactInfoCommand;
    /// <summary>
    /// No can-execute predicate is given, so the edit command is always enabled.
    /// </summary>
    public RelayCommand EditContactInfoCommand => _editContactInfoCommand ?? (_editContactInfoCommand = new RelayCommand(EditContactInfoCommandExecute));

    protected virtual async void EditContactInfoCommandExecute()
    {
        throw new NotImplementedException();
    }
}

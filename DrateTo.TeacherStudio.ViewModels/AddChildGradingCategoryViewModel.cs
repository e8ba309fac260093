/*
 * Builds a new child grading category under a parent category. Init checks that the given criteria
 * is a category and sets the default weight. Each title change re-evaluates ConfirmCommand.
 * Confirming stores the category through the command service, replaces GradingCriteria with the
 * stored result, builds an editor for it, sends that editor on a message channel and then asks the
 * creation flyout to close. Title, Description and Weight are held in this class's own fields
 * rather than in the base class.
 */
using System;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels.Messages;

namespace DrateTo.TeacherStudio.ViewModels;

public class AddChildGradingCategoryViewModel(
    IDataService dataService,
    ITeacherStudioSettingsService settingsService,
    IPlatformService platformService,
    IContentDialogService contentDialogService,
    IRequestScopeFactory requestScopeFactory,
    ICommandService commandService)
    : GradingCategoryViewModel(dataService, settingsService, contentDialogService, requestScopeFactory, commandService)
{
    private readonly IPlatformService _platformService = platformService;

    private RelayCommand _confirmCommand;

    private string _description;

    private string _title;

    private int _weight;

    public override void Init(GradingCriteria gradingCriteria, Course course, GradingTreeViewModel tree,
        GradingCategoryViewModel parent, Appointment appointment, Student student)
    {
        base.Init(gradingCriteria, course, tree, parent, appointment, student);
        // The check runs after the base Init has stored its state, so any criteria that is not a
        // category is rejected with NotSupportedException.
        if (gradingCriteria.isCategory != true)
            throw new NotSupportedException("GradingCriteria without IsCategory in AddChildGradingCategoryViewModel");

        // A confirmed category has a weight of 1 unless the user changes it.
        Weight = 1;
    }

    public override string Title
    {
        get => _title;
        set
        {
            SetProperty(ref _title, value);
            // Re-evaluating the command after each title change enables Confirm once the title is
            // non-empty and disables it again when the title is cleared.
            ConfirmCommand.NotifyCanExecuteChanged();
        }
    }

    public override string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    public override int? Weight
    {
        get => _weight;
        set => SetProperty(ref _weight, value.Value);
    }

    /// <summary>
    /// Parent must already be set by Init, because the header formats the parent's display title
    /// into the localized text.
    /// </summary>
    public string HeaderTitle => string.Format(Resources.CreateGradingCategory, Parent!.DisplayTitle);

    public RelayCommand ConfirmCommand => _confirmCommand ??= new RelayCommand(ConfirmCommandExecute, CanConfirmCommand);

    private bool CanConfirmCommand()
    {
        return !string.IsNullOrEmpty(Title);
    }

    private async void ConfirmCommandExecute()
    {
        // The result replaces the criteria passed to Init, so the editor built next points at the
        // stored category.
        GradingCriteria =
            await CommandService.AddGradingCategory(_course!.id, Parent!.GradingCriteria!.id, Title, Description,
                Weight!.Value);
        var editor = RequestScopeFactory.CreateGradingCategoryEdit(GradingCriteria, Course, Tree, Parent, null, null);
        // The editor is sent before the close request, and the token strings must match the ones
        // the recipients registered with.
        Messenger.Send(editor, "ChildGradingCategoryAdded");
        Messenger.Send(new CloseFlyoutMessage("CreateGradingCriteriaFlyout"), "CloseFlyout");
    }
}

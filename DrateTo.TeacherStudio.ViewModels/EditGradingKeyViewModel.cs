/*
 * Reuses the add-grading-key view model to edit an existing key. Init loads the key's name,
 * maximum points, percent flag and semicolon-separated minimums into the inherited state. Saving
 * sends them back under the key's id and original type, then announces the change. Init must run
 * first, since it is the only place the stored key is set.
 */
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class EditGradingKeyViewModel : AddGradingKeyViewModel
{
    private GradingKey _gradingKey;
    private Course _course;
    private readonly ICommandService _commandService;

    public EditGradingKeyViewModel(IDataService dataService, ICommandService commandService) : base(dataService,
        commandService)
    {
    }

    public void Init(Course course, GradingKey gradingKey)
    {
        if (course == null) throw new ArgumentNullException("Course is null");

        _course = course;
        if (gradingKey == null) throw new ArgumentNullException("Gradingkey is null");
        _gradingKey = gradingKey;

        base.Init(_course, _gradingKey.gradingSystemFK.GetGradingSystem());

        Name = _gradingKey.name;
        // A missing maximum is shown as 0.
        MaximumPoints = _gradingKey.maxPoints ?? 0;

        UsePercent = _gradingKey.usePercent;
        
        // Each invariant-culture entry sets the minimum of the grade at the same index, so
        // "0;50.5" fills the first two grades.
        var limitsMin = gradingKey.limits.Split(';');
        for (int i = 0; i < limitsMin.Length; i++)
        {
            PointGrades[i].Minimum = double.Parse(limitsMin[i], CultureInfo.InvariantCulture);
        }
        
    }


    public override string ConfirmDialogLabel => DrateTo.TeacherStudio.Localization.Resources.Save;
    /// <summary>
    /// The kind stays locked; points and limits are editable only in percent mode.
    /// </summary>
    public override bool CanChangeKind => false;
    public override bool CanChangePoints => UsePercent;
    public override bool CanChangeLimits => UsePercent;

    protected override async void SavePointsKeyCommandExecute()
    {
        // Minimums are joined in the same invariant, semicolon-separated form that Init parses.
        await CommandService.UpdateGradingKey(
            _gradingKey.id,
            Name,
            PointGrades.Select(pointGrade => pointGrade.Minimum.ToString(CultureInfo.InvariantCulture))
                .Aggregate((current, next) => current + ";" + next),
            MaximumPoints!.Value,
            UsePercent,
            (GradingKeyType)_gradingKey.type
        );

        // Sent only after the awaited update, so listeners see the saved key.
        Messenger.Send(new GradingKeysChangedMessage());
    }
}

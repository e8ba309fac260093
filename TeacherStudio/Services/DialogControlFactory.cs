using System;
using System.Collections.Generic;
using Avalonia.Controls;
using TeacherStudio.Controls;
using TeacherStudio.Views;

namespace TeacherStudio.Services;

/// <summary>
/// Creates a new content control for a dialog template name (e.g. "AddStudentTemplate") each time
/// it is asked; the dialog sets the data context. An unknown name throws.
/// </summary>
public class DialogControlFactory : IDialogControlFactory
{
    static readonly Dictionary<string, Func<Control>> ControlFactories = new()
    {
        { "AddStudentTemplate", () => new AddStudentControl() },
        { "DeleteStudentTemplate", () => new DeleteStudentControl() },
        { "RemoveStudentTemplate", () => new RemoveStudentControl() },
        { "EditStudentNameTemplate", () => new EditStudentNameView() },
        { "CancelAppointmentTemplate", () => new CancelAppointmentControl() },
        { "AcceptCancelDaysTemplate", () => new AcceptCancelDaysControl() },
        { "AddChecklistDialogTemplate", () => new AddChecklistDialogView() },
        { "AddTodoListDialogTemplate", () => new AddTodoListDialogView() },
        { "EditChecklistTemplate", () => new EditChecklistView() },
        { "AddAppointmentTemplate", () => new AddAppointmentControl() },
        { "AddLessonTemplate", () => new AddLessonControl() },
        { "EditAppointmentTitleNotesTemplate", () => new EditAppointmentTitleNotesControl() },
        { "EditAppointmentRuleTitleNotesTemplate", () => new EditAppointmentRuleTitleNotesControl() },
        { "EditAppointmentsTitleNotesTemplate", () => new EditAppointmentsTitleNotesControl() },
        { "RescheduleAppointmentTemplate", () => new RescheduleAppointmentControl() },
        { "ScheduleOptionsTemplate", () => new ScheduleOptionsView() },
        { "ConnectToCalendarTemplate", () => new ConnectToCalendarView() },
        { "ChooseCalendarsTemplate", () => new ChooseCalendarsView() },
        { "ChooseOneNotePageTemplate", () => new ChooseOneNotePageView() },
        { "WebDavLoginTemplate", () => new WebDavLoginView() },
        { "UpdateHistoryTemplate", () => new UpdateHistoryDialogControl() },
        { "FeedbackTemplate", () => new FeedbackControl() },
        { "EditCourseTemplate", () => new EditCourseControl() },
        { "DeleteCourseTemplate", () => new DeleteCourseControl() },
        { "AddCourseTemplate", () => new AddCourseControl() },
        { "ExportCourseToExcelTemplate", () => new ExportCourseToExcelView() },
        { "ContinueCourseTemplate", () => new ContinueCourseControl() },
        { "ChooseTermTemplate", () => new ChooseTermControl() },
        { "DeleteTermTemplate", () => new DeleteTermControl() },
        { "AddGradingKeyTemplate", () => new AddGradingKeyControl() },
        { "RemoveOverwrittenGradeTemplate", () => new RemoveOverwrittenGradeControl() },
        { "EditRemarkTemplate", () => new EditRemarkControl() },
        { "CreateGradingCriteriaTemplate", () => new CreateGradingCriteriaControl() },
        { "EditFinalScoreTemplate", () => new EditFinalScoreControl() },
        { "EditGradingCriteriaTemplate", () => new EditGradingCriteriaControl() },
        { "EditAttendanceTemplate", () => new EditAttendanceControl() },
        { "EditAttendanceRemarkTemplate", () => new EditAttendanceRemarkView() },
        { "AttendanceLegendTemplate", () => new AttendanceLegendView() },
        { "AddAttendanceTemplate", () => new AddAttendanceDialogView() },
        { "CheckLoginPasswordTemplate", () => new CheckLoginPasswordView() },
        { "ChangePasswordTemplate", () => new ChangePasswordControl() },
        { "SyncInProgressDialogTemplate", () => new SyncInProgressDialogControl() },
        { "ManageOnlineBackupsTemplate", () => new ManageOnlineBackupsControl() },
        { "ImportStudentsTemplate", () => new ImportStudentsView() },
        { "StudentsPickerTemplate", () => new StudentsPickerControl() },
        { "AddContactInfoTemplate", () => new AddContactInfoView() },
        { "EditContactInfoTemplate", () => new EditContactInfoView() },
        { "ActivatePlusLicenseTemplate", () => new ActivatePlusLicenseView() },
        { "AddGradeDialogTemplate", () => new AddGradeDialogControl() },
        { "AddGradeAtDateDialogTemplate", () => new AddGradeAtDateDialogControl() },
        { "ChooseGradeTemplate", () => new ChooseGradeControl() },
        { "OverwriteGradeTemplate", () => new OverwriteGradeControl() },
        { "EditGradingCriteriaWeightTemplate", () => new EditGradingCriteriaWeightControl() },
        { "SelectStudentsToGradeTemplate", () => new SelectStudentsToGradeControl() },
    };

    public Control CreateControl(string template)
    {
        if (ControlFactories.TryGetValue(template, out var factory))
        {
            return factory();
        }

        throw new ArgumentException($"No dialog control for template {template}.", nameof(template));
    }
}

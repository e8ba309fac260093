/*
 * Holds an editable topic and description for one appointment, seeded from the appointment's short
 * and long descriptions, and raises change notifications so a bound view sees later edits.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class ChangeLessonPlanQuickViewModel : ObservableObject
{
    IDataService _dataService;
    Appointment _appointment;
    string _topic;
    string _description;

    public ChangeLessonPlanQuickViewModel(IDataService dataService)
    {
        _dataService = dataService;
    }

    public void Init(Appointment appointment)
    {
        // Assigns through the properties rather than the fields, so bindings are notified of the
        // seeded values.
        _appointment = appointment;
        Topic = _appointment.descriptionShort;
        Description = _appointment.descriptionLong;
    }

    public string Topic { get => _topic; set => SetProperty(ref _topic, value); }
    
    public string Description { get => _description; set => SetProperty(ref _description, value); }
}

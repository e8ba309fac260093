using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Holds the remarks of one lesson (legacy lesson page). Only IRequestScopeFactory creates it; no view binds it yet.
/// </summary>
public class RemarksViewModel : ObservableRecipient
{
    public void Init(Course course, Appointment appointment)
    {
        Course = course;
        Appointment = appointment;
    }

    public Course Course { get; private set; } = null!;

    public Appointment Appointment { get; private set; } = null!;
}

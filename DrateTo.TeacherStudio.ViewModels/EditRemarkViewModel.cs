using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// Holds one student's remark context in one lesson. Only IRequestScopeFactory.CreateRemarkEdit
/// creates it; no view binds it yet.
/// </summary>
public class EditRemarkViewModel : ObservableRecipient
{
    public void Init(Course course, Student student, Appointment appointment)
    {
        Course = course;
        Student = student;
        Appointment = appointment;
    }

    public Course Course { get; private set; } = null!;

    public Student Student { get; private set; } = null!;

    public Appointment Appointment { get; private set; } = null!;
}

using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Controls;

/// <summary>
/// Asks the seating plan to move a seated student onto the empty seat VisualElement.
/// </summary>
public class MoveSeatMessage : MessageBase
{
    public MoveSeatMessage(StudentInCourseViewModel student, SeatControl visualElement)
    {
        Student = student;
        VisualElement = visualElement;
    }

    public StudentInCourseViewModel Student { get; private set; }

    public SeatControl VisualElement { get; private set; }
}

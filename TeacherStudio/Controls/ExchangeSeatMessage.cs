using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Controls;

/// <summary>
/// Asks the seating plan to swap two seated students: Student1 moves onto the seat VisualElement2, where
/// Student2 sits, and Student2 takes the seat Student1 leaves.
/// </summary>
public class ExchangeSeatMessage : MessageBase
{
    public ExchangeSeatMessage(StudentInCourseViewModel student1, StudentInCourseViewModel student2, SeatControl visualElement2)
    {
        Student1 = student1;
        Student2 = student2;
        VisualElement2 = visualElement2;
    }

    public StudentInCourseViewModel Student1 { get; private set; }

    public StudentInCourseViewModel Student2 { get; private set; }

    public SeatControl VisualElement2 { get; private set; }
}

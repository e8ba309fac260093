namespace DrateTo.TeacherStudio.Models;

/// <summary>
/// A node of a grading tree; TNode is the type of its children.
/// </summary>
public class GradingNodeAggregate<TNode>
{
    public List<TNode> Children { get; set; } = new List<TNode>();
}

/*
 * Seating plan orientation; Horizontal is zero and therefore the default.
 */
namespace DrateTo.TeacherStudio.Models;

public enum SeatingPlanLayout
{
	Horizontal,
	Vertical
}

/*
 * Attendance states; Present is explicitly zero and the rest count up to four.
 */
using Localization;

namespace DrateTo.TeacherStudio.Models
{
	public enum AttendanceStatusEnum
	{
		Present = 0,
		Missing,
		Excused,
		Late,
		ExcusedLate,
	}
}

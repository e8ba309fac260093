using SQLite;

namespace DrateTo.TeacherStudio.Models
{
	//! <summary> represents how many pupils of a course has which A state </summary>
	public class AttendanceStateStatistic
	{
		public int coursemembershipFK { get; set; }
		public string attendancestatusFK { get; set; }
		public int amount { get; set; }
		public int minutesLateSum { get; set; }
		public int homeworkMissingSum { get; set; }
		public int materialsMissingSum { get; set; }
	}
}

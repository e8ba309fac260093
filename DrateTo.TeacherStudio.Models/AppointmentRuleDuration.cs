/*
 * Named lengths an appointment rule may take, including none and custom.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum AppointmentRuleDuration
{
	None,
	ThirtyMinutes,
	FourtyFiveMinutes,
	OneHour,
	NinetyMinutes,
	TwoHours,
	Day,
	Custom,
}

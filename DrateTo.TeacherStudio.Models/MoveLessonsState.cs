/*
 * Outcome of moving lessons; UnknownError is zero and therefore the default.
 */
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Models;

public enum MoveLessonsState
{
	UnknownError,
	Success,
	NoEmptyLesson
}

/*
 * Answers read-only queries over the service's in-memory collections of courses, appointments,
 * rules, memberships, contacts, grading criteria, grading records and attendances. Most methods
 * filter one collection by a foreign key, and the larger queries are built from the smaller ones:
 * the calendar aggregate combines GetCourses, GetStudents and GetAppointments. GetGradedCriterias
 * walks the course's grading-criteria tree under _operationLocker and writes Level onto the shared
 * criteria objects as it goes, so Level holds whatever the latest walk assigned.
 */
using System.Collections.Immutable;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.Services;

public partial class DataService : IDataService
{
	/// <summary>
	/// Finds the appointment's rule by appointmentruleFK, then hands off to the rule overload;
	/// SingleOrDefault throws if two rules share that id.
	/// </summary>
	public Course? GetCourse(Appointment appointment)
	{
		// check if rule has course
		AppointmentRule? rule = _appointmentRules.SingleOrDefault(appointmentRule_ => appointmentRule_.id == appointment.appointmentruleFK);

		if (rule == null)
		{
			return null;
		}

		// return course
		return GetCourse(rule);
	}

	public IList<Appointment> GetAppointments(IList<Appointment>? cachedAppointments, DateTime date, bool removeBlockedAppointments, IList<BlockerEvents> cachedBlockerAppointments)
	{
		// When no cache is passed, the service's own appointments are used; only those whose
		// HitsDate is true for the date are kept.
		IEnumerable<Appointment> appointments = (cachedAppointments ?? _appointments)
			.Where(appointment => appointment.HitsDate(date));

		if (removeBlockedAppointments)
		{
			// The filtered sequence is materialized into a list before blocked appointments are
			// removed from it.
			return RemoveBlockedAppointments(appointments.ToList(), true);
		}
		else
		{
			return appointments.ToList();
		}
	}

	/// <summary>
	/// Builds one calendar list for all dates: stored appointments with blocked ones removed, plus
	/// synthetic all-day birthday entries. Every entry's LoadingDate is the first requested date,
	/// not the date it came from. A null list gives an empty result.
	/// </summary>
	public IList<CourseAppointmentAppointmentRuleAggregate> GetCourseAppointmentAppointmentRules(IList<DateTime> dates)
	{
		if (dates == null)
		{
			return new List<CourseAppointmentAppointmentRuleAggregate>();
		}

		List<CourseAppointmentAppointmentRuleAggregate> aggregates = new();
		IList<Student> students = new List<Student>();

		// Students are gathered from visible courses without terms and deduplicated by id, so a
		// student in two courses yields one birthday entry per date.
		foreach (Course course in GetCourses(false, false))
		{
			foreach (Student student in GetStudents(course))
			{
				if (!students.Any(student_ => student.id == student_.id))
				{
					students.Add(student);
				}
			}
		}

		// Only non-empty birthday strings pass here, but GetBirthday can still return null, which
		// the loop skips.
		List<Student> studentsWithBirthday = students.Where(student => !string.IsNullOrEmpty(student.birthday)).ToList();

		foreach (DateTime date in dates)
		{
			foreach (Appointment appointment in GetAppointments(_appointments, date, true, _blockerEvents))
            {
                // First throws InvalidOperationException when no rule matches, so every
                // appointment reaching this point needs its rule in _appointmentRules.
                AppointmentRule rule = _appointmentRules.Where(appointmentRule_ => appointmentRule_.id == appointment.appointmentruleFK).First();

                // The course may be null when the rule's courseFK matches no course in the
                // with-terms list.
                Course? course = _coursesWithTerms
                    .Where(course_ => course_.id == rule.courseFK)
                    .FirstOrDefault();

                aggregates.Add(new CourseAppointmentAppointmentRuleAggregate {
                    LoadingDate = dates.First(),
                    Appointment = appointment,
                    AppointmentRule = rule,
                    Course = course
                });
            }

            // Ids of the synthetic appointment and rule come from Random.Next and are not looked
            // up anywhere in this query.
            Random random = new Random();

			foreach (Student student in studentsWithBirthday)
			{
				DateTime? birthday = student.GetBirthday();

				if (!birthday.HasValue)
				{
					continue;
				}

				// Only month and day are compared, so the birth year is ignored. For example, a
				// birthday of 14 March 2010 on date 14 March 2025 gives an entry from 14 March
				// 2025 00:00 to 15 March 2025 00:00.
				if (birthday.Value.Date.Month == date.Date.Month && birthday.Value.Date.Day == date.Date.Day)
				{
					DateTime day = new DateTime(date.Year, birthday.Value.Month, birthday.Value.Day);
					DateTime end = day.AddDays(1);

					aggregates.Add(new CourseAppointmentAppointmentRuleAggregate {
                        LoadingDate = dates.First(),
                        Appointment = new Appointment {
                            id = random.Next(),
                            descriptionShort = string.Format(Resources.StudentHasBirthdayText, student.FullName()),
                            firstDay = day,
                            lastDay = end,
                            isAllDay = true
                        },
                        AppointmentRule = new AppointmentRule {
                            id = random.Next(),
                            firstDay = day,
                            lastDay = end,
                            isAllDay = true
                        },
                        IsBirthday = true
                    });
                }
            }

            // The whole accumulated list is re-sorted after each date. All-day entries come first,
            // because true sorts before false under descending order, and then entries are ordered
            // by start time.
            aggregates = aggregates
				.OrderByDescending(aggregate => aggregate.AppointmentRule.isAllDay)
				.ThenBy(aggregate => aggregate.Appointment.firstDay)
				.ToList();
		}

		return aggregates;
	}

	public CourseMembership GetCourseMembership(int id)
    {
        // Single throws when no membership or several memberships have this id.
        return _courseMemberships.Single(courseMembership_ => courseMembership_.id == id);
    }

    public CourseMembership? GetCourseMembership(Course course, Student student)
    {
        // Returns null when the student is not in the course, or the first match if there are
        // duplicates.
        return _courseMemberships.Where(courseMembership_ => courseMembership_.courseFK == course.id &&
            courseMembership_.studentFK == student.id).FirstOrDefault();
    }

    private CourseMembership? GetCourseMembership(int courseId, int studentId)
    {
        return _courseMemberships.Where(courseMembership_ => courseMembership_.courseFK == courseId &&
            courseMembership_.studentFK == studentId).FirstOrDefault();
    }

    public IList<CourseMembership> GetCourseMemberships(Student student)
    {
        return _courseMemberships.Where(courseMembership => courseMembership.studentFK == student.id).ToList();
    }

    private IList<CourseMembership> GetCourseMemberships(int courseId)
    {
        return _courseMemberships.Where(courseMembership => courseMembership.courseFK == courseId).ToList();
    }

    public IList<CourseMembership> GetCourseMemberships(Course course)
    {
        return _courseMemberships.Where(courseMembership => courseMembership.courseFK == course.id).ToList();
    }

    public IList<Course> GetCourses(bool includeTerms, bool includeHidden)
    {
        // includeTerms chooses between the two cached course lists.
        ImmutableList<Course> courses = includeTerms == true ? _coursesWithTerms : _coursesWithoutTerms;

        if (includeHidden)
        {
            // Returns the ImmutableList itself; callers that try to add or remove through IList
            // get NotSupportedException.
            return courses;
        }

        return courses.Where(course => course.isHidden == false).ToList();
    }

    public IList<Course> GetCourses(Student student, bool includeTerms)
    {
        // Hidden courses are included by default.
        return GetCourses(student, includeTerms, true);
    }

    public IList<Course> GetCourses(Student student, bool includeTerms, bool includeHidden)
    {
        IList<Course> courses = GetCourses(includeTerms, includeHidden);
        IList<CourseMembership> courseMemberships = GetCourseMemberships(student);
        // Keeps only courses for which the student has at least one membership.
        return courses.Where(course => courseMemberships.Any(studentCourseMembership => studentCourseMembership.courseFK == course.id)).ToList();
    }

    private IList<Contact> GetContacts(Student? student, string contentType)
    {
        if (student != null)
        {
            // Matches on both the contact type string and the student; a null student gives an
            // empty list.
            return new List<Contact>(_contacts.Where(contact => contact.contactType == contentType && contact.studentFK == student.id));
        }
        else
        {
            return [];
        }
    }

    public IList<Contact> GetContacts(Student? student)
    {
        if (student != null)
        {
            return new List<Contact>(_contacts.Where(contact => contact.studentFK == student.id));
        }
        else
        {
            return [];
        }
    }

    public IList<Contact> GetEmailContacts(Student? student)
    {
        // Email contacts are those whose contactType is "mail".
        return GetContacts(student, "mail");
    }

    public GradingCriteria? GetFinalScoreCriteria(Course course)
    {
        // The root of a course's criteria tree is the first criterion whose courseFK is the course
        // id.
        return _gradingCriterias.FirstOrDefault(gradingCriteria => gradingCriteria.courseFK == course.id);
    }

    /// <summary>
    /// Depth-first walk that appends each child right after its parent and sets its Level to one
    /// more than the parent's. With recursive false, only direct children are added. Children
    /// appear in the order of cachedList.
    /// </summary>
    private void AddChildrenGradingCriterias(IList<GradingCriteria> cachedList, IList<GradingCriteria> list, GradingCriteria gradingCriteria, bool recursive)
    {
        foreach (GradingCriteria gradingCriteria_ in cachedList.Where(gradingCriteria_ => gradingCriteria_.gradingcriteriaFK == gradingCriteria.id))
        {
            gradingCriteria_.Level = gradingCriteria.Level + 1;
            list.Add(gradingCriteria_);

            if (recursive)
            {
                AddChildrenGradingCriterias(cachedList, list, gradingCriteria_, recursive);
            }
        }
    }

    /// <summary>
    /// Returns the criteria in the course's tree that have at least one grading record tied to an
    /// attendance at this appointment, in tree order and each at most once.
    /// </summary>
    public IList<GradingCriteria> GetGradedCriterias(Course course, Appointment appointment)
    {
        lock (_operationLocker)
        {
            List<GradingCriteria> gradedCriterias = new();

            // Non-category criteria all get the key "" and so sort before categories, keeping
            // their original relative order because OrderBy is stable; categories follow by title.
            IOrderedEnumerable<GradingCriteria> orderedCourseGradingCriterias = _gradingCriterias
                .OrderBy(criteria => criteria.isCategory ? criteria.title : "");

            GradingCriteria? finalScoreCriteria = _gradingCriterias
                .FirstOrDefault(gradingCriteria => gradingCriteria.courseFK == course.id);
            List<GradingCriteria> courseGradingCriterias = new();

            if (finalScoreCriteria != null)
            {
                // The root gets Level 1, its children Level 2, and so on.
                finalScoreCriteria.Level = 1;
                courseGradingCriterias.Add(finalScoreCriteria);
                AddChildrenGradingCriterias(orderedCourseGradingCriterias.ToList(), courseGradingCriterias, finalScoreCriteria, true);
            }

            List<CourseMembership> courseMemberships = _courseMemberships.Where(courseMembership => courseMembership.courseFK == course.id)
                .ToList();

            // Records are kept if they belong to any criterion in the tree, whatever the
            // appointment.
            List<GradingRecord> gradingRecords = _gradingRecords
                .Where(gradingRecord => courseGradingCriterias.Any(gradingCriteria => gradingCriteria.id == gradingRecord.gradingcriteriaFK))
                .ToList();

            // Criteria with no record at all are dropped before the more costly per-membership
            // check.
            List<GradingCriteria> usedGradingCriterias = courseGradingCriterias.Where(gradingCriteria => gradingRecords
                .Any(gradingRecord => gradingRecord.gradingcriteriaFK == gradingCriteria.id))
                .ToList();

            List<Attendance> attendances = _attendances.Where(attendance_ => attendance_.appointmentFK == appointment.id)
                .ToList();

            foreach (GradingCriteria gradingCriteria in usedGradingCriterias)
            {
                foreach (CourseMembership courseMembership in courseMemberships)
                {
                    // Each membership has its first attendance at this appointment checked;
                    // members with no attendance are skipped.
                    Attendance? attendance = attendances.Where(attendance_ => attendance_.coursemembershipFK == courseMembership.id).FirstOrDefault();

                    if (attendance != null &&
                        gradingRecords.Where(gradingRecord => gradingRecord.gradingcriteriaFK == gradingCriteria.id && gradingRecord.attendanceFK == attendance.id)
                            .FirstOrDefault() != null)
                    {
                        gradedCriterias.Add(gradingCriteria);
                        // One matching member is enough, so the loop stops and the criterion is
                        // added only once.
                        break;
                    }
                }
            }

            return gradedCriterias;
        }
    }
}

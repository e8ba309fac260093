/*
 * Defines a flat set of data-only event classes, each deriving from CommandEvent and each carrying
 * the arguments of one user action on courses, students, contacts, appointments, lesson plans,
 * grading, attendance, remarks, checklists or seating. Every constructor copies its parameters one
 * to one into public get/set properties and does no checks, parsing or conversion, so whatever the
 * caller passes is what a reader of the event sees. The classes share no state, call nothing and
 * need no order of construction. Any rule about valid ids, date order or non-empty text must be
 * enforced by whoever builds or handles these objects.
 */
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ServiceInterfaces.V1;


    #region Events

    /// <summary>
    /// Records a new course from its title, color and grading system. GradingSystem is a plain int
    /// here, while GradeAdded and GradingSchemeChanged use GradingSystemEnum and GradingKeyAdded
    /// uses a string, and no mapping between these forms is done in this class. Title and Color are
    /// stored exactly as passed, so a null or empty value reaches the consumer unchanged.
    /// </summary>
    public class CourseAdded : CommandEvent
    {
        public CourseAdded(string title, string color, int gradingSystem)
        {
            Title = title;
            Color = color;
            GradingSystem = gradingSystem;
        }

        public string Title { get; set; }
        public string Color { get; set; }
        public int GradingSystem { get; set; }
    }

    /// <summary>
    /// Extends the CourseAdded fields with the id of the course to copy from and two independent
    /// flags. All four flag combinations can be expressed. For example, (false, false) carries only
    /// the source id, title, color and grading system, and (true, false) also asks for students but
    /// not the grading tree.
    /// </summary>
    public class CourseImported : CommandEvent
    {
        public CourseImported(int importCourseId, string title, string color, int gradingSystem, bool importStudents, bool importGradingTree)
        {
            ImportCourseId = importCourseId;
            Title = title;
            Color = color;
            GradingSystem = gradingSystem;
            ImportStudents = importStudents;
            ImportGradingTree = importGradingTree;
        }

        public int ImportCourseId { get; set; }
        public string Title { get; set; }
        public string Color { get; set; }
        public int GradingSystem { get; set; }
        public bool ImportStudents { get; set; }
        public bool ImportGradingTree { get; set; }
    }

    /// <summary>
    /// Describes a student joining a course who is given by name and gender rather than by id.
    /// StudentJoinedCourse is the id-only form, so choose between the two by whether a StudentId
    /// exists yet. The constructor takes firstName first, but CourseId is the first property
    /// declared; only the constructor order matters for positional calls.
    /// </summary>
    public class NewStudentJoinedCourse : CommandEvent
    {
        public NewStudentJoinedCourse(string firstName, string lastName, int courseId, Gender gender)
        {
            FirstName = firstName;
            LastName = lastName;
            CourseId = courseId;
            Gender = gender;
        }

        public int CourseId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public Gender Gender { get; set; }
    }

    /// <summary>
    /// Links an existing student to a course using only the two int ids. Both are ints, so swapping
    /// the arguments still compiles, and the constructor order is studentId, then courseId.
    /// </summary>
    public class StudentJoinedCourse : CommandEvent
    {
        public StudentJoinedCourse(int studentId, int courseId)
        {
            StudentId = studentId;
            CourseId = courseId;
        }

        public int StudentId { get; set; }
        public int CourseId { get; set; }
    }

    /// <summary>
    /// Single-student deletion keyed by StudentId. StudentsDeleted below covers a list of ids in
    /// one event.
    /// </summary>
    public class StudentDeleted : CommandEvent
    {
        public StudentDeleted(int studentId)
        {
            StudentId = studentId;
        }

        public int StudentId { get; set; }
    }

    /// <summary>
    /// Carries a course id plus a DeleteStudents flag. The class only records the choice; whether
    /// students are removed depends entirely on the flag's value at the handler.
    /// </summary>
    public class CourseDeleted : CommandEvent
    {
        public CourseDeleted(int courseId, bool deleteStudents)
        {
            CourseId = courseId;
            DeleteStudents = deleteStudents;
        }

        public int CourseId { get; set; }
        public bool DeleteStudents { get; set; }
    }

    /// <summary>
    /// Holds two separate identifiers: the int CourseId and a string Id, which is edited along with
    /// the title and color. The constructor order is courseId, title, id, color, so new
    /// CourseEdited(5, "Math", "M1", "red") sets Title to "Math" and Id to "M1". Swapping the two
    /// strings still compiles.
    /// </summary>
    public class CourseEdited : CommandEvent
    {
        public CourseEdited(int courseId, string title, string id, string color)
        {
            CourseId = courseId;
            Title = title;
            Id = id;
            Color = color;
        }

        public int CourseId { get; set; }
        public string Title { get; set; }
        public string Id { get; set; }
        public string Color { get; set; }
    }

    /// <summary>
    /// CourseHidden and CourseShown have identical shape, a single CourseId, so only the type tells
    /// the two actions apart.
    /// </summary>
    public class CourseHidden : CommandEvent
    {
        public CourseHidden(int courseId)
        {
            CourseId = courseId;
        }

        public int CourseId { get; set; }
    }

    public class CourseShown : CommandEvent
    {
        public CourseShown(int courseId)
        {
            CourseId = courseId;
        }

        public int CourseId { get; set; }
    }

    /// <summary>
    /// Renames a student and can also replace the string Id. The int StudentId picks the student,
    /// and the string Id is data being set, not a lookup key.
    /// </summary>
    public class StudentRenamed : CommandEvent
    {
        public StudentRenamed(int studentId, string firstName, string lastName, string id)
        {
            StudentId = studentId;
            FirstName = firstName;
            LastName = lastName;
            Id = id;
        }

        public int StudentId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Id { get; set; }
    }

    /// <summary>
    /// The constructor takes courseId first and studentId second, the reverse of
    /// StudentJoinedCourse. Both are ints, so a swapped call compiles silently and must be caught
    /// by reading the call site.
    /// </summary>
    public class StudentLeftCourse : CommandEvent
    {
        public StudentLeftCourse(int courseId, int studentId)
        {
            CourseId = courseId;
            StudentId = studentId;
        }

        public int CourseId { get; set; }
        public int StudentId { get; set; }
    }

    /// <summary>
    /// Carries only a course id. The event type is the whole instruction, with no extra options.
    /// </summary>
    public class CourseContinued : CommandEvent
    {
        public CourseContinued(int courseId)
        {
            CourseId = courseId;
        }

        public int CourseId { get; set; }
    }

    /// <summary>
    /// Keyed by a course id rather than by any term id, so the event can only name the course whose
    /// term is meant.
    /// </summary>
    public class TermDeleted : CommandEvent
    {
        public TermDeleted(int courseId)
        {
            CourseId = courseId;
        }

        public int CourseId { get; set; }
    }

    /// <summary>
    /// Sets a student's Gender value from the Gender type; no other student field is touched by
    /// this event.
    /// </summary>
    public class GenderChanged : CommandEvent
    {
        public GenderChanged(int studentId, Gender gender)
        {
            StudentId = studentId;
            Gender = gender;
        }

        public int StudentId { get; set; }
        public Gender Gender { get; set; }
    }

    /// <summary>
    /// Birthday clearing has its own event because BirthdayChanged holds a non-nullable DateTime
    /// and cannot express "no birthday".
    /// </summary>
    public class BirthdayDeleted : CommandEvent
    {
        public BirthdayDeleted(int studentId)
        {
            StudentId = studentId;
        }

        public int StudentId { get; set; }
    }

    /// <summary>
    /// Birthday is a non-nullable DateTime stored as passed, including its time part and Kind. No
    /// range or future-date check is made here.
    /// </summary>
    public class BirthdayChanged : CommandEvent
    {
        public BirthdayChanged(int studentId, DateTime birthday)
        {
            StudentId = studentId;
            Birthday = birthday;
        }

        public int StudentId { get; set; }
        public DateTime Birthday { get; set; }
    }

    /// <summary>
    /// Address is a single free-text string. No structure or validation is applied to it.
    /// </summary>
    public class AddressChanged : CommandEvent
    {
        public AddressChanged(int studentId, string address)
        {
            StudentId = studentId;
            Address = address;
        }

        public int StudentId { get; set; }
        public string Address { get; set; }
    }

    /// <summary>
    /// Changes an existing contact, so it is keyed by ContactId. EmailAdded, by contrast, is keyed
    /// by StudentId because the contact does not exist yet.
    /// </summary>
    public class EmailChanged : CommandEvent
    {
        public EmailChanged(int contactId, string name, string email)
        {
            ContactId = contactId;
            Name = name;
            Email = email;
        }

        public int ContactId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
    }


    /// <summary>
    /// Phone counterpart of EmailChanged. It is keyed by ContactId and also carries a display Name
    /// that is replaced together with the number.
    /// </summary>
    public class PhoneChanged : CommandEvent
    {
        public PhoneChanged(int contactId, string name, string phone)
        {
            ContactId = contactId;
            Name = name;
            Phone = phone;
        }

        public int ContactId { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }


    /// <summary>
    /// Creates an email contact for a student. Because the key is StudentId, not ContactId, a
    /// handler has to create the contact row that EmailChanged later refers to.
    /// </summary>
    public class EmailAdded : CommandEvent
    {
        public EmailAdded(int studentId, string name, string email)
        {
            StudentId = studentId;
            Name = name;
            Email = email;
        }

        public int StudentId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
    }


    /// <summary>
    /// Phone counterpart of EmailAdded. It is keyed by StudentId, and Name and Phone are stored as
    /// given, with no format check.
    /// </summary>
    public class PhoneAdded : CommandEvent
    {
        public PhoneAdded(int studentId, string name, string phone)
        {
            StudentId = studentId;
            Name = name;
            Phone = phone;
        }

        public int StudentId { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }


    /// <summary>
    /// Removes all contacts of one student, keyed by StudentId. ContactDeleted below removes one
    /// contact, keyed by ContactId.
    /// </summary>
    public class ContactsDeleted : CommandEvent
    {
        public ContactsDeleted(int studentId)
        {
            StudentId = studentId;
        }

        public int StudentId { get; set; }
    }


    /// <summary>
    /// Single-contact removal. The id refers to the contact itself, not to its student.
    /// </summary>
    public class ContactDeleted : CommandEvent
    {
        public ContactDeleted(int contactId)
        {
            ContactId = contactId;
        }

        public int ContactId { get; set; }
    }


    /// <summary>
    /// General contact change that holds both a ContactId and an IsNew flag, plus the owning
    /// StudentId. With IsNew true, ContactId may not yet name an existing contact, and StudentId
    /// gives the owner. The constructor order (contactId, content, isNew, name, type, studentId)
    /// differs from the property order, so positional calls must follow the constructor.
    /// </summary>
    public class ContactChanged : CommandEvent
    {
        public ContactChanged(int contactId, string content, bool isNew, string name, string type,
            int studentId)
        {
            ContactId = contactId;
            Content = content;
            IsNew = isNew;
            Name = name;
            Type = type;
            StudentId = studentId;
        }

        public int ContactId { get; set; }
        public string Content { get; set; }
        public string Name { get; set; }
        public bool IsNew { get; set; }
        public string Type { get; set; }
        public int StudentId { get; set; }
    }


    /// <summary>
    /// Course-specific remarks addressed by the pair CourseId and StudentId. CourseRemarkUpdated
    /// addresses the same kind of text through a single CourseMembershipId instead.
    /// </summary>
    public class CourseRemarksChanged : CommandEvent
    {
        public CourseRemarksChanged(int courseId, int studentId, string remarks)
        {
            CourseId = courseId;
            StudentId = studentId;
            Remarks = remarks;
        }

        public int CourseId { get; set; }
        public int StudentId { get; set; }
        public string Remarks { get; set; }
    }


    /// <summary>
    /// Picture is carried as a string; this class does not encode or decode it.
    /// </summary>
    public class StudentPictureChanged : CommandEvent
    {
        public StudentPictureChanged(int studentId, string picture)
        {
            StudentId = studentId;
            Picture = picture;
        }

        public int StudentId { get; set; }
        public string Picture { get; set; }
    }


    /// <summary>
    /// Removes a student's picture, so there is no need to pass a null or empty Picture through
    /// StudentPictureChanged.
    /// </summary>
    public class StudentPictureDeleted : CommandEvent
    {
        public StudentPictureDeleted(int studentId)
        {
            StudentId = studentId;
        }

        public int StudentId { get; set; }
    }


    /// <summary>
    /// Stores the caller's list reference as is. Later changes to that list are visible through
    /// StudentIds, and an empty or null list is accepted without complaint.
    /// </summary>
    public class StudentsDeleted : CommandEvent
    {
        public StudentsDeleted(List<int> studentIds)
        {
            StudentIds = studentIds;
        }

        public List<int> StudentIds { get; set; }
    }


    /// <summary>
    /// Batch counterpart of CourseDeleted. There is no DeleteStudents flag here, so the batch form
    /// cannot express that choice.
    /// </summary>
    public class CoursesDeleted : CommandEvent
    {
        public CoursesDeleted(List<int> courseIds)
        {
            CourseIds = courseIds;
        }

        public List<int> CourseIds { get; set; }
    }


    /// <summary>
    /// Adds many existing students to one course. The list is stored by reference, and duplicates
    /// in it are not removed.
    /// </summary>
    public class StudentsToCourseAdded : CommandEvent
    {
        public StudentsToCourseAdded(int courseId, List<int> studentIds)
        {
            CourseId = courseId;
            StudentIds = studentIds;
        }

        public int CourseId { get; set; }
        public List<int> StudentIds { get; set; }
    }

    /// <summary>
    /// Full replacement of a student's core fields. HasBirthday and the nullable Birthday are
    /// stored independently, so (false, someDate) or (true, null) are both kept exactly as passed.
    /// A reader should decide which one wins, since the constructor enforces no link between them.
    /// </summary>
    public class StudentUpdated : CommandEvent
    {
        public StudentUpdated(int studentId, string firstName, string lastName, string id, bool hasBirthday,
            DateTime? birthday, string address, string picture, Gender gender)
        {
            StudentId = studentId;
            FirstName = firstName;
            LastName = lastName;
            Id = id;
            HasBirthday = hasBirthday;
            Birthday = birthday;
            Address = address;
            Picture = picture;
            Gender = gender;
        }

        public int StudentId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Id { get; set; }
        public bool HasBirthday { get; set; }
        public DateTime? Birthday { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// The constructor never assigns ContactIds, so it stays null unless the caller sets it
        /// through the property after construction.
        /// </summary>
        public List<int> ContactIds { get; set; }
        public string Picture { get; set; }
        public Gender Gender { get; set; }
    }
    
    
    /// <summary>
    /// Describes a recurring lesson series for a course: a date range, a daily time window, a
    /// repetition rule and a double-lesson flag. Dates and times are separate, so FirstDay and
    /// LastDay should be read as days and StartTime and EndTime as offsets within a day. No check
    /// ensures that LastDay is on or after FirstDay or that EndTime is after StartTime.
    /// </summary>
    public class LessonsAdded : CommandEvent
    {
        public LessonsAdded(
            int courseId, 
            string location, 
            DateTime firstDay, 
            DateTime lastDay, 
            TimeSpan startTime, 
            TimeSpan endTime, 
            AppointmentRuleRepetitionEnum frequency,
            bool isDouble)
        {
            // The this. prefix is needed because the parameter and the property are both named
            // courseId. Without it, the assignment would write the parameter to itself and leave
            // the property at 0.
            this.courseId = courseId;
            Location = location;
            FirstDay = firstDay;
            LastDay = lastDay;
            StartTime = startTime;
            EndTime = endTime;
            Frequency = frequency;
            IsDouble = isDouble;
        }

        /// <summary>
        /// This property is spelled courseId in lower case, unlike CourseId in every other class,
        /// so code or mappings that look it up by name must use this exact spelling.
        /// </summary>
        public int courseId { get; set; }
        public string Location { get; set; }
        public DateTime FirstDay { get; set; }
        public DateTime LastDay { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public AppointmentRuleRepetitionEnum Frequency { get; set; }
        public bool IsDouble { get; set; }
    }

    /// <summary>
    /// Appointment series not tied to any course, because there is no course id, unlike
    /// LessonsAdded. IsAllDay and the two TimeSpans are all kept, so an all-day entry still carries
    /// whatever start and end times were passed. CancelsLessons is just a flag here; any lesson
    /// cancellation follows from it elsewhere.
    /// </summary>
    public class AppointmentsAdded : CommandEvent
    {
        public AppointmentsAdded(
            string title, 
            string description, 
            string location, 
            DateTime firstDay, 
            DateTime lastDay, 
            TimeSpan startTime, 
            TimeSpan endTime, 
            AppointmentRuleRepetitionEnum frequency, 
            bool cancelsLessons,
            bool isAllDay)
        {
            Title = title;
            Description = description;
            Location = location;
            FirstDay = firstDay;
            LastDay = lastDay;
            StartTime = startTime;
            EndTime = endTime;
            Frequency = frequency;
            CancelsLessons = cancelsLessons;
            IsAllDay = isAllDay;
        }

        public string Title { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public DateTime FirstDay { get; set; }
        public DateTime LastDay { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public AppointmentRuleRepetitionEnum Frequency { get; set; }
        public bool CancelsLessons { get; set; }
        public bool IsAllDay { get; set; }
    }
    
    /// <summary>
    /// Deletes one appointment by id. The rule-based forms below address a whole series instead.
    /// </summary>
    public class AppointmentDeleted : CommandEvent
    {
        public AppointmentDeleted(int appointmentId)
        {
            AppointmentId = appointmentId;
        }

        public int AppointmentId { get; set; }
    }
    
    
    /// <summary>
    /// Pairs a rule id with a FirstDay date, unlike AppointmentRuleDeleted, which has the rule id
    /// alone. The same three-way split (single appointment, whole rule, rule plus FirstDay) repeats
    /// for day, location, time and title changes below.
    /// </summary>
    public class AppointmentsDeleted : CommandEvent
    {
        public AppointmentsDeleted(int appointmentRuleId, DateTime firstDay)
        {
            AppointmentRuleId = appointmentRuleId;
            FirstDay = firstDay;
        }

        public int AppointmentRuleId { get; set; }
        public DateTime FirstDay { get; set; }
    }
    
    /// <summary>
    /// Whole-rule deletion with no date limit carried.
    /// </summary>
    public class AppointmentRuleDeleted : CommandEvent
    {
        public AppointmentRuleDeleted(int appointmentRuleId)
        {
            AppointmentRuleId = appointmentRuleId;
        }

        public int AppointmentRuleId { get; set; }
    }
    
    /// <summary>
    /// Moves one appointment to a concrete date. The rule-level forms below take a DayOfWeek
    /// instead, because a series moves by weekday rather than by date.
    /// </summary>
    public class AppointmentDayChanged : CommandEvent
    {
        public AppointmentDayChanged(int appointmentId, DateTime day)
        {
            AppointmentId = appointmentId;
            Day = day;
        }

        public int AppointmentId { get; set; }
        public DateTime Day { get; set; }
    }

    /// <summary>
    /// Changes the weekday of every appointment the rule describes. No cutoff date is carried, in
    /// contrast to AppointmentsDayChanged.
    /// </summary>
    public class AppointmentRuleDayChanged : CommandEvent
    {
        public AppointmentRuleDayChanged(int appointmentRuleId, DayOfWeek dayOfWeek)
        {
            AppointmentRuleId = appointmentRuleId;
            DayOfWeek = dayOfWeek;
        }

        public int AppointmentRuleId { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
    }
    
    /// <summary>
    /// Weekday change for a rule, together with a FirstDay. The constructor order is rule id,
    /// weekday, FirstDay.
    /// </summary>
    public class AppointmentsDayChanged : CommandEvent
    {
        public AppointmentsDayChanged(int appointmentRuleId, DayOfWeek dayOfWeek, DateTime firstDay)
        {
            AppointmentRuleId = appointmentRuleId;
            DayOfWeek = dayOfWeek;
            FirstDay = firstDay;
        }

        public int AppointmentRuleId { get; set; }
        public DayOfWeek DayOfWeek { get; set; }   
        public DateTime FirstDay { get; set; }
    }
    
    /// <summary>
    /// Location change for a single appointment; Location is free text and null is accepted.
    /// </summary>
    public class AppointmentLocationChanged : CommandEvent
    {
        public AppointmentLocationChanged(int appointmentId, string location)
        {
            AppointmentId = appointmentId;
            Location = location;
        }

        public int AppointmentId { get; set; }
        public string Location { get; set; }
    }

    /// <summary>
    /// Location change applied at the rule level, without a date.
    /// </summary>
    public class AppointmentRuleLocationChanged : CommandEvent
    {
        public AppointmentRuleLocationChanged(int appointmentRuleId, string location)
        {
            AppointmentRuleId = appointmentRuleId;
            Location = location;
        }

        public int AppointmentRuleId { get; set; }
        public string Location { get; set; }
    }
    
    /// <summary>
    /// Rule-level location change that also carries a FirstDay date, placed last in the
    /// constructor.
    /// </summary>
    public class AppointmentsLocationChanged : CommandEvent
    {
        public AppointmentsLocationChanged(int appointmentRuleId, string location, DateTime firstDay)
        {
            AppointmentRuleId = appointmentRuleId;
            Location = location;
            FirstDay = firstDay;
        }

        public int AppointmentRuleId { get; set; }   
        public string Location { get; set; }
        public DateTime FirstDay { get; set; }
    }
    
    /// <summary>
    /// New time window for one appointment. EndTime is not checked against StartTime, so an
    /// inverted window is stored as is.
    /// </summary>
    public class AppointmentTimeChanged : CommandEvent
    {
        public AppointmentTimeChanged(int appointmentId, TimeSpan startTime, TimeSpan endTime)
        {
            AppointmentId = appointmentId;
            StartTime = startTime;
            EndTime = endTime;
        }

        public int AppointmentId { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
    }

    /// <summary>
    /// Rule-level time change with no date limit. The same lack of ordering checks applies.
    /// </summary>
    public class AppointmentRuleTimeChanged : CommandEvent
    {
        public AppointmentRuleTimeChanged(int appointmentRuleId, TimeSpan startTime, TimeSpan endTime)
        {
            AppointmentRuleId = appointmentRuleId;
            StartTime = startTime;
            EndTime = endTime;
        }

        public int AppointmentRuleId { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
    }
    
    /// <summary>
    /// Rule-level time change with a FirstDay. The constructor takes the times before the date, so
    /// the DateTime argument comes last.
    /// </summary>
    public class AppointmentsTimeChanged : CommandEvent
    {
        public AppointmentsTimeChanged(int appointmentRuleId, TimeSpan startTime, TimeSpan endTime, DateTime firstDay)
        {
            AppointmentRuleId = appointmentRuleId;
            StartTime = startTime;
            EndTime = endTime;
            FirstDay = firstDay;
        }

        public int AppointmentRuleId { get; set; }
        public TimeSpan StartTime { get; set; }
        public TimeSpan EndTime { get; set; }
        public DateTime FirstDay { get; set; }
    }
    
    /// <summary>
    /// Replaces Title and Description together for one appointment. Passing only one new value
    /// means the caller must resend the current other one.
    /// </summary>
    public class AppointmentTitleDescriptionChanged : CommandEvent
    {
        public AppointmentTitleDescriptionChanged(int appointmentId, string title, string description)
        {
            AppointmentId = appointmentId;
            Title = title;
            Description = description;
        }

        public int AppointmentId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Title and description change at the rule level, with no date.
    /// </summary>
    public class AppointmentRuleTitleDescriptionChanged : CommandEvent
    {
        public AppointmentRuleTitleDescriptionChanged(int appointmentRuleId, string title, string description)
        {
            AppointmentRuleId = appointmentRuleId;
            Title = title;
            Description = description;
        }

        public int AppointmentRuleId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
    
    /// <summary>
    /// Title and description change for a rule together with FirstDay, which is the final
    /// constructor argument.
    /// </summary>
    public class AppointmentsTitleDescriptionChanged : CommandEvent
    {
        public AppointmentsTitleDescriptionChanged(int appointmentRuleId, string title, string description, DateTime firstDay)
        {
            AppointmentRuleId = appointmentRuleId;
            Title = title;
            Description = description;
            FirstDay = firstDay;
        }

        public int AppointmentRuleId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime FirstDay { get; set; }
    }


    /// <summary>
    /// Cancels one appointment with a free-text reason. The id property is named AppoinmentId, as
    /// is the one in AppointmentAccepted, and not AppointmentId, so lookups by name must use that
    /// spelling.
    /// </summary>
    public class AppointmentCanceled : CommandEvent
    {
        public AppointmentCanceled(int appoinmentId, string reason)
        {
            AppoinmentId = appoinmentId;
            Reason = reason;
        }

        public int AppoinmentId { get; set; }
        public string Reason { get; set; }
    }

    /// <summary>
    /// Counterpart of AppointmentCanceled with the same AppoinmentId property name and no reason.
    /// </summary>
    public class AppointmentAccepted : CommandEvent
    {
        public AppointmentAccepted(int appoinmentId)
        {
            AppoinmentId = appoinmentId;
        }

        public int AppoinmentId { get; set; }
    }


    /// <summary>
    /// Attaches a OneNote page reference to an appointment. PageId is an opaque string stored
    /// unchanged.
    /// </summary>
    public class OneNotePageChanged : CommandEvent
    {
        public OneNotePageChanged(int appointmentId, string pageId)
        {
            AppointmentId = appointmentId;
            PageId = pageId;
        }

        public int AppointmentId { get; set; }
        public string PageId { get; set; }
    }

    /// <summary>
    /// Drops the page reference for the appointment. It carries no PageId, so each appointment is
    /// assumed to hold at most one reference through this pair.
    /// </summary>
    public class OneNotePageRemoved : CommandEvent
    {
        public OneNotePageRemoved(int appointmentId)
        {
            AppointmentId = appointmentId;
        }

        public int AppointmentId { get; set; }
    }

    /// <summary>
    /// Topic and Description are replaced together for one appointment's lesson plan.
    /// </summary>
    public class LessonPlanUpdated : CommandEvent
    {
        public LessonPlanUpdated(int appointmentId, string topic, string description)
        {
            AppointmentId = appointmentId;
            Topic = topic;
            Description = description;
        }

        public int AppointmentId { get; set; }
        public string Topic { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Postponed and Preponed share the same shape (course id plus a starting appointment id), so
    /// only the type gives the direction of the shift.
    /// </summary>
    public class LessonPlansOfCoursePostponed : CommandEvent
    {
        public LessonPlansOfCoursePostponed(int courseId, int startingAppointmentId)
        {
            CourseId = courseId;
            StartingAppointmentId = startingAppointmentId;
        }

        public int CourseId { get; set; }
        public int StartingAppointmentId { get; set; }
    }

    /// <summary>
    /// Mirror of LessonPlansOfCoursePostponed; both ints are required, with no default.
    /// </summary>
    public class LessonPlansOfCoursePreponed : CommandEvent
    {
        public LessonPlansOfCoursePreponed(int courseId, int startingAppointmentId)
        {
            CourseId = courseId;
            StartingAppointmentId = startingAppointmentId;
        }

        public int CourseId { get; set; }
        public int StartingAppointmentId { get; set; }
    }

    /// <summary>
    /// Date-range form with no course id, so it is not limited to one course. FirstDate is not
    /// checked to be on or before LastDate.
    /// </summary>
    public class LessonPlansOfDateRangePostponed : CommandEvent
    {
        public LessonPlansOfDateRangePostponed(DateTime firstDate, DateTime lastDate)
        {
            FirstDate = firstDate;
            LastDate = lastDate;
        }

        public DateTime FirstDate { get; set; }
        public DateTime LastDate { get; set; }
    }

    /// <summary>
    /// Carries both an AppointmentRuleId and an AppointmentId, since a rescheduled appointment is
    /// identified within its series. The new start date is a DateTime and the times are TimeSpans,
    /// following the LessonsAdded split. IsCourseAppointment, IsTimeChanged and IsDouble are
    /// independent flags, so for example IsTimeChanged may be false while new times are still
    /// supplied.
    /// </summary>
    public class AppointmentRescheduled : CommandEvent
    {
        public AppointmentRescheduled(
            int appointmentRuleId, 
            int appointmentId, 
            DateTime newStartsAtDate, 
            TimeSpan newStartsAtTime, 
            TimeSpan newEndsAtTime, 
            string room, 
            bool isCourseAppointment, 
            bool isTimeChanged,
            bool isDouble)
        {
            AppointmentRuleId = appointmentRuleId;
            AppointmentId = appointmentId;
            NewStartsAtDate = newStartsAtDate;
            NewStartsAtTime = newStartsAtTime;
            NewEndsAtTime = newEndsAtTime;
            Room = room;
            IsCourseAppointment = isCourseAppointment;
            IsTimeChanged = isTimeChanged;
            IsDouble = isDouble;
        }

        public int AppointmentRuleId { get; set; }
        public int AppointmentId { get; set; }
        public DateTime NewStartsAtDate { get; set; }
        public TimeSpan NewStartsAtTime { get; set; }
        public TimeSpan NewEndsAtTime { get; set; }
        public string Room { get; set; }
        public bool IsCourseAppointment { get; set; }
        public bool IsTimeChanged { get; set; }
        public bool IsDouble { get; set; }
    }

    /// <summary>
    /// Creates a one-off lesson on a given date. CreateMissingAttendances is only a flag here;
    /// MissingAttendancesCreated is the separate event that names a concrete appointment.
    /// </summary>
    public class AdhocLessonCreated : CommandEvent
    {
        public AdhocLessonCreated(int courseId, DateTime date, bool createMissingAttendances)
        {
            CourseId = courseId;
            Date = date;
            CreateMissingAttendances = createMissingAttendances;
        }

        public int CourseId { get; set; }
        public DateTime Date { get; set; }
        public bool CreateMissingAttendances { get; set; }
    }

    /// <summary>
    /// Preparations is a single free-text string per appointment, replaced as a whole.
    /// </summary>
    public class LessonPreparationsChanged : CommandEvent
    {
        public LessonPreparationsChanged(int appointmentId, string preparations)
        {
            AppointmentId = appointmentId;
            Preparations = preparations;
        }

        public int AppointmentId { get; set; }
        public string Preparations { get; set; }
    }


    /// <summary>
    /// Replaces the definition of an existing grading key. Limits is one string, and its format is
    /// not parsed here. MaxPoints and UsePercent are stored without checking each other, so for
    /// example MaxPoints 0 with UsePercent false is accepted.
    /// </summary>
    public class GradingKeyChanged : CommandEvent
    {
        public GradingKeyChanged(int gradingKeyId, string name, string limits, int maxPoints, bool usePercent, GradingKeyType gradingKeyType)
        {
            GradingKeyId = gradingKeyId;
            Name = name;
            Limits = limits;
            MaxPoints = maxPoints;
            UsePercent = usePercent;
            GradingKeyType = gradingKeyType;
        }

        public int GradingKeyId { get; set; }
        public string Name { get; set; }
        public string Limits { get; set; }
        public int MaxPoints { get; set; }
        public bool UsePercent { get; set; }
        public GradingKeyType GradingKeyType { get; set; }
    }


    /// <summary>
    /// IsDouble and IsBlockingLessons each come as a pair: one form keyed by a single appointment
    /// and one keyed by a rule, with no FirstDay variant.
    /// </summary>
    public class AppointmentIsDoubleChanged : CommandEvent
    {
        public AppointmentIsDoubleChanged(int appointmentId, bool isDouble)
        {
            AppointmentId = appointmentId;
            IsDouble = isDouble;
        }

        public int AppointmentId { get; set; }
        public bool IsDouble { get; set; }
    }

    /// <summary>
    /// Rule-level IsDouble change, keyed by AppointmentRuleId.
    /// </summary>
    public class AppointmentRuleIsDoubleChanged : CommandEvent
    {
        public AppointmentRuleIsDoubleChanged(int appointmentRuleId, bool isDouble)
        {
            AppointmentRuleId = appointmentRuleId;
            IsDouble = isDouble;
        }

        public int AppointmentRuleId { get; set; }
        public bool IsDouble { get; set; }
    }
    /// <summary>
    /// Single-appointment form of the IsBlockingLessons flag.
    /// </summary>
    public class AppointmentIsBlockingLessonsChanged : CommandEvent
    {
        public AppointmentIsBlockingLessonsChanged(int appointmentId, bool isBlockingLessons)
        {
            AppointmentId = appointmentId;
            IsBlockingLessons = isBlockingLessons;
        }

        public int AppointmentId { get; set; }
        public bool IsBlockingLessons { get; set; }
    }

    /// <summary>
    /// Rule-level form of the IsBlockingLessons flag.
    /// </summary>
    public class AppointmentRuleIsBlockingLessonsChanged : CommandEvent
    {
        public AppointmentRuleIsBlockingLessonsChanged(int appointmentRuleId, bool isBlockingLessons)
        {
            AppointmentRuleId = appointmentRuleId;
            IsBlockingLessons = isBlockingLessons;
        }

        public int AppointmentRuleId { get; set; }
        public bool IsBlockingLessons { get; set; }
    }

    /// <summary>
    /// Cancels every day between FirstDate and LastDate with one shared reason. The range order is
    /// not checked, and both dates keep their time parts as passed.
    /// </summary>
    public class DaysCanceled : CommandEvent
    {
        public DaysCanceled(DateTime firstDate, DateTime lastDate, string cancelReason)
        {
            FirstDate = firstDate;
            LastDate = lastDate;
            CancelReason = cancelReason;
        }

        public DateTime FirstDate { get; set; }
        public DateTime LastDate { get; set; }
        public string CancelReason { get; set; }
    }

    /// <summary>
    /// Reverse of DaysCanceled over a date range. It carries no reason field.
    /// </summary>
    public class DaysAccepted : CommandEvent
    {
        public DaysAccepted(DateTime firstDate, DateTime lastDate)
        {
            FirstDate = firstDate;
            LastDate = lastDate;
        }

        public DateTime FirstDate { get; set; }
        public DateTime LastDate { get; set; }
    }

    /// <summary>
    /// Only a region code string is carried; which holidays follow from it is not decided here.
    /// </summary>
    public class HolidaysChanged : CommandEvent
    {
        public HolidaysChanged(string regionCode)
        {
            RegionCode = regionCode;
        }

        public string RegionCode { get; set; }
    }

    /// <summary>
    /// Adds a grade under a grading category using the GradingSystemEnum form. No course id is
    /// included, so the category id is the only anchor. Weight is a plain int with no range check.
    /// </summary>
    public class GradeAdded : CommandEvent
    {
        public GradeAdded(GradingSystemEnum gradingSystem, int gradingCategoryId, string title, string description, int weight)
        {
            GradingSystem = gradingSystem;
            GradingCategoryId = gradingCategoryId;
            Title = title;
            Description = description;
            Weight = weight;
        }
    
        public GradingSystemEnum GradingSystem { get; set; }
        public int GradingCategoryId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Weight { get; set; }
    }
    

    /// <summary>
    /// Adds a category under a parent category within a course. The parent id is a plain int with
    /// no default, so a caller always supplies some value.
    /// </summary>
    public class GradingCategoryAdded : CommandEvent
    {
        public GradingCategoryAdded(int courseId, int parentGradingCategoryId, string title, string description,
            int weight)
        {
            CourseId = courseId;
            ParentGradingCategoryId = parentGradingCategoryId;
            Title = title;
            Description = description;
            Weight = weight;
        }

        public int CourseId { get; set; }
        public int ParentGradingCategoryId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>
    /// Moves a category to a new parent. No check prevents the new parent id from equalling the
    /// category's own id.
    /// </summary>
    public class GradingCategoryMoved : CommandEvent
    {
        public GradingCategoryMoved(int gradingCategoryId, int newParentGradingCategoryId)
        {
            GradingCategoryId = gradingCategoryId;
            NewParentGradingCategoryId = newParentGradingCategoryId;
        }

        public int GradingCategoryId { get; set; }
        public int NewParentGradingCategoryId { get; set; }
    }

    /// <summary>
    /// Unlike GradingKeyChanged, this class carries a course id and a GradingSystem, and
    /// GradingSystem is a string here rather than GradingSystemEnum or int. Limits, MaxPoints and
    /// UsePercent follow GradingKeyChanged.
    /// </summary>
    public class GradingKeyAdded : CommandEvent
    {
        public GradingKeyAdded(
            int courseId, 
            string gradingSystem, 
            string name, 
            string limits, 
            int maxPoints, 
            bool usePercent, 
            GradingKeyType gradingKeyType)
        {
            CourseId = courseId;
            GradingSystem = gradingSystem;
            Name = name;
            Limits = limits;
            MaxPoints = maxPoints;
            UsePercent = usePercent;
            GradingKeyType = gradingKeyType;
        }

        public int CourseId { get; set; }
        public string GradingSystem { get; set; }
        public string Name { get; set; }
        public string Limits { get; set; }
        public int MaxPoints { get; set; }
        public bool UsePercent { get; set; }
        public GradingKeyType GradingKeyType { get; set; }
    }

    /// <summary>
    /// Deletes a grading key by id only.
    /// </summary>
    public class GradingKeyDeleted : CommandEvent
    {
        public GradingKeyDeleted(int gradingKeyId)
        {
            GradingKeyId = gradingKeyId;
        }

        public int GradingKeyId { get; set; }
    }

    /// <summary>
    /// Addresses one attendance record by three ids at once: membership, appointment and
    /// attendance. The constructor order (membership, appointment, attendance, flag) differs from
    /// the property order, where AttendanceId comes first.
    /// </summary>
    public class HomeworkMissingChanged : CommandEvent
    {
        public HomeworkMissingChanged(int courseMembershipId, int appointmentId, int attendanceId, bool homeworkIsMissing)
        {
            CourseMembershipId = courseMembershipId;
            AppointmentId = appointmentId;
            AttendanceId = attendanceId;
            HomeworkIsMissing = homeworkIsMissing;
        }

        public int AttendanceId { get; set; }
        public bool HomeworkIsMissing { get; set; }
        public int CourseMembershipId { get; set; }
        public int AppointmentId { get; set; }
    }

    /// <summary>
    /// Same id triple and order as HomeworkMissingChanged, with MaterialIsMissing as the flag.
    /// </summary>
    public class MaterialIsMissingChanged : CommandEvent
    {
        public MaterialIsMissingChanged(int courseMembershipId, int appointmentId, int attendanceId,
            bool materialIsMissing)
        {
            CourseMembershipId = courseMembershipId;
            AppointmentId = appointmentId;
            AttendanceId = attendanceId;
            MaterialIsMissing = materialIsMissing;
        }

        public int AttendanceId { get; set; }
        public bool MaterialIsMissing { get; set; }
        public int CourseMembershipId { get; set; }
        public int AppointmentId { get; set; }
    }

    /// <summary>
    /// Sets a RemarkStatus value on an attendance. AttendanceRemarkAdded and
    /// AttendanceRemarkRemoved below carry ints instead of the RemarkStatus type.
    /// </summary>
    public class AttendanceRemarkToggled : CommandEvent
    {
        public AttendanceRemarkToggled(int attendanceId, RemarkStatus remarkStatus)
        {
            AttendanceId = attendanceId;
            RemarkStatus = remarkStatus;
        }

        public int AttendanceId { get; set; }
        public RemarkStatus RemarkStatus { get; set; }
    }


    /// <summary>
    /// Adds a dated grade under a category. gradingKeyId, maxPoints and weight default to -1, so
    /// new NewGradeAtDateAdded(3, "Test", 7, date) stores -1 in all three.
    /// NewGradeAtAppointmentAdded defaults weight to 1 instead, so the two events differ when
    /// weight is left out.
    /// </summary>
    public class NewGradeAtDateAdded : CommandEvent
    {
        public NewGradeAtDateAdded(int parentGradingCategoryId, string title, int courseId, DateTime date, int gradingKeyId = -1, int maxPoints = -1, int weight = -1)
        {
            ParentGradingCategoryId = parentGradingCategoryId;
            Title = title;
            CourseId = courseId;
            Date = date;
            GradingKeyId = gradingKeyId;
            MaxPoints = maxPoints;
            Weight = weight;
        }

        public int ParentGradingCategoryId { get; set; }
        public string Title { get; set; }
        public int CourseId { get; set; }
        public DateTime Date { get; set; }
        public int GradingKeyId { get; set; }
        public int MaxPoints { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>
    /// Switches a course's grading scheme. The property is named GradingSystemEnum, the same as its
    /// type.
    /// </summary>
    public class GradingSchemeChanged : CommandEvent
    {
        public GradingSchemeChanged(int courseId, GradingSystemEnum gradingSystemEnum)
        {
            CourseId = courseId;
            GradingSystemEnum = gradingSystemEnum;
        }

        public int CourseId { get; set; }
        public GradingSystemEnum GradingSystemEnum { get; set; }
    }

    /// <summary>
    /// Changes only the weight of one grading criteria entry, with no range check on Weight.
    /// </summary>
    public class GradeWeightChanged : CommandEvent
    {
        public GradeWeightChanged(int gradingCriteriaId, int weight)
        {
            GradingCriteriaId = gradingCriteriaId;
            Weight = weight;
        }

        public int GradingCriteriaId { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>
    /// Sets or clears a grade. Grade is int?, so null can be carried explicitly. The membership id
    /// property here is CoursMembershipId, whereas GradePointsChanged names it CourseMembershipId,
    /// so code handling both must use each name as declared.
    /// </summary>
    public class GradeChanged : CommandEvent
    {
        public GradeChanged(
            int gradingCriteriaId,
            int gradingRecordId,
            int coursMembershipId,
            int attendanceId,
            int appointmentId,
            int? grade,
            string remark
        )
        {
            GradingCriteriaId = gradingCriteriaId;
            GradingRecordId = gradingRecordId;
            CoursMembershipId = coursMembershipId;
            AttendanceId = attendanceId;
            AppointmentId = appointmentId;
            Grade = grade;
            Remark = remark;
        }

        public int GradingCriteriaId { get; set; }
        public int GradingRecordId { get; set; }
        public int CoursMembershipId { get; set; }
        public int AttendanceId { get; set; }
        public int AppointmentId { get; set; }
        public int? Grade { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// Continues a grade for a category at an appointment with a student list and a
    /// GradeMissingStudents flag. The list is stored by reference, and an empty list is accepted.
    /// </summary>
    public class GradeContinued : CommandEvent
    {
        public GradeContinued(
            int gradingCategoryId,
            int appointmentId,
            int courseId,
            List<int> studentIds,
            bool gradeMissingStudents
        )
        {
            GradingCategoryId = gradingCategoryId;
            AppointmentId = appointmentId;
            CourseId = courseId;
            StudentIds = studentIds;
            GradeMissingStudents = gradeMissingStudents;
        }

        public int GradingCategoryId { get; set; }
        public int AppointmentId { get; set; }
        public int CourseId { get; set; }
        public List<int> StudentIds { get; set; }
        public bool GradeMissingStudents { get; set; }
    }

    /// <summary>
    /// Same core as GradeContinued plus a title and three optional values. gradingKeyId and
    /// maxPoints default to -1 and weight to 1, so a call without them yields GradingKeyId -1,
    /// MaxPoints -1 and Weight 1.
    /// </summary>
    public class NewGradeAtAppointmentAdded : CommandEvent
    {
        public NewGradeAtAppointmentAdded(
            int gradingCategoryId,
            int appointmentId,
            List<int> studentIds,
            int courseId,
            string title,
            bool gradeMissingStudents,
            int gradingKeyId = -1, 
            int maxPoints = -1,
            int weight = 1
        )
        {
            GradingCategoryId = gradingCategoryId;
            AppointmentId = appointmentId;
            StudentIds = studentIds;
            CourseId = courseId;
            Title = title;
            GradeMissingStudents = gradeMissingStudents;
            GradingKeyId = gradingKeyId;
            MaxPoints = maxPoints;
            Weight = weight;
        }

        public int GradingCategoryId { get; set; }
        public int AppointmentId { get; set; }
        public List<int> StudentIds { get; set; }
        public int CourseId { get; set; }
        public string Title { get; set; }
        public bool GradeMissingStudents { get; set; }
        public int GradingKeyId { get; set; }
        public int MaxPoints { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>
    /// Edits a category entry using Criteria-named ids (GradingCriteriaId,
    /// ParentGradingCriteriaId), while GradingCategoryAdded and GradingCategoryMoved use
    /// Category-named ones. Title, description, parent, grading system and weight are all replaced
    /// together.
    /// </summary>
    public class GradingCategoryEdited : CommandEvent
    {
        public GradingCategoryEdited(
            int gradingCriteriaId,
            string title,
            string description,
            int parentGradingCriteriaId,
            GradingSystemEnum gradingSystem,
            int weight
        )
        {
            GradingCriteriaId = gradingCriteriaId;
            Title = title;
            Description = description;
            ParentGradingCriteriaId = parentGradingCriteriaId;
            GradingSystem = gradingSystem;
            Weight = weight;
        }

        public int GradingCriteriaId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int ParentGradingCriteriaId { get; set; }
        public GradingSystemEnum GradingSystem { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>
    /// Adds a remark status to an attendance addressed by appointment and membership. The
    /// attendance id itself is not carried, unlike AttendanceRemarkRemoved.
    /// </summary>
    public class AttendanceRemarkAdded : CommandEvent
    {
        public AttendanceRemarkAdded(int remarkStatusId, int appointmentId, int courseMembershipId)
        {
            RemarkStatusId = remarkStatusId;
            AppointmentId = appointmentId;
            CourseMembershipId = courseMembershipId;
        }

        public int RemarkStatusId { get; set; }
        public int AppointmentId { get; set; }
        public int CourseMembershipId { get; set; }
    }

    /// <summary>
    /// Removes a remark status from an attendance addressed directly by AttendanceId.
    /// </summary>
    public class AttendanceRemarkRemoved : CommandEvent
    {
        public AttendanceRemarkRemoved(int remarkStatusId, int attendanceId)
        {
            RemarkStatusId = remarkStatusId;
            AttendanceId = attendanceId;
        }

        public int RemarkStatusId { get; set; }
        public int AttendanceId { get; set; }
    }

    /// <summary>
    /// Free-text attendance remark, addressed by the same three ids as the other attendance events.
    /// </summary>
    public class AttendanceRemarkUpdated : CommandEvent
    {
        public AttendanceRemarkUpdated(int courseMembershipId, int appointmentId, int attendanceId, string remark)
        {
            CourseMembershipId = courseMembershipId;
            AppointmentId = appointmentId;
            AttendanceId = attendanceId;
            Remark = remark;
        }

        public int CourseMembershipId { get; set; }
        public int AppointmentId { get; set; }
        public int AttendanceId { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// Sets an attendance status from AttendanceStatusEnum for the attendance given by the id
    /// triple.
    /// </summary>
    public class AttendanceUpdated : CommandEvent
    {
        public AttendanceUpdated(int courseMembershipId, int appointmentId, int attendanceId,
            AttendanceStatusEnum status)
        {
            CourseMembershipId = courseMembershipId;
            AppointmentId = appointmentId;
            AttendanceId = attendanceId;
            Status = status;
        }

        public int CourseMembershipId { get; set; }
        public int AppointmentId { get; set; }
        public int AttendanceId { get; set; }
        public AttendanceStatusEnum Status { get; set; }
    }

    /// <summary>
    /// MinutesLate is a plain int with no lower or upper bound, so 0 and negative values are stored
    /// unchanged.
    /// </summary>
    public class AttendanceMinutesLateChanged : CommandEvent
    {
        public AttendanceMinutesLateChanged(int courseMembershipId, int appointmentId, int attendanceId, int minutesLate)
        {
            CourseMembershipId = courseMembershipId;
            AppointmentId = appointmentId;
            AttendanceId = attendanceId;
            MinutesLate = minutesLate;
        }

        public int CourseMembershipId { get; set; }
        public int AppointmentId { get; set; }
        public int AttendanceId { get; set; }
        public int MinutesLate { get; set; }
    }

    /// <summary>
    /// Prepares grading of one criteria entry for a list of students in a course. The list is kept
    /// by reference.
    /// </summary>
    public class BatchGradingPrepared : CommandEvent
    {
        public BatchGradingPrepared(int courseId, int gradingCriteriaId, List<int> studentIds)
        {
            CourseId = courseId;
            GradingCriteriaId = gradingCriteriaId;
            StudentIds = studentIds;
        }

        public int CourseId { get; set; }
        public int GradingCriteriaId { get; set; }
        public List<int> StudentIds { get; set; }
    }

    /// <summary>
    /// Overwrites a grade for a membership. Grade is int?, so null is allowed, and the text field
    /// here is Remarks (plural), unlike the Remark in GradeChanged.
    /// </summary>
    public class GradeOverwritten : CommandEvent
    {
        public GradeOverwritten(int gradingCriteriaId, int courseMembershipId, int? grade, string remarks)
        {
            GradingCriteriaId = gradingCriteriaId;
            CourseMembershipId = courseMembershipId;
            Grade = grade;
            Remarks = remarks;
        }

        public int GradingCriteriaId { get; set; }
        public int CourseMembershipId { get; set; }
        public int? Grade { get; set; }
        public string Remarks { get; set; }
    }

    /// <summary>
    /// Carries only a grading record id; the type alone tells a handler that a calculation is
    /// requested or done.
    /// </summary>
    public class GradeCalculated : CommandEvent
    {
        public GradeCalculated(int gradingRecordId)
        {
            GradingRecordId = gradingRecordId;
        }

        public int GradingRecordId { get; set; }
    }

    /// <summary>
    /// Point-based counterpart of GradeChanged with the same id set. Points is float?, so
    /// fractional values and null are both allowed. Note that GradeChanged uses int? and
    /// AdditionalStudentsGraded uses double?.
    /// </summary>
    public class GradePointsChanged : CommandEvent
    {
        public GradePointsChanged(
            int gradingCriteriaId, 
            int gradingRecordId, 
            int courseMembershipId, 
            int attendanceId, 
            int appointmentId, 
            float? points, 
            string remark)
        {
            GradingCriteriaId = gradingCriteriaId;
            GradingRecordId = gradingRecordId;
            CourseMembershipId = courseMembershipId;
            AttendanceId = attendanceId;
            AppointmentId = appointmentId;
            Points = points;
            Remark = remark;
        }

        public int GradingCriteriaId { get; set; }
        public int GradingRecordId { get; set; }
        public int CourseMembershipId { get; set; }
        public int AttendanceId { get; set; }
        public int AppointmentId { get; set; }
        public float? Points { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// Every parameter is optional, so new GradeRemarkChanged() is valid and stores -1 in all three
    /// ids and an empty remark. A caller therefore has to pass whichever ids apply. The constructor
    /// order is category, membership, record, remark.
    /// </summary>
    public class GradeRemarkChanged : CommandEvent
    {
        public GradeRemarkChanged(int gradingCategoryId = -1, int courseMembershipId = -1, int gradingRecordId = -1, string remark = "")
        {
            GradingCategoryId = gradingCategoryId;
            CourseMembershipId = courseMembershipId;
            GradingRecordId = gradingRecordId;
            Remark = remark;
        }

        public int GradingRecordId { get; set; }
        public string Remark { get; set; }
        public int GradingCategoryId { get; set; }
        public int CourseMembershipId { get; set; }
    }

    /// <summary>
    /// Names the course and appointment for which attendances are to be created; no student list is
    /// carried.
    /// </summary>
    public class MissingAttendancesCreated : CommandEvent
    {
        public MissingAttendancesCreated(int courseId, int appointmentId)
        {
            CourseId = courseId;
            AppointmentId = appointmentId;
        }

        public int CourseId { get; set; }
        public int AppointmentId { get; set; }
    }

    /// <summary>
    /// Holds two separate lists, StudentIds and AttendanceIds, each stored by reference. The
    /// constructor does not check that they have the same length or order. PreallocatedGrade is
    /// double? and may be null.
    /// </summary>
    public class AdditionalStudentsGraded : CommandEvent
    {
        public AdditionalStudentsGraded(
            List<int> studentIds, 
            List<int> attendanceIds, 
            int courseId, 
            int gradingCriteriaId, 
            int appointmentId, 
            double? preallocatedGrade)
        {
            StudentIds = studentIds;
            AttendanceIds = attendanceIds;
            CourseId = courseId;
            GradingCriteriaId = gradingCriteriaId;
            AppointmentId = appointmentId;
            PreallocatedGrade = preallocatedGrade;
        }

        public List<int> StudentIds { get; set; }
        public List<int> AttendanceIds { get; set; }
        public int CourseId { get; set; }
        public int GradingCriteriaId { get; set; }
        public int AppointmentId { get; set; }
        public double? PreallocatedGrade { get; set; }
    }

    /// <summary>
    /// Deletes a grading criteria entry by id only.
    /// </summary>
    public class GradingDeleted : CommandEvent
    {
        public GradingDeleted(int gradingCriteriaId)
        {
            GradingCriteriaId = gradingCriteriaId;
        }

        public int GradingCriteriaId { get; set; }
    }


    /// <summary>
    /// Deletes a single grading record; compare with GradingDeleted, which is keyed by criteria id.
    /// </summary>
    public class GradeDeleted : CommandEvent
    {
        public GradeDeleted(int gradingRecordId)
        {
            GradingRecordId = gradingRecordId;
        }

        public int GradingRecordId { get; set; }
    }


    /// <summary>
    /// Deletes a remark status definition by id.
    /// </summary>
    public class RemarkStatusDeleted : CommandEvent
    {
        public RemarkStatusDeleted(int remarkStatusId)
        {
            RemarkStatusId = remarkStatusId;
        }

        public int RemarkStatusId { get; set; }
    }


    /// <summary>
    /// Defines a remark status. iconId defaults to null, so a two-argument call leaves IconId null.
    /// </summary>
    public class RemarkStatusAdded : CommandEvent
    {
        public RemarkStatusAdded(string title, bool showInAttendance, string iconId = null)
        {
            Title = title;
            ShowInAttendance = showInAttendance;
            IconId = iconId;
        }

        public string Title { get; set; }
        public bool ShowInAttendance { get; set; }

        public string IconId { get; set; }
    }


    /// <summary>
    /// Replaces all fields of a remark status. iconId also defaults to null, so omitting it sends
    /// null rather than keeping the current icon.
    /// </summary>
    public class RemarkStatusUpdated : CommandEvent
    {
        public RemarkStatusUpdated(int remarkStatusId, string title, bool showInAttendance, string iconId = null)
        {
            RemarkStatusId = remarkStatusId;
            Title = title;
            ShowInAttendance = showInAttendance;
            IconId = iconId;
        }

        public int RemarkStatusId { get; set; }
        public string Title { get; set; }
        public bool ShowInAttendance { get; set; }
        public string IconId { get; set; }
    }


    /// <summary>
    /// Replaces the remark for one course membership. CourseRemarksChanged addresses the same kind
    /// of text by course and student ids instead.
    /// </summary>
    public class CourseRemarkUpdated : CommandEvent
    {
        public CourseRemarkUpdated(int courseMembershipId, string remark)
        {
            CourseMembershipId = courseMembershipId;
            Remark = remark;
        }

        public int CourseMembershipId { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// Remark attached to the student, not to a course membership.
    /// </summary>
    public class StudentRemarkUpdated : CommandEvent
    {
        public StudentRemarkUpdated(int studentId, string remark)
        {
            StudentId = studentId;
            Remark = remark;
        }

        public int StudentId { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// Creates a checklist with a required DueDate; ChecklistChanged makes the date nullable.
    /// </summary>
    public class ChecklistAdded : CommandEvent
    {
        public ChecklistAdded(int courseId, string title, DateTime dueDate)
        {
            CourseId = courseId;
            Title = title;
            DueDate = dueDate;
        }

        public int CourseId { get; set; }
        public string Title { get; set; }
        public DateTime DueDate { get; set; }
    }

    /// <summary>
    /// Removes a checklist by id.
    /// </summary>
    public class ChecklistRemoved : CommandEvent
    {
        public ChecklistRemoved(int checklistId)
        {
            ChecklistId = checklistId;
        }

        public int ChecklistId { get; set; }
    }


    public class TodoListAdded : CommandEvent
    {
        public TodoListAdded(int courseId, int appointmentId, string title, DateTime dueDate, string todos)
        {
            CourseId = courseId;
            AppointmentId = appointmentId;
            Title = title;
            DueDate = dueDate;
            Todos = todos;
        }

        public int CourseId { get; set; }
        public int AppointmentId { get; set; }
        public string Title { get; set; }
        public DateTime DueDate { get; set; }
        public string Todos { get; set; }
    }


    /// <summary>
    /// Student ids are typed IList&lt;int&gt; here, not List&lt;int&gt; as in the other events, so
    /// arrays or other IList implementations are accepted and stored by reference.
    /// </summary>
    public class StudentsAddedToChecklist : CommandEvent
    {
        public StudentsAddedToChecklist(int checklistId, IList<int> studentIds)
        {
            ChecklistId = checklistId;
            StudentIds = studentIds;
        }

        public int ChecklistId { get; set; }
        public IList<int> StudentIds { get; set; }
    }


    public class TodosChanged : CommandEvent
    {
        public TodosChanged(int checklistId, string todos)
        {
            ChecklistId = checklistId;
            Todos = todos;
        }

        public int ChecklistId { get; set; }
        public string Todos { get; set; }
    }


    /// <summary>
    /// Id property is CheckListEntryId, with a capital L, while ChecklistEntryChecked and
    /// ChecklistEntryRemoved use ChecklistEntryId, so access by name must match each spelling.
    /// </summary>
    public class ChecklistEntryRemarkChanged : CommandEvent
    {
        public ChecklistEntryRemarkChanged(int checkListEntryId, string remark)
        {
            CheckListEntryId = checkListEntryId;
            Remark = remark;
        }

        public int CheckListEntryId { get; set; }
        public string Remark { get; set; }
    }


    /// <summary>
    /// Edits a checklist's title and due date. DueDate is DateTime? here, so null can be passed,
    /// unlike in ChecklistAdded. Its id is named CheckListId.
    /// </summary>
    public class ChecklistChanged : CommandEvent
    {
        public ChecklistChanged(int checkListId, string title, DateTime? dueDate)
        {
            CheckListId = checkListId;
            Title = title;
            DueDate = dueDate;
        }

        public int CheckListId { get; set; }
        public string Title { get; set; }
        public DateTime? DueDate { get; set; }
    }


    /// <summary>
    /// Sets an entry's checked state explicitly rather than toggling it, so replaying the event
    /// gives the same result.
    /// </summary>
    public class ChecklistEntryChecked : CommandEvent
    {
        public ChecklistEntryChecked(int checklistEntryId, bool isChecked)
        {
            ChecklistEntryId = checklistEntryId;
            IsChecked = isChecked;
        }

        public int ChecklistEntryId { get; set; }
        public bool IsChecked { get; set; }
    }


    /// <summary>
    /// Removes a single checklist entry by id.
    /// </summary>
    public class ChecklistEntryRemoved : CommandEvent
    {
        public ChecklistEntryRemoved(int checklistEntryId)
        {
            ChecklistEntryId = checklistEntryId;
        }

        public int ChecklistEntryId { get; set; }
    }


    /// <summary>
    /// Replaces a course's seating with the given list of Seat objects. The list reference is
    /// stored as is, and an empty list is accepted.
    /// </summary>
    public class SeatingPlanUpdated : CommandEvent
    {
        public SeatingPlanUpdated(int courseId, List<Seat> seats)
        {
            CourseId = courseId;
            Seats = seats;
        }

        public int CourseId { get; set; }
        public List<Seat> Seats { get; set; }
    }


    /// <summary>
    /// Carries no data; the type alone is the whole message.
    /// </summary>
    public class PicturesOptimized : CommandEvent
    {
        public PicturesOptimized()
        {
        }
    }


    /// <summary>
    /// Imports one student into a course with every field as a string, including Birthday, Gender
    /// and a string StudentId, unlike the DateTime, Gender and int forms elsewhere. Nothing is
    /// parsed here. The constructor order puts studentId fourth while the property StudentId is
    /// declared after Address, so positional calls must follow the constructor.
    /// </summary>
    public class StudentImported : CommandEvent
    {
        public StudentImported(int courseId, string firstName, string lastName, string studentId, string birthday,
            string address, string phone, string email, string gender)
        {
            CourseId = courseId;
            FirstName = firstName;
            LastName = lastName;
            StudentId = studentId;
            Birthday = birthday;
            Address = address;
            Phone = phone;
            Email = email;
            Gender = gender;
        }

        public int CourseId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Birthday { get; set; }
        public string Address { get; set; }
        public string StudentId { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Gender { get; set; }
    }


    /// <summary>
    /// Parameterless event with no properties; only its type carries meaning.
    /// </summary>
    public class DemoDataRemoved : CommandEvent
    {
        public DemoDataRemoved()
        {
        }
    }


    /// <summary>
    /// Parameterless event like DemoDataRemoved; it carries no arguments.
    /// </summary>
    public class FixDatabase : CommandEvent
    {
        public FixDatabase()
        {
        }
    }

    #endregion


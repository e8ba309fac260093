/*
 * Fills the app with sample data through the command service: six courses with 20 to 25 randomly
 * named students each, weekly lessons on random weekday slots over about three months with
 * subject-based titles, and six one-off school events on random dates. CreateDemoData runs these
 * phases in order. Lesson creation walks the courses collected in the first phase. Retitling reads
 * the new appointments back through an IDataService resolved from IoC. Apart from the random
 * generators, its only inputs are the name, title, color and lesson-template tables held in
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;

namespace Core.Services;

public class DemoDataService : IDemoDataService
{
    private readonly ICommandService _commandService;

    private string[] _courseTitles = new[]
    {
        "Deutsch 6.1", "Deutsch 6.3", "Geschichte 6.3", "Geschichte 10.2", "LK Deutsch", "Wirtschaft",
    };

    /// <summary>
    /// Read by index in step with _courseTitles, so course i gets color i, and this array needs at
    /// least as many entries as there are titles.
    /// </summary>
    private CourseColor[] _courseColors = new[]
    {
        CourseColor.FF59B3B1,
        CourseColor.FFFF8800,
        CourseColor.FF247E7C,
        CourseColor.FF33B5E5,
        CourseColor.FF0099CC,
        CourseColor.FFAA66CC,
    };

    private string[] _maleFirstNames = new[]
    {
        "Hannes", "Mark", "Leon", "Anton", "Christopher", "Juli", "Filipe", "Kim", "Julian", "Frank", "Peter", "Ali",
        "Emir", "Yusuf", "Mohammed", "Luca", "Noah", "Ben", "Maxim", "Can", "Selin", "Omar", "Mert", "Samuel", "David",
        "Jonas", "Tobias", "Lukas", "Mert", "Sven", "Nico", "Murat", "Tim", "Sami", "Jannis", "Nils", "Tarek", "Farid",
        "Marlon", "Kaan", "Lian", "Said"
    };

    private string[] _femaleFirstNames = new[]
    {
        "Jasmin", "Pauline", "Evelin", "Frederike", "Lena", "Khulan", "Sophie", "Mia", "Elif", "Aylin", "Fatima", "Leonie",
        "Emma", "Lina", "Amira", "Anna", "Sara", "Nina", "Mariam", "Zeynep", "Melina", "Jasmina", "Milena", "Jana", "Lea",
        "Sinem", "Deniz", "Aisha", "Hannah", "Lara", "Maya", "Svenja", "Mina", "Sibel", "Yara", "Nadia", "Sofia", "Jule",
        "Elena", "Merve", "Daria", "Mila"
    };

    /// <summary>
    /// Drawn independently of the first name for each student; the first/last pair forms the
    /// duplicate-check key within one course.
    /// </summary>
    private string[] _lastNames = new[]
    {
        "Demold", "Turek", "Marienburg", "Süßkind", "Sachtleben", "Mertin", "Park", "Wasser", "Robbe", "Bahrensen", "Künzel",
        "Kontreres", "Laurel", "Migar", "Müller", "Nenashev", "Nowak", "Ross", "Yilmaz", "Schmidt", "Kaya", "Nguyen", "Meier",
        "Öztürk", "Weber", "Schneider", "Hoffmann", "Wagner", "Bauer", "Klein", "Schulz", "Lehmann", "Koch", "Richter", "Wolf",
        "Schröder", "Neumann", "Schwarz", "Zimmermann", "Hartmann", "Lange", "Becker", "Hassan", "Ali", "Demir", "Aydin", "Kilic",
        "Gonzalez", "Ivanov", "Petrov", "Popov", "Mustafa", "Singh", "Patel", "Kim", "Lee", "Chan", "Wong", "Maier", "Fischer",
        "Krüger", "Seidel", "Schmitt", "Lorenz", "Scholz", "Peters", "Walter", "Jung", "Berg", "Schuster", "Graf", "Krause",
        "Brandt", "Hahn", "Schreiber", "Schulte", "Böhm", "Frank", "Winter", "Voigt", "Busch", "Horn", "Sahin", "Celik", "Polat",
        "Aksoy", "Güler"
    };

    public DemoDataService(ICommandService commandService)
    {
        _commandService = commandService;
    }
    
    /// <summary>
    /// Every command is awaited before the next one starts, so courses, students, lessons,
    /// retitling and events are created strictly one after another.
    /// </summary>
    public async System.Threading.Tasks.Task CreateDemoData()
    {
        var rand = new Random();
        var createdCourses = new List<Course>();

        for (int i = 0; i < _courseTitles.Length; i++)
        {
            var course = await _commandService.AddCourse(
                _courseTitles[i],
                _courseColors[i].ColorString(),
                GradingSystemEnum.GermanyDecimal
            );
            createdCourses.Add(course);
                
            // The upper bound of Next is exclusive, so each course gets 20 to 25 students.
            int studentCount = rand.Next(20, 26);
            // Created anew per course, so the same full name may still appear in different
            // courses.
            var usedCombinations = new HashSet<string>();

            for (int j = 0; j < studentCount; j++)
            {
                bool isMale = rand.Next(2) == 0;
                string firstName = isMale
                    ? _maleFirstNames[rand.Next(_maleFirstNames.Length)]
                    : _femaleFirstNames[rand.Next(_femaleFirstNames.Length)];
                string lastName = _lastNames[rand.Next(_lastNames.Length)];
                    
                string combinationKey = $"{firstName},{lastName}";
                    
                // A repeated pair is redrawn by undoing the increment of j. The second condition
                // stops retrying once the set holds as many keys as the tables can combine, which
                // keeps the loop from spinning forever.
                if (usedCombinations.Contains(combinationKey) && usedCombinations.Count < (_maleFirstNames.Length + _femaleFirstNames.Length) * _lastNames.Length)
                {
                    j--;
                    continue;
                }
                    
                usedCombinations.Add(combinationKey);
                var gender = isMale ? Gender.Male : Gender.Female;
                await _commandService.AddNewStudentToCourse(firstName, lastName, course, gender);
            }
        }
            
        // DayOfWeek counts Sunday as 0, so this gives the Monday of the current week, or tomorrow
        // when today is Sunday; on a Wednesday (3) it steps back 2 days.
        var semesterStart = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek + 1);
        // Weekly lessons repeat up to this date, and events are placed between semesterStart and
        // here.
        var semesterEnd = semesterStart.AddMonths(3);
            
        // TimeSpan carries the 90 minutes into the hour, so each slot lasts 1.5 hours, e.g. 8:00
        // to 9:30.
        var availableSlots = new[]
        {
            // Montag
            (Day: DayOfWeek.Monday, Start: new TimeSpan(8, 0, 0), End: new TimeSpan(8, 90, 0)),
            (Day: DayOfWeek.Monday, Start: new TimeSpan(10, 0, 0), End: new TimeSpan(10, 90, 0)),
            (Day: DayOfWeek.Monday, Start: new TimeSpan(12, 0, 0), End: new TimeSpan(12, 90, 0)),
                    
            // Dienstag
            (Day: DayOfWeek.Tuesday, Start: new TimeSpan(8, 0, 0), End: new TimeSpan(8, 90, 0)),
            (Day: DayOfWeek.Tuesday, Start: new TimeSpan(10, 0, 0), End: new TimeSpan(10, 90, 0)),
            (Day: DayOfWeek.Tuesday, Start: new TimeSpan(12, 0, 0), End: new TimeSpan(12, 90, 0)),
                    
            // Mittwoch
            (Day: DayOfWeek.Wednesday, Start: new TimeSpan(8, 0, 0), End: new TimeSpan(8, 90, 0)),
            (Day: DayOfWeek.Wednesday, Start: new TimeSpan(10, 0, 0), End: new TimeSpan(10, 90, 0)),
            (Day: DayOfWeek.Wednesday, Start: new TimeSpan(12, 0, 0), End: new TimeSpan(12, 90, 0)),
                    
            // Donnerstag
            (Day: DayOfWeek.Thursday, Start: new TimeSpan(8, 0, 0), End: new TimeSpan(8, 90, 0)),
            (Day: DayOfWeek.Thursday, Start: new TimeSpan(10, 0, 0), End: new TimeSpan(10, 90, 0)),
            (Day: DayOfWeek.Thursday, Start: new TimeSpan(12, 0, 0), End: new TimeSpan(12, 90, 0)),
                    
            // Freitag
            (Day: DayOfWeek.Friday, Start: new TimeSpan(8, 0, 0), End: new TimeSpan(8, 90, 0)),
            (Day: DayOfWeek.Friday, Start: new TimeSpan(10, 0, 0), End: new TimeSpan(10, 90, 0)),
            (Day: DayOfWeek.Friday, Start: new TimeSpan(12, 0, 0), End: new TimeSpan(12, 90, 0))
        };
            
        // Groups the slots by weekday. These lists are shared by all courses and shrink as slots
        // are taken.
        var availableSlotsPerDay = new Dictionary<DayOfWeek, List<(TimeSpan Start, TimeSpan End)>>();
            
        foreach (var slot in availableSlots)
        {
            if (!availableSlotsPerDay.ContainsKey(slot.Day))
            {
                availableSlotsPerDay[slot.Day] = new List<(TimeSpan, TimeSpan)>();
            }
            availableSlotsPerDay[slot.Day].Add((slot.Start, slot.End));
        }
            
        var rand2 = new Random();
            
        foreach (var course in createdCourses)
        {
            // Two or three lesson days per course, capped by the five weekdays that have slots.
            var numberOfLessonDays = Math.Min(rand2.Next(2, 4), availableSlotsPerDay.Keys.Count);
                
            var availableDays = availableSlotsPerDay.Keys.ToList();
            // Ordering by a fresh random number per weekday shuffles them before the first few are
            // taken.
            var selectedDays = availableDays
                .OrderBy(_ => rand2.Next())
                .Take(numberOfLessonDays)
                .ToList();
                
            foreach (var day in selectedDays)
            {
                var daySlots = availableSlotsPerDay[day];
                // Three slots per day give 15 in total, while six courses can ask for up to 18. A
                // day that has run out is skipped, leaving that course with fewer lesson days.
                if (daySlots.Count == 0)
                    continue;
                    
                var slotIndex = rand2.Next(daySlots.Count);
                var selectedSlot = daySlots[slotIndex];
                // Removing the taken slot keeps two courses from sharing the same day and time.
                daySlots.RemoveAt(slotIndex);
                    
                // First date on or after semesterStart with the wanted weekday; from a Monday (1)
                // to Thursday (4) this is (4 - 1 + 7) % 7 = 3 days later.
                var nextWeekday = semesterStart.AddDays(((int)day - (int)semesterStart.DayOfWeek + 7) % 7);
                    
                // Room numbers 100 to 199, drawn anew for each lesson day.
                var roomName = $"Raum {rand2.Next(100, 200)}";
                    
                await _commandService.AddLessons(
                    course.id,
                    roomName,
                    nextWeekday,
                    semesterEnd,
                    selectedSlot.Start,
                    selectedSlot.End,
                    frequency: AppointmentRuleRepetitionEnum.EveryWeek,
                    isDouble: false
                );
                    
                // All appointments of the course are read back after each AddLessons call, so
                // those created for earlier days are retitled again. Without a registered
                // IDataService, titles stay as AddLessons set them.
                var dataService = IoC.GetService<IDataService>();
                if (dataService != null)
                {
                    var appointments = dataService.GetAppointments(course).ToList();
                    foreach (var app in appointments)
                    {
                        var lessonTitle = GetRandomLessonTitle(course.title);
                        await _commandService.ChangeAppointmentTitleDescription(
                            app.id,
                            lessonTitle,
                            ""
                        );
                    }
                }
            }
        }
        
        // StartHour and DurationHours fix the clock times; all-day entries pass them on as well.
        var events = new[]
        {
            new { Title = "Lehrerkonferenz", Description = "Konferenz des Kollegiums", Location = "Lehrerzimmer", IsAllDay = false, DurationHours = 2, StartHour = 15 },
            new { Title = "Wandertag", Description = "Ausflug der gesamten Schule", Location = "Schulhof", IsAllDay = true, DurationHours = 8, StartHour = 8 },
            new { Title = "Elternabend", Description = "Informationsabend für Eltern", Location = "Aula", IsAllDay = false, DurationHours = 2, StartHour = 18 },
            new { Title = "Schulfest", Description = "Jährliches Schulfest", Location = "Schulhof", IsAllDay = true, DurationHours = 6, StartHour = 10 },
            new { Title = "Fortbildung", Description = "Lehrerfortbildung", Location = "Seminarraum", IsAllDay = false, DurationHours = 3, StartHour = 14 },
            new { Title = "Feiertag", Description = "Schulfrei wegen Feiertag", Location = "", IsAllDay = true, DurationHours = 24, StartHour = 0 }
        };
            
        // Shared by all events so that, where the retries allow, no two fall on the same date.
        var usedDates = new HashSet<DateTime>();
            
        foreach (var ev in events)
        {
            DateTime startDate;
            int attempts = 0;
            
            // A taken date is redrawn up to ten times; after that the duplicate date is kept.
            do
            {
                // The offset runs from 0 to one less than the number of days in the span, so an
                // event never lands on semesterEnd itself.
                startDate = semesterStart.AddDays(rand2.Next((semesterEnd - semesterStart).Days));
                attempts++;
                    
            } while (usedDates.Contains(startDate.Date) && attempts < 10);
                
            usedDates.Add(startDate.Date);
            
            // For Feiertag, hour 0 plus 24 hours ends at midnight of the next day, so both
            // TimeOfDay values are 00:00.
            var startDateTime = startDate.Date.AddHours(ev.StartHour);
            var endDateTime = startDateTime.AddHours(ev.DurationHours);
            
            await _commandService.AddAppointments(
                ev.Title,
                ev.Description,
                ev.Location,
                startDateTime,
                endDateTime,
                startDateTime.TimeOfDay,
                endDateTime.TimeOfDay,
                frequency: AppointmentRuleRepetitionEnum.Once,
                cancelsLessons: false,
                ev.IsAllDay
            );
        }
    }
    
    /// <summary>
    /// Maps a subject name to candidate lesson titles; GetRandomLessonTitle matches these keys
    /// against course titles.
    /// </summary>
    private static readonly Dictionary<string, string[]> _lessonTitleTemplates = new()
    {
        { "Deutsch", new[] { "Grammatik", "Lesen", "Rechtschreibung", "Aufsatz", "Interpretation", "Diktat", "Literatur", "Sprachgebrauch" } },
        { "Geschichte", new[] { "Antike", "Mittelalter", "Neuzeit", "Revolutionen", "Weltkriege", "Demokratie", "Kalter Krieg", "Zeitgeschichte" } },
        { "Wirtschaft", new[] { "Marktwirtschaft", "Unternehmen", "Finanzen", "Globalisierung", "Arbeitsmarkt", "Wirtschaftskreislauf", "BWL", "VWL" } },
        { "LK Deutsch", new[] { "Lyrik", "Drama", "Epik", "Textanalyse", "Rhetorik", "Essay", "Kreatives Schreiben", "Abiturvorbereitung" } }
    };
    
    /// <summary>
    /// An exact key match wins, which gives LK Deutsch its own list even though its title also
    /// contains Deutsch. Otherwise the first key, in dictionary enumeration order, found
    /// case-insensitively in the title is used, so Geschichte 10.2 draws from the Geschichte list.
    /// Titles with no match get Unterrichtseinheit.
    /// </summary>
    private string GetRandomLessonTitle(string courseTitle)
    {
        if (courseTitle != null && _lessonTitleTemplates.TryGetValue(courseTitle, out var exactTemplates))
            return exactTemplates[new Random().Next(exactTemplates.Length)];

        foreach (var template in _lessonTitleTemplates.Keys)
        {
            if (courseTitle.Contains(template, StringComparison.OrdinalIgnoreCase))
            {
                var templates = _lessonTitleTemplates[template];
                return templates[new Random().Next(templates.Length)];
            }
        }
        
        return "Unterrichtseinheit";
    }
}

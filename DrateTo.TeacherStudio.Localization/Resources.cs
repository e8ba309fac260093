/*
 * Supplies the app's user-facing texts in German or English through static read-only string
 * properties. Each property checks one shared language code on every read and returns the German
 * text when that code is exactly "de", otherwise the English text. The code lives in a single
 * static field, which this code writes only in the static constructor, where it starts as "en",
 * and in the instance property Language. Setting Language on Instance or on any other instance
 * therefore switches every property for all callers at once. Nothing is cached, so a string read
 * before a switch keeps its old text, and a few values are format templates or lowercase keys
 * rather than plain labels.
 */
using System;

namespace DrateTo.TeacherStudio.Localization
{
    public partial class Resources
    {
        /// <summary>
        /// Active language code shared by all instances and by every static text property. It is
        /// compared with the string == operator, an ordinal and case-sensitive match. Only the
        /// exact value "de" selects German; "DE", "de-DE", "en", null or anything else yields
        /// English.
        /// </summary>
        private static string _language;

        /// <summary>
        /// Shared object for callers that need an instance, for example to set Language. The text
        /// properties are static and can be read through the type name without it. It is assigned
        /// once in the static constructor and cannot be reassigned afterwards because it is
        /// readonly.
        /// </summary>
        public static readonly Resources Instance;

        /// <summary>
        /// Runs once, before the first access to any static member or the first instance is
        /// created, so English is the starting language when any text property is first read.
        /// Instance is created first; until the next statement runs, _language still holds its
        /// default null, which every text property also treats as English.
        /// </summary>
        static Resources()
        {
            Instance = new Resources();
            _language = "en";
        }

        /// <summary>
        /// Instance-level access to the static _language: the getter and setter read and write the
        /// same static field, so assigning through any instance changes the result of every text
        /// property app-wide. The setter stores the value unchecked. Assigning "German" or "De",
        /// for example, leaves every property returning English, because only the exact string "de"
        /// is recognised.
        /// </summary>
        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Every text property follows this pattern: read _language at call time, return the German
        /// text on an exact "de" match, otherwise fall through to the English text. For example,
        /// with Language set to "de" this returns "Termin zusagen"; after setting it back to "en",
        /// the next read returns "Accept appointment".
        /// </summary>
        public static string AcceptAppointment
        {
            get
            {
                if(_language == "de")
                {
                    return "Termin zusagen";
                }

                // English fallback for every code other than "de", so it also serves codes that
                // have no translation here, such as "fr" or an empty string.
                return "Accept appointment";
            }
        }

        /// <summary>
        /// Explanatory text for the AcceptAppointment action; CancelAppointmentDescription further
        /// down describes the opposite action on the same appointment.
        /// </summary>
        public static string AcceptAppointmentDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Der Termin wird wieder zugesagt.";
                }

                return "The appointment will be accepted again.";
            }
        }

        /// <summary>
        /// Course-bound counterpart of AcceptAppointment: the German text names a lesson
        /// ("Unterrichtsstunde") rather than a general appointment.
        /// </summary>
        public static string AcceptCourseAppointment
        {
            get
            {
                if (_language == "de")
                {
                    return "Unterrichtsstunde zusagen";
                }

                return "Accept lesson";
            }
        }

        /// <summary>
        /// AdCaption, AdText and AdWebsite together make one announcement: a heading, a teaser line
        /// and a link target.
        /// </summary>
        public static string AdCaption
        {
            get
            {
                if (_language == "de")
                {
                    return "TeacherStudio für Windows 10 ist fast fertig";
                }

                return "TeacherStudio for Windows 10 is nearly finished";
            }
        }

        public static string Add
        {
            get
            {
                if (_language == "de")
                {
                    return "Hinzufügen";
                }

                return "Add";
            }
        }

        /// <summary>
        /// Singular form; AddAppointments below is the plural variant with the same structure in
        /// both languages.
        /// </summary>
        public static string AddAppointment
        {
            get
            {
                if (_language == "de")
                {
                    return "Termin anlegen";
                }

                return "Add appointment";
            }
        }

        public static string AddAppointments
        {
            get
            {
                if (_language == "de")
                {
                    return "Termine anlegen";
                }

                return "Add appointments";
            }
        }

        public static string AddChecklist
        {
            get
            {
                if (_language == "de")
                {
                    return "Checkliste hinzufügen";
                }

                return "Add checklist";
            }
        }

        public static string AddChecklistStudents
        {
            get
            {
                if (_language == "de")
                {
                    return "Schülerliste hinzufügen";
                }

                return "Add checklist";
            }
        }

        /// <summary>
        /// Shares its German text with AddNewCourse but differs in English ("Add course" here, "Add
        /// course/class" there), so in English the two properties are not interchangeable.
        /// </summary>
        public static string AddCourse
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurs/Klasse hinzufügen";
                }

                return "Add course";
            }
        }

        /// <summary>
        /// The German text says "import" while the English text says "add existing", so the wording
        /// of this action differs between the two languages.
        /// </summary>
        public static string AddExistingStudent
        {
            get
            {
                if (_language == "de")
                {
                    return "Schüler importieren";
                }

                return "Add existing student";
            }
        }
        

        /// <summary>
        /// The English text uses "Import" while the German "übernehmen" means to take over; both
        /// describe taking students from another course.
        /// </summary>
        public static string AddFromCourse
        {
            get
            {
                if (_language == "de")
                {
                    return "Aus Kurs übernehmen";
                }

                return "Import from course";
            }
        }

        /// <summary>
        /// Singular label; AddGrades is the plural form and CreateGrade a further label for the
        /// same kind of action, each with its own wording.
        /// </summary>
        public static string AddGrade
        {
            get
            {
                if (_language == "de")
                {
                    return "Note anlegen";
                }

                return "Add grade";
            }
        }

        public static string AddGrades
        {
            get
            {
                if (_language == "de")
                {
                    return "Noten hinzufügen";
                }

                return "Add grades";
            }
        }

        /// <summary>
        /// Shares the German text "Notenkategorie anlegen" with CreateGradingCategory, while the
        /// English texts differ ("Add category" vs "Create grade category").
        /// </summary>
        public static string AddGradingCategory
        {
            get
            {
                if (_language == "de")
                {
                    return "Notenkategorie anlegen";
                }

                return "Add category";
            }
        }


        /// <summary>
        /// Progress text shown while holidays are being entered; both languages end with dots to
        /// mark an ongoing step.
        /// </summary>
        public static string AddingHolidays
        {
            get
            {
                if (_language == "de")
                {
                    return "Ferien eintragen...";
                }

                return "Adding holidays..";
            }
        }

        public static string AddLesson
        {
            get
            {
                if (_language == "de")
                {
                    return "Unterricht eintragen";
                }

                return "Add lesson";
            }
        }

        public static string AddNewCourse
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurs/Klasse hinzufügen";
                }

                return "Add course/class";
            }
        }

        /// <summary>
        /// Contrasts with AddExistingStudent: this label stands for creating a fresh student
        /// record, the other for taking one over.
        /// </summary>
        public static string AddNewStudent
        {
            get
            {
                if (_language == "de")
                {
                    return "Schüler neu anlegen";
                }

                return "Add new student";
            }
        }

        public static string AddOrRemoveStudents
        {
            get
            {
                if (_language == "de")
                {
                    return "Schüler hinzufügen/entfernen";
                }

                return "Add/remove students";
            }
        }

        /// <summary>
        /// The German text is only the bare verb "Eintragen", while the English text names the
        /// object ("Enter preparations"), so the German label depends on its surroundings for
        /// meaning.
        /// </summary>
        public static string AddPreparations
        {
            get
            {
                if (_language == "de")
                {
                    return "Eintragen";
                }

                return "Enter preparations";
            }
        }

        public static string Address
        {
            get
            {
                if (_language == "de")
                {
                    return "Adresse";
                }

                return "Address";
            }
        }

        /// <summary>
        /// German "anlegen" and English "Create" both describe creating a new seating plan, not
        /// editing an existing one.
        /// </summary>
        public static string AddSeatingPlan
        {
            get
            {
                if (_language == "de")
                {
                    return "Sitzplan anlegen";
                }

                return "Create seating plan";
            }
        }

        public static string AddStudentHeader
        {
            get
            {
                if (_language == "de")
                {
                    return "Schüler hinzufügen";
                }

                return "Add student";
            }
        }

        public static string AddTodoList
        {
            get
            {
                if (_language == "de")
                {
                    return "Aufgabenliste hinzufügen";
                }

                return "Add todos";
            }
        }

        public static string AdText
        {
            get
            {
                if (_language == "de")
                {
                    return "Teste die neue App als Erster!";
                }

                return "Be the first to test the new app!";
            }
        }

        public static string Advanced
        {
            get
            {
                if (_language == "de")
                {
                    return "Erweitert";
                }

                return "Advanced";
            }
        }

        /// <summary>
        /// Both branches return the same link target, so the language check has no effect on the
        /// result.
        /// </summary>
        public static string AdWebsite
        {
            get
            {
                if (_language == "de")
                {
                    return "http://app-news.example/windows-10-preview";
                }

                return "http://app-news.example/windows-10-preview";
            }
        }

        /// <summary>
        /// Both branches return the identical word "Agenda", so the value is the same whichever
        /// language is active.
        /// </summary>
        public static string Agenda
        {
            get
            {
                if (_language == "de")
                {
                    return "Agenda";
                }

                return "Agenda";
            }
        }

        /// <summary>
        /// Combines two section names with a slash; the German side keeps "Agenda" unchanged and
        /// translates only "Kurse".
        /// </summary>
        public static string AgendaCourses
        {
            get
            {
                if (_language == "de")
                {
                    return "Agenda / Kurse";
                }

                return "Agenda / Courses";
            }
        }

        public static string AllCourses
        {
            get
            {
                if (_language == "de")
                {
                    return "Alle Kurse/Klassen";
                }

                return "All courses/classes";
            }
        }

        public static string AllStudents
        {
            get
            {
                if (_language == "de")
                {
                    return "Alle Schüler";
                }

                return "All students";
            }
        }

        /// <summary>
        /// Full-sentence message rather than a label; it reports that no student in the course is
        /// left to grade.
        /// </summary>
        public static string AllStudentsGradedMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Es wurden bereits alle Schüler in diesem Kurs benotet.";
                }

                return "All students in this course have already been graded.";
            }
        }

        /// <summary>
        /// The two branches differ only in a trailing language tag, so the returned name itself
        /// shows which language is active: it ends in "DE" under "de" and in "EN" for any other
        /// code.
        /// </summary>
        public static string ApplicationName
        {
            get
            {
                if (_language == "de")
                {
                    return "TeacherStudio DE";
                }

                return "TeacherStudio EN";
            }
        }

        public static string Apply
        {
            get
            {
                if (_language == "de")
                {
                    return "Übernehmen";
                }

                return "Apply";
            }
        }

        public static string Appointment
        {
            get
            {
                if (_language == "de")
                {
                    return "Termin";
                }

                return "Appointment";
            }
        }

        /// <summary>
        /// Status label for an appointment in the cancelled state; CancelAppointment and
        /// CancelCourseAppointment are the action labels that lead to it.
        /// </summary>
        public static string AppointmentCanceled
        {
            get
            {
                if (_language == "de")
                {
                    return "Abgesagt";
                }

                return "Canceled";
            }
        }

        /// <summary>
        /// First of the appointment-duration labels: Custom, Day, 45 minutes, 90 minutes, None, 1
        /// hour, 30 minutes and 2 hours. They are declared alphabetically by property name rather
        /// than by length, so 45 and 90 minutes come before 30 minutes here. German keeps the
        /// numerals as digits with "Minuten" or "Stunde(n)".
        /// </summary>
        public static string AppointmentDurationCustom
        {
            get
            {
                if (_language == "de")
                {
                    return "Benutzerdefiniert";
                }

                return "Custom";
            }
        }

        /// <summary>
        /// Same English word as CalendarModeDay ("Day"), but the German texts differ: "Ganztägig"
        /// (all-day) here, "Tag" there. In German the two are not interchangeable.
        /// </summary>
        public static string AppointmentDurationDay
        {
            get
            {
                if (_language == "de")
                {
                    return "Ganztägig";
                }
                return "Day";
            }
        }

        public static string AppointmentDurationFourtyFiveMinutes
        {
            get
            {
                if (_language == "de")
                {
                    return "45 Minuten";
                }

                return "45 Minutes";
            }
        }

        public static string AppointmentDurationNinetyMinutes
        {
            get
            {
                if (_language == "de")
                {
                    return "90 Minuten";
                }

                return "90 Minutes";
            }
        }

        /// <summary>
        /// Under "de" the label is the numeral form "0 Minuten", while the English text is the word
        /// "None"; both name a zero-length duration.
        /// </summary>
        public static string AppointmentDurationNone
        {
            get
            {
                if (_language == "de")
                {
                    return "0 Minuten";
                }

                return "None";
            }
        }

        /// <summary>
        /// Singular unit, unlike AppointmentDurationTwoHours ("2 Stunden" / "2 Hours"), which uses
        /// the plural.
        /// </summary>
        public static string AppointmentDurationOneHour
        {
            get
            {
                if (_language == "de")
                {
                    return "1 Stunde";
                }

                return "1 Hour";
            }
        }

        public static string AppointmentDurationThirtyMinutes
        {
            get
            {
                if (_language == "de")
                {
                    return "30 Minuten";
                }

                return "30 Minutes";
            }
        }

        public static string AppointmentDurationTwoHours
        {
            get
            {
                if (_language == "de")
                {
                    return "2 Stunden";
                }

                return "2 Hours";
            }
        }

        /// <summary>
        /// First of the repetition-rule labels, covering daily, monthly, every 2, 3 and 4 weeks,
        /// weekly, every working day, yearly and once. The German texts are lowercase ("täglich"),
        /// the English ones start with a capital ("Daily"), so casing differs by language.
        /// </summary>
        public static string AppointmentRuleRepitionEveryDay
        {
            get
            {
                if (_language == "de")
                {
                    return "täglich";
                }

                return "Daily";
            }
        }

        public static string AppointmentRuleRepitionEveryMonth
        {
            get
            {
                if (_language == "de")
                {
                    return "monatlich";
                }

                return "Monthly";
            }
        }

        /// <summary>
        /// The German texts of the multi-week rules write the interval as a digit ("alle 2
        /// Wochen"), while the English texts spell it out ("Every two weeks").
        /// </summary>
        public static string AppointmentRuleRepitionEveryTwoWeeks
        {
            get
            {
                if (_language == "de")
                {
                    return "alle 2 Wochen";
                }

                return "Every two weeks";
            }
        }

        public static string AppointmentRuleRepitionEveryThreeWeeks
        {
            get
            {
                if (_language == "de")
                {
                    return "alle 3 Wochen";
                }

                return "Every three weeks";
            }
        }

        public static string AppointmentRuleRepitionEveryFourWeeks
        {
            get
            {
                if (_language == "de")
                {
                    return "alle 4 Wochen";
                }

                return "Every four weeks";
            }
        }

        public static string AppointmentRuleRepitionEveryWeek
        {
            get
            {
                if (_language == "de")
                {
                    return "wöchentlich";
                }

                return "Weekly";
            }
        }

        /// <summary>
        /// Covers working days only, as distinct from AppointmentRuleRepitionEveryDay, which covers
        /// every day.
        /// </summary>
        public static string AppointmentRuleRepitionEveryWorkDay
        {
            get
            {
                if (_language == "de")
                {
                    return "jeden Werktag";
                }

                return "Every working day";
            }
        }

        public static string AppointmentRuleRepitionEveryYear
        {
            get
            {
                if (_language == "de")
                {
                    return "jährlich";
                }

                return "Yearly";
            }
        }

        /// <summary>
        /// Label for an appointment without repetition, the counterpart to every periodic rule
        /// above.
        /// </summary>
        public static string AppointmentRuleRepitionOnce
        {
            get
            {
                if (_language == "de")
                {
                    return "einmalig";
                }

                return "Once";
            }
        }

        public static string Appointments
        {
            get
            {
                if (_language == "de")
                {
                    return "Termine";
                }

                return "Appointments";
            }
        }

        /// <summary>
        /// Placeholder text telling the user a title is required, unlike
        /// CourseAppointmentTitleWatermark, where the title is described as optional.
        /// </summary>
        public static string AppointmentTitleWatermark
        {
            get
            {
                if (_language == "de")
                {
                    return "Titel wird benötigt, z.B. Ferien...";
                }

                return "A title is required, eg. Holiday...";
            }
        }

        /// <summary>
        /// Label for an appointment that belongs to no course, as opposed to the lesson-related
        /// labels such as AcceptCourseAppointment.
        /// </summary>
        public static string AppointmentWithoutCourse
        {
            get
            {
                if (_language == "de")
                {
                    return "Allgemeiner Termin";
                }

                return "General appointment";
            }
        }

        /// <summary>
        /// Both branches return "Version", so the result does not depend on the language.
        /// </summary>
        public static string AppVersion
        {
            get
            {
                if (_language == "de")
                {
                    return "Version";
                }

                return "Version";
            }
        }

        public static string ArchiveCourse
        {
            get
            {
                if (_language == "de")
                {
                    return "Archivieren";
                }

                return "Archive";
            }
        }

        /// <summary>
        /// Label for the option to add debug logs; the DebugLog dialog texts near the end of this
        /// class deal with the same error logs.
        /// </summary>
        public static string AttachDebugLogs
        {
            get
            {
                if (_language == "de")
                {
                    return "Fehlerbericht anhängen";
                }

                return "Attach debug logs";
            }
        }

        public static string Attendance
        {
            get
            {
                if (_language == "de")
                {
                    return "Anwesenheit";
                }

                return "Attendance";
            }
        }

        /// <summary>
        /// Joins two section names with a slash in both languages; the German side uses "Benotung"
        /// for grading.
        /// </summary>
        public static string AttendanceGrades
        {
            get
            {
                if (_language == "de")
                {
                    return "Anwesenheit/Benotung";
                }

                return "Attendance/Grading";
            }
        }

        /// <summary>
        /// Heading for the attendance legend; German "Legende" and English "Legend" are single
        /// words.
        /// </summary>
        public static string AttendanceLegend
        {
            get
            {
                if (_language == "de")
                {
                    return "Legende";
                }

                return "Legend";
            }
        }

        public static string AutomaticBackupFailed
        {
            get
            {
                if (_language == "de")
                {
                    return "Automatische Sicherung fehlgeschlagen";
                }

                return "Automatic Backup failed";
            }
        }

        /// <summary>
        /// The two languages word this differently: German states that no backup can be made
        /// without a password, English asks the user to enter one. Both make backups depend on a
        /// password.
        /// </summary>
        public static string AutomaticBackupInactive
        {
            get
            {
                if (_language == "de")
                {
                    return "Ohne ein Passwort kann keine Sicherung vorgenommen werden.";
                }

                return "Please enter a password to create and restore backups";
            }
        }

        /// <summary>
        /// Full question asking whether to set up regular backups; AutomaticBackupNagTitle supplies
        /// its heading.
        /// </summary>
        public static string AutomaticBackupNagMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Eine regelmäßige Sicherung schützt dich vor Datenverlust. Soll die Sicherung eingerichtet werden?";
                }

                return "A regular backup helps protecting your data. Do you want to enable an automatic backup now?";
            }
        }

        public static string AutomaticBackupNagTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Sicherung einrichten";
                }

                return "Configure backup";
            }
        }

        public static string AutomaticTeacherStudioBackups
        {
            get
            {
                if (_language == "de")
                {
                    return "Automatische TeacherStudio Backups";
                }

                return "Automatic TeacherStudio Backups";
            }
        }

        public static string Back
        {
            get
            {
                if (_language == "de")
                {
                    return "Zurück";
                }

                return "Back";
            }
        }

        /// <summary>
        /// First of the sync-status messages: error, paused by the application, paused on a metered
        /// network, paused with no network, and running. Each property returns one fixed sentence
        /// for its state.
        /// </summary>
        public static string BackgroundTransferStatusError
        {
            get
            {
                if (_language == "de")
                {
                    return "Beim Synchronisieren ist ein Fehler aufgetreten.";
                }

                return "An error occured while syncing.";
            }
        }

        public static string BackgroundTransferStatusPausedByApplication
        {
            get
            {
                if (_language == "de")
                {
                    return "Synchronisieren angehalten.";
                }

                return "Sync paused.";
            }
        }

        /// <summary>
        /// German "getaktete Verbindung" and English "metered connection" both name a network with
        /// limited or billed data as the reason for the pause.
        /// </summary>
        public static string BackgroundTransferStatusPausedCostedNetwork
        {
            get
            {
                if (_language == "de")
                {
                    return "Synchronisieren wegen getakteter Verbindung angehalten.";
                }

                return "Sync paused because of metered connection.";
            }
        }

        public static string BackgroundTransferStatusPausedNoNetwork
        {
            get
            {
                if (_language == "de")
                {
                    return "Kein Netzwerk. Prüfe bitte die Internetverbindung.";
                }

                return "No network detected. Please check your internet connection.";
            }
        }

        /// <summary>
        /// Progress text that ends in dots in both languages ("Synchronisiere...", "Syncing...") to
        /// mark an ongoing step.
        /// </summary>
        public static string BackgroundTransferStatusRunning
        {
            get
            {
                if (_language == "de")
                {
                    return "Synchronisiere...";
                }

                return "Syncing...";
            }
        }

        public static string Backup
        {
            get
            {
                if (_language == "de")
                {
                    return "Sicherung";
                }

                return "Backup";
            }
        }

        /// <summary>
        /// Describes backups as the way to move data between devices by hand; the German text adds
        /// that they can be made and restored at any time.
        /// </summary>
        public static string BackupDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Sicherungen können jederzeit angelegt und wiederhergestellt werden. Mit diesen Sicherungen können die Daten manuell zwischen mehreren Geräten synchronisiert werden.";
                }

                return "You can create backups or restore them again at any time. You can synchronize devices with these backups by transferring them manually.";
            }
        }

        /// <summary>
        /// The text reports that the file could not be written, as a backup failure message
        /// alongside BackupFailed.
        /// </summary>
        public static string BackupEmpty
        {
            get
            {
                if (_language == "de")
                {
                    return "Die Datei konnte nicht geschrieben werden.";
                }

                return "The file could not be written.";
            }
        }

        public static string BackupFailed
        {
            get
            {
                if (_language == "de")
                {
                    return "Sicherung fehlgeschlagen";
                }

                return "Backup failed";
            }
        }

        /// <summary>
        /// Success counterpart to BackupFailed and AutomaticBackupFailed.
        /// </summary>
        public static string BackupSuccessfull
        {
            get
            {
                if (_language == "de")
                {
                    return "Die Sicherung wurde angelegt";
                }

                return "Backup has been created";
            }
        }

        /// <summary>
        /// Shown with BetaClosedTitle; both languages end by saying the app will close shortly.
        /// </summary>
        public static string BetaClosedMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Vielen Dank für das Testen. Wir hoffen, du bist auch bei der nächsten Beta wieder mit dabei. Die App schließt sich gleich.";
                }

                return "Thanks a lot for testing. We would love to see you again in the next Beta. The App will terminate shortly.";
            }
        }

        public static string BetaClosedTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Die Beta ist geschlossen";
                }

                return "This Beta is closed";
            }
        }

        /// <summary>
        /// Message for when no more courses can be created in the beta; BuyUnlimitedCourses is a
        /// separate purchase label.
        /// </summary>
        public static string BetaLimitation
        {
            get
            {
                if (_language == "de")
                {
                    return "In der TeacherStudio-Beta können keine weiteren Kurse angelegt werden.";
                }

                return "You can't add more courses in the TeacherStudio Beta.";
            }
        }

        /// <summary>
        /// Composite-format template whose {0} takes the number of remaining days. For example,
        /// String.Format(BetaTimeBomb, 5) gives "Beta ends in 5 days" in English and "Beta endet in
        /// 5 Tagen" under "de". Without a formatting call, the literal "{0}" stays in the text.
        /// </summary>
        public static string BetaTimeBomb
        {
            get
            {
                if (_language == "de")
                {
                    return "Beta endet in {0} Tagen";
                }

                return "Beta ends in {0} days";
            }
        }

        /// <summary>
        /// Both branches return "Beta-Version", so the language check has no effect here.
        /// </summary>
        public static string BetaToastCaption
        {
            get
            {
                if (_language == "de")
                {
                    return "Beta-Version";
                }

                return "Beta-Version";
            }
        }

        public static string BetaToastText
        {
            get
            {
                if (_language == "de")
                {
                    return "Vielen Dank, dass Du die TeacherStudio-Beta testest.";
                }

                return "Thank you for testing the TeacherStudio Beta.";
            }
        }

        public static string Birthday
        {
            get
            {
                if (_language == "de")
                {
                    return "Geburtstag";
                }

                return "Birthday";
            }
        }

        /// <summary>
        /// Only a short verb ("Kaufen" / "Buy"); what is being bought is named by the property, not
        /// by the text.
        /// </summary>
        public static string BuyUnlimitedCourses
        {
            get
            {
                if (_language == "de")
                {
                    return "Kaufen";
                }

                return "Buy";
            }
        }

        /// <summary>
        /// First of the relative calendar labels: last, next and this week, plus today, tomorrow
        /// and yesterday. Each is a standalone capitalised phrase in both languages.
        /// </summary>
        public static string CalendarLastWeek
        {
            get
            {
                if (_language == "de")
                {
                    return "Letzte Woche";
                }

                return "Last week";
            }
        }

        /// <summary>
        /// First of the calendar view-mode labels: day, month, timeline, week, Monday-Friday and
        /// Monday-Saturday. The two week-range modes return the day range as text rather than a
        /// count of days.
        /// </summary>
        public static string CalendarModeDay
        {
            get
            {
                if (_language == "de")
                {
                    return "Tag";
                }

                return "Day";
            }
        }

        public static string CalendarModeMonth
        {
            get
            {
                if (_language == "de")
                {
                    return "Monat";
                }

                return "Month";
            }
        }

        public static string CalendarModeTimeline
        {
            get
            {
                if (_language == "de")
                {
                    return "Zeitleiste";
                }

                return "Timeline";
            }
        }

        public static string CalendarModeWeek
        {
            get
            {
                if (_language == "de")
                {
                    return "Woche";
                }

                return "Week";
            }
        }

        public static string CalendarModeWorkWeek
        {
            get
            {
                if (_language == "de")
                {
                    return "Montag - Freitag";
                }

                return "Monday - Friday";
            }
        }

        /// <summary>
        /// Six-day range, one day longer than CalendarModeWorkWeek ("Montag - Freitag").
        /// </summary>
        public static string CalendarModeSixDayWeek
        {
            get
            {
                if (_language == "de")
                {
                    return "Montag - Samstag";
                }

                return "Monday - Saturday";
            }
        }

        public static string CalendarNextWeek
        {
            get
            {
                if (_language == "de")
                {
                    return "Nächste Woche";
                }

                return "Next week";
            }
        }

        public static string CalendarThisWeek
        {
            get
            {
                if (_language == "de")
                {
                    return "Diese Woche";
                }

                return "This week";
            }
        }

        public static string CalendarToday
        {
            get
            {
                if (_language == "de")
                {
                    return "Heute";
                }

                return "Today";
            }
        }

        public static string CalendarTomorrow
        {
            get
            {
                if (_language == "de")
                {
                    return "Morgen";
                }

                return "Tomorrow";
            }
        }

        public static string CalendarYesterday
        {
            get
            {
                if (_language == "de")
                {
                    return "Gestern";
                }

                return "Yesterday";
            }
        }

        /// <summary>
        /// The German text is the lowercase infinitive "anrufen", the English text the capitalised
        /// imperative "Call", so casing differs by language.
        /// </summary>
        public static string CallVerb
        {
            get
            {
                if (_language == "de")
                {
                    return "anrufen";
                }

                return "Call";
            }
        }

        public static string Cancel
        {
            get
            {
                if (_language == "de")
                {
                    return "Abbrechen";
                }

                return "Cancel";
            }
        }

        /// <summary>
        /// Action label for cancelling an appointment; CancelAppointmentDescription explains that
        /// it is cancelled without being deleted.
        /// </summary>
        public static string CancelAppointment
        {
            get
            {
                if (_language == "de")
                {
                    return "Termin absagen";
                }

                return "Cancel appointment";
            }
        }

        public static string CancelAppointmentDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Der Termin wird abgesagt, aber nicht gelöscht.";
                }

                return "The appointment is canceled but will not be deleted.";
            }
        }

        /// <summary>
        /// Action label for the whole series; its description says the series ends early on a
        /// chosen date rather than being removed.
        /// </summary>
        public static string CancelAppointmentRule
        {
            get
            {
                if (_language == "de")
                {
                    return "Terminserie beenden";
                }

                return "Cancel appointment series";
            }
        }

        public static string CancelAppointmentRuleDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Die Terminserie wird vorzeitig zum folgenden Datum beendet.";
                }

                return "The appointment series will be canceled prematurely on the following date.";
            }
        }

        /// <summary>
        /// Despite the Cancel prefix in its name, the text is "Create new grade" ("Neue Note
        /// anlegen"), the alternative offered next to ContinueGrade.
        /// </summary>
        public static string CancelContinueGrade
        {
            get
            {
                if (_language == "de")
                {
                    return "Neue Note anlegen";
                }

                return "Create new grade";
            }
        }

        /// <summary>
        /// The German text is the bare verb "Absagen", while the English text names the object
        /// ("Cancel this lesson").
        /// </summary>
        public static string CancelCourseAppointment
        {
            get
            {
                if (_language == "de")
                {
                    return "Absagen";
                }

                return "Cancel this lesson";
            }
        }

        /// <summary>
        /// Its {0} sits inside escaped double quotes, so the inserted value appears quoted. For
        /// example, formatting with "Mon 9:00" gives: The lesson at "Mon 9:00" will be canceled but
        /// not deleted. The German text puts the same quoted value after "am".
        /// </summary>
        public static string CancelLessonDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Der Unterricht am \"{0}\" wird abgesagt, aber nicht gelöscht.";
                }

                return "The lesson at \"{0}\" will be canceled but not deleted.";
            }
        }

        /// <summary>
        /// Placeholder text for the field holding the reason for a cancellation.
        /// </summary>
        public static string CancelReasonWatermark
        {
            get
            {
                if (_language == "de")
                {
                    return "Begründung...";
                }

                return "Reason...";
            }
        }

        public static string CapturePhoto
        {
            get
            {
                if (_language == "de")
                {
                    return "Bild aufnehmen";
                }

                return "Capture photo";
            }
        }

        public static string Change
        {
            get
            {
                if (_language == "de")
                {
                    return "Ändern";
                }

                return "Change";
            }
        }

        /// <summary>
        /// Hint that a time change applies to this lesson and all following ones, not to earlier
        /// ones.
        /// </summary>
        public static string ChangeAllLessonsTimeHint
        {
            get
            {
                if (_language == "de")
                {
                    return "Verschiebt diese und alle folgenden Unterrichtsstunden.";
                }

                return "Reschedules this and all following lessons.";
            }
        }

        public static string ChangeAttendanceHeader
        {
            get
            {
                if (_language == "de")
                {
                    return "Anwesenheit bearbeiten";
                }

                return "Change attendance";
            }
        }

        public static string ChangeLastDay
        {
            get
            {
                if (_language == "de")
                {
                    return "Letzten Tag ändern";
                }

                return "Change last day";
            }
        }

        /// <summary>
        /// Label for changing a weight; German "Gewichtung" and English "weight" name the same
        /// setting.
        /// </summary>
        public static string ChangeWeight
        {
            get
            {
                if (_language == "de")
                {
                    return "Gewichtung ändern";
                }

                return "Change weight";
            }
        }

        public static string Checklist
        {
            get
            {
                if (_language == "de")
                {
                    return "Checkliste";
                }

                return "Checklist";
            }
        }

        /// <summary>
        /// Returns the same texts as Attendance in both languages ("Anwesenheit" / "Attendance"),
        /// but as a separate property each can be changed without affecting the other.
        /// </summary>
        public static string ChecklistAttendance
        {
            get
            {
                if (_language == "de")
                {
                    return "Anwesenheit";
                }

                return "Attendance";
            }
        }

        public static string ChecklistCheck
        {
            get
            {
                if (_language == "de")
                {
                    return "Abhaken";
                }

                return "Check";
            }
        }

        public static string ChecklistsSettings
        {
            get
            {
                if (_language == "de")
                {
                    return "Checklisten";
                }

                return "Checklists";
            }
        }

        public static string ChecklistStudents
        {
            get
            {
                if (_language == "de")
                {
                    return "Schülerliste";
                }

                return "Checklists";
            }
        }

        public static string Choose
        {
            get
            {
                if (_language == "de")
                {
                    return "Auswählen";
                }

                return "Choose";
            }
        }

        /// <summary>
        /// The returned text is the option to import no students; CopyCourse holds the explanation
        /// of importing students from another course.
        /// </summary>
        public static string ChooseCopyCourse
        {
            get
            {
                if (_language == "de")
                {
                    return "Keine Schüler importieren";
                }

                return "Don't import students";
            }
        }

        /// <summary>
        /// German "Anderes Foto" (other photo) and English "Choose picture" describe the same
        /// action of picking a different image.
        /// </summary>
        public static string ChooseDifferentPhotoImage
        {
            get
            {
                if (_language == "de")
                {
                    return "Anderes Foto";
                }

                return "Choose picture";
            }
        }

        /// <summary>
        /// Error text for when the chosen grade category cannot contain grades.
        /// </summary>
        public static string ChooseGradeableCategoryError
        {
            get
            {
                if (_language == "de")
                {
                    return "Diese Notenkategorie kann keine Noten enthalten.";
                }

                return "This category can't hold grades.";
            }
        }

        public static string ChooseGradingSystemWatermark
        {
            get
            {
                if (_language == "de")
                {
                    return "Notenschema wählen";
                }

                return "Choose grading system";
            }
        }

        /// <summary>
        /// The German text is a noun phrase naming the lesson to grade, while the English text is
        /// an instruction to select it.
        /// </summary>
        public static string ChooseLesson
        {
            get
            {
                if (_language == "de")
                {
                    return "Unterrichtsstunde für Benotung";
                }

                return "Select lesson for grading";
            }
        }

        public static string ChoosePhoto
        {
            get
            {
                if (_language == "de")
                {
                    return "Bild wählen";
                }

                return "Choose photo";
            }
        }

        public static string ChooseStudents
        {
            get
            {
                if (_language == "de")
                {
                    return "Schüler auswählen";
                }

                return "Choose students";
            }
        }

        public static string ChooseStudentsForGrading
        {
            get
            {
                if (_language == "de")
                {
                    return "Schüler zum Benoten wählen";
                }

                return "Choose students to grade";
            }
        }

        /// <summary>
        /// German "Kurszeitraum" (course period) and English "term" name the same period of a
        /// course.
        /// </summary>
        public static string ChooseTerm
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurszeitraum wählen";
                }

                return "Choose term";
            }
        }

        public static string ChooseWeekday
        {
            get
            {
                if (_language == "de")
                {
                    return "Wochentag wählen";
                }

                return "Choose weekday";
            }
        }

        public static string Close
        {
            get
            {
                if (_language == "de")
                {
                    return "Schließen";
                }

                return "Close";
            }
        }
        
        public static string Common
        {
            get
            {
                if (_language == "de")
                {
                    return "Allgemein";
                }

                return "Common";
            }
        }

        /// <summary>
        /// Confirm-button texts: this one returns "Anlegen"/"Create", while
        /// ConfirmCreateGradingRecord returns "Hinzufügen"/"Add grade". The two confirmations are
        /// worded differently.
        /// </summary>
        public static string ConfirmCreateGradingCriteriaTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Anlegen";
                }

                return "Create";
            }
        }

        public static string ConfirmCreateGradingRecord
        {
            get
            {
                if (_language == "de")
                {
                    return "Hinzufügen";
                }

                return "Add grade";
            }
        }

        public static string ContactInfo
        {
            get
            {
                if (_language == "de")
                {
                    return "Kontaktinfos";
                }

                return "Contact info";
            }
        }

        /// <summary>
        /// First of the contact-preset labels: father, further, mother, parents and student. Each
        /// returns a single word in both languages.
        /// </summary>
        public static string ContactPresetFather
        {
            get
            {
                if (_language == "de")
                {
                    return "Vater";
                }

                return "Father";
            }
        }

        public static string ContactPresetFurther
        {
            get
            {
                if (_language == "de")
                {
                    return "Weitere";
                }

                return "Further";
            }
        }

        public static string ContactPresetMother
        {
            get
            {
                if (_language == "de")
                {
                    return "Mutter";
                }

                return "Mother";
            }
        }

        public static string ContactPresetParents
        {
            get
            {
                if (_language == "de")
                {
                    return "Eltern";
                }

                return "Parents";
            }
        }

        public static string ContactPresetStudent
        {
            get
            {
                if (_language == "de")
                {
                    return "Schüler";
                }

                return "Student";
            }
        }

        public static string ContinueCourse
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurs/Klasse fortsetzen";
                }

                return "Continue course";
            }
        }

        /// <summary>
        /// Short button text for the action whose long form is ContinueCourse.
        /// </summary>
        public static string ContinueCourseButtonCommand
        {
            get
            {
                if (_language == "de")
                {
                    return "Fortsetzen";
                }

                return "Continue";
            }
        }

        /// <summary>
        /// The German text has a third sentence saying that lessons and grades of the previous
        /// half-year are kept; the English text ends after the sentence on reusing students and
        /// grading categories.
        /// </summary>
        public static string ContinueCourseDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Dies setzt einen Kurs / eine Klasse fort. So können Schüler und Notenkategorien z.B. in das nächste Halbjahr übernommen werden. Unterrichtsstunden und Noten aus dem letzten Halbjahr bleiben erhalten.";
                }

                return "This continues a class/course so you can reuse students and grading categories for the next term.";
            }
        }

        public static string ContinueGrade
        {
            get
            {
                if (_language == "de")
                {
                    return "Note fortsetzen";
                }

                return "Continue grade";
            }
        }

        /// <summary>
        /// Explanatory paragraph about importing students from an existing course into a new one;
        /// ChooseCopyCourse provides the opt-out choice.
        /// </summary>
        public static string CopyCourse
        {
            get
            {
                if (_language == "de")
                {
                    return "Du kannst Schüler aus einem bestehenden Kurs übernehmen. Wähle dazu einfach einen Kurs aus und die Schüler werden in den neuen Kurs importiert.";
                }

                return "You can import students from another course into your new course. Just select the course which students you want to import.";
            }
        }

        public static string Course
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurs/Klasse";
                }

                return "Course/Class";
            }
        }

        public static string CourseAppointments
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurstermine";
                }

                return "Course appointments";
            }
        }

        /// <summary>
        /// Unlike AppointmentTitleWatermark, this placeholder describes the title as optional and
        /// gives a lesson-style example in each language.
        /// </summary>
        public static string CourseAppointmentTitleWatermark
        {
            get
            {
                if (_language == "de")
                {
                    return "optionaler Titel, z.B. Deutsch 1. Stunde...";
                }

                return "Optional title, eg. English 1st lesson...";
            }
        }

        public static string CourseColor
        {
            get
            {
                if (_language == "de")
                {
                    return "Farbe";
                }

                return "Color";
            }
        }

        /// <summary>
        /// Error for when a course end date would leave already-entered data outside the course;
        /// CourseDataBeforeStartError is the matching case for the start date.
        /// </summary>
        public static string CourseDataAfterEndError
        {
            get
            {
                if (_language == "de")
                {
                    return "Nach dem Kursende wurden bereits Daten erfasst.";
                }

                return "There is already data after the course ends.";
            }
        }

        public static string CourseDataBeforeStartError
        {
            get
            {
                if (_language == "de")
                {
                    return "Vor dem Kursbeginn wurden bereits Daten erfasst.";
                }

                return "There is already data before the course starts.";
            }
        }

        public static string CourseDates
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurszeiten";
                }

                return "Dates";
            }
        }

        /// <summary>
        /// The German text only requires the start to lie before the end, while the English text
        /// also asks for both dates to be entered.
        /// </summary>
        public static string CourseDatesError
        {
            get
            {
                if (_language == "de")
                {
                    return "Der Kursbeginn muss vor dem Kursende liegen.";
                }

                return "Please enter both dates and make sure the start date lies before the end date.";
            }
        }

        public static string CourseEndsAt
        {
            get
            {
                if (_language == "de")
                {
                    return "Kursende";
                }

                return "Course ends at";
            }
        }

        public static string CourseId
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurs-/Klassenkennung";
                }

                return "Course/class Id";
            }
        }

        /// <summary>
        /// German "Unterrichtsstunden" (lessons) and English "Course planing" label the same
        /// lesson-planning section.
        /// </summary>
        public static string CoursePlaning
        {
            get
            {
                if (_language == "de")
                {
                    return "Unterrichtsstunden";
                }

                return "Course planing";
            }
        }

        /// <summary>
        /// German "Übersicht" (overview) differs in wording from English "Lessons/Performance";
        /// both label the same overview section.
        /// </summary>
        public static string CoursePlaningPerformance
        {
            get
            {
                if (_language == "de")
                {
                    return "Übersicht";
                }

                return "Lessons/Performance";
            }
        }

        public static string Courses
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurse/Klassen";
                }

                return "Courses/Classes";
            }
        }

        public static string CourseStartsAt
        {
            get
            {
                if (_language == "de")
                {
                    return "Kursbeginn";
                }

                return "Course starts at";
            }
        }

        public static string CourseTermCurrent
        {
            get
            {
                if (_language == "de")
                {
                    return "Laufender Kurs/Klasse";
                }

                return "Running course";
            }
        }

        public static string CourseTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Kurs-/Klassenbezeichnung";
                }

                return "Course/class title";
            }
        }

        /// <summary>
        /// Example placeholder for the course title; both languages use a subject name plus a class
        /// code such as "5a".
        /// </summary>
        public static string CourseTitleWatermark
        {
            get
            {
                if (_language == "de")
                {
                    return "z.B. Deutsch 5a...";
                }

                return "e.g. English 5a";
            }
        }

        public static string CreateGrade
        {
            get
            {
                if (_language == "de")
                {
                    return "Note hinzufügen";
                }

                return "Create grade";
            }
        }

        public static string CreateGradingCategory
        {
            get
            {
                if (_language == "de")
                {
                    return "Notenkategorie anlegen";
                }

                return "Create grade category";
            }
        }

        public static string Crop
        {
            get
            {
                if (_language == "de")
                {
                    return "Zuschneiden";
                }

                return "Crop";
            }
        }

        public static string CropStudentImage
        {
            get
            {
                if (_language == "de")
                {
                    return "Bild zuschneiden";
                }

                return "Crop image";
            }
        }

        /// <summary>
        /// First of the lowercase student-field keys for importing: address, birthday, email, first
        /// name, id, last name, name, phone and gender. Each value depends on the active language,
        /// e.g. "vorname" under "de" and "firstname" otherwise. A comparison against these values
        /// therefore uses whichever language is active at that moment.
        /// </summary>
        public static string CSVImportStudentAddress
        {
            get
            {
                if (_language == "de")
                {
                    return "adresse";
                }

                return "address";
            }
        }

        public static string CSVImportStudentBirthday
        {
            get
            {
                if (_language == "de")
                {
                    return "geburtstag";
                }

                return "birthday";
            }
        }

        /// <summary>
        /// Unlike its lowercase siblings, this value is capitalised ("Geburtsdatum" / "Birthday"),
        /// and the German word differs from CSVImportStudentBirthday's "geburtstag".
        /// </summary>
        public static string CSVImportStudentBirthdayDate
        {
            get
            {
                if (_language == "de")
                {
                    return "Geburtsdatum";
                }

                return "Birthday";
            }
        }

        /// <summary>
        /// Both branches return "email", so this key is the same in both languages.
        /// </summary>
        public static string CSVImportStudentEmail
        {
            get
            {
                if (_language == "de")
                {
                    return "email";
                }

                return "email";
            }
        }

        /// <summary>
        /// First of the import error messages: invalid format, no new students, and no students
        /// found. "No new students" and "no students" are separate messages.
        /// </summary>
        public static string CSVImportStudentErrorInvalidFormat
        {
            get
            {
                if (_language == "de")
                {
                    return "Das Format der Datei scheint nicht korrekt zu sein.";
                }

                return "The formatting of the file seems to be invalid.";
            }
        }

        public static string CSVImportStudentErrorNoNewStudentsFound
        {
            get
            {
                if (_language == "de")
                {
                    return "In der Datei wurden keine neuen Schüler gefunden.";
                }

                return "No new students found in CSV file.";
            }
        }

        public static string CSVImportStudentErrorNoStudentsFound
        {
            get
            {
                if (_language == "de")
                {
                    return "Keine Schüler in Datei gefunden. Möglicherweise ist das Format nicht korrekt.";
                }

                return "Could not load students from file. Please check format.";
            }
        }

        public static string CSVImportStudentFirstName
        {
            get
            {
                if (_language == "de")
                {
                    return "vorname";
                }

                return "firstname";
            }
        }

        /// <summary>
        /// The German key is "schul-id" with a hyphen, while English uses plain "id", so the two
        /// languages differ in length and form.
        /// </summary>
        public static string CSVImportStudentId
        {
            get
            {
                if (_language == "de")
                {
                    return "schul-id";
                }

                return "id";
            }
        }

        public static string CSVImportStudentLastName
        {
            get
            {
                if (_language == "de")
                {
                    return "nachname";
                }

                return "lastname";
            }
        }

        /// <summary>
        /// Both branches return "name", so this key matches the same word whatever the language.
        /// </summary>
        public static string CSVImportStudentName
        {
            get
            {
                if (_language == "de")
                {
                    return "name";
                }

                return "name";
            }
        }

        public static string CSVImportStudentPhone
        {
            get
            {
                if (_language == "de")
                {
                    return "telefon";
                }

                return "phone";
            }
        }

        public static string CSVImportStudentGender
        {
            get
            {
                if (_language == "de")
                {
                    return "geschlecht";
                }

                return "gender";
            }
        }

        /// <summary>
        /// Composite-format template with {0} for the number of students and {1} for the course.
        /// For example, String.Format(CSVImportStudentSuccessfull, 12, "5a") yields "12 students
        /// have been imported in course/class 5a." in English. The German text uses "wurde(n)" so
        /// it reads for one or many.
        /// </summary>
        public static string CSVImportStudentSuccessfull
        {
            get
            {
                if (_language == "de")
                {
                    return "{0} Schüler wurde(n) erfolgreich in Kurs/Klasse {1} importiert.";
                }

                return "{0} students have been imported in course/class {1}.";
            }
        }

        /// <summary>
        /// Lowercase connector placed between two dates ("bis" / "until"), so it needs text before
        /// and after it to read as a phrase.
        /// </summary>
        public static string DateUntil
        {
            get
            {
                if (_language == "de")
                {
                    return "bis";
                }

                return "until";
            }
        }

        /// <summary>
        /// Message reminding the user to update the app on all devices; DBUpdateDialogTitle
        /// supplies the heading for the same dialog.
        /// </summary>
        public static string DBUpdateDialogMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Denke daran, auf allen Geräten das neueste Update für TeacherStudio zu installieren, um weiterhin zwischen den Apps Daten synchronisieren zu können.";
                }

                return "Make sure to update TeacherStudio on all devices to be able to synchronize your data.";
            }
        }

        public static string DBUpdateDialogTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Datenbank aktualisiert";
                }

                return "Database update";
            }
        }

        /// <summary>
        /// Body of the error-log dialog whose heading is DebugLogDialogTitle; the German text asks
        /// for this error to be sent so it can be fixed.
        /// </summary>
        public static string DebugLogDialogMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Bitte sende uns diesen Fehler, damit wir ihn beseitigen können.";
                }

                return "Please help us to improve TeacherStudio by sending us error logs.";
            }
        }

        public static string DebugLogDialogTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Da ist etwas schief gelaufen...";
                }

                return "Oops, somethint went wrong the last time";
            }
        }

        public static string DebugLogOffer
        {
            get
            {
                if (_language == "de")
                {
                    return "Fehlerversand ermöglichen";
                }

                return "Error logs available";
            }
        }

        /// <summary>
        /// Paired with DebugLogOfferInactiveTitle; the text says the error-log notification can be
        /// turned back on in the options at any time.
        /// </summary>
        public static string DebugLogOfferInactiveMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Die Benachrichtigung für den Versand von Fehlerberichten wurde deaktiviert. Du kannst dies jederzeit in den Optionen ändern.";
                }

                return "The notification for sending error logs is inactive now. You can change this in the options at any time.";
            }
        }

        public static string DebugLogOfferInactiveTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Benachrichtigung deaktiviert";
                }

                return "Notification inactive";
            }
        }

        /// <summary>
        /// Both branches return "Debug", so this label does not change with the language.
        /// </summary>
        public static string DebugSettings
        {
            get
            {
                if (_language == "de")
                {
                    return "Debug";
                }

                return "Debug";
            }
        }

        /// <summary>
        /// Final property, following the same pattern: "Löschen" under "de", "Delete" for any other
        /// language code.
        /// </summary>
        public static string Delete
        {
            get
            {
                if (_language == "de")
                {
                    return "Löschen";
                }

                return "Delete";
            }
        }

    }
}

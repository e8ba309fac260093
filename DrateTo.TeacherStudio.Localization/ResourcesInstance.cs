/*
 * Supplies the user-facing texts as read-only string properties, each choosing between a German
 * and an English literal every time it is read. The choice rests on one static language code,
 * exposed through Language and shared by every ResourcesInstance object, including the Instance
 * singleton. Only the exact, case-sensitive value "de" selects German; any other value falls
 * through to English. Because nothing is cached, Language should be set before texts are fetched:
 * strings read before a change keep the old language. Some properties hold format strings with {0}
 * or {1} placeholders that the caller fills in.
 */
using System.Collections.Generic;

namespace DrateTo.TeacherStudio.Localization
{
   
	public partial class ResourcesInstance

	{

		/// <summary>
		/// Shared object created once, during static initialization. Being static readonly, the
		/// reference cannot be replaced, but the texts it returns follow the static language code
		/// below, so they reflect whatever Language was last set through any instance. Static
		/// initializers in one declaration run in textual order, so this object is built before
		/// _language receives "en". Anything that reads the language while this object is being
		/// built sees null, which the getters treat as English.
		/// </summary>
		public static readonly ResourcesInstance Instance = new ResourcesInstance();

		/// <summary>
		/// The one language code behind every text property. It is static, so all ResourcesInstance
		/// objects share it and a change made through one is seen by all. The getters compare it
		/// with "de" using ordinal string equality, so "en", "DE", "de-DE" and null all produce
		/// English.
		/// </summary>
		static string _language = "en";

		
		Dictionary<string, string> _resourcesDictionary_de;
		
		Dictionary<string, string> _resourcesDictionary_en;
		
		/// <summary>
		/// Reads and writes the shared code with no validation or normalization. The setter accepts
		/// any string, including null, and triggers nothing else. Since each text is recomputed on
		/// read, a new value affects only reads made after the assignment.
		/// </summary>
		public string Language
		{
			get
			{
				return _language;
			}

			set
			{
				_language = value;
			}
		}
		
		/// <summary>
		/// Worked example: after Language = "de" this returns "Termin zusagen"; after Language =
		/// "en" or "DE" it returns "Accept appointment", because only an exact match selects
		/// German.
		/// </summary>
		public string AcceptAppointment
		{
			get
			{
				return _language == "de"
					? "Termin zusagen"
					: "Accept appointment";
			}
		}
		
		/// <summary>
		/// Sentence-length counterpart of AcceptAppointment. The word "again" (German "wieder")
		/// refers back to an earlier cancellation, matching CancelAppointmentDescription further
		/// down.
		/// </summary>
		public string AcceptAppointmentDescription
		{
			get
			{
				return _language == "de"
					? "Der Termin wird wieder zugesagt."
					: "The appointment will be accepted again.";
			}
		}
		
		/// <summary>
		/// Lesson-specific variant of AcceptAppointment: the German text uses "Unterrichtsstunde"
		/// where the general label uses "Termin".
		/// </summary>
		public string AcceptCourseAppointment
		{
			get
			{
				return _language == "de"
					? "Unterrichtsstunde zusagen"
					: "Accept lesson";
			}
		}
		
		/// <summary>
		/// One of three Ad* properties (caption, text, website). Each reads the shared language
		/// code on its own, so changing Language between reading them would mix languages.
		/// </summary>
		public string AdCaption
		{
			get
			{
				return _language == "de"
					? "TeacherStudio für Windows 10 ist fast fertig"
					: "TeacherStudio for Windows 10 is nearly finished";
			}
		}
		
		public string Add
		{
			get
			{
				return _language == "de"
					? "Hinzufügen"
					: "Add";
			}
		}
		
		public string AddAppointment
		{
			get
			{
				return _language == "de"
					? "Termin anlegen"
					: "Add appointment";
			}
		}
		
		/// <summary>
		/// Plural form of AddAppointment. The two are separate properties, so code that needs the
		/// singular or plural must pick the member itself.
		/// </summary>
		public string AddAppointments
		{
			get
			{
				return _language == "de"
					? "Termine anlegen"
					: "Add appointments";
			}
		}
		
		public string AddChecklist
		{
			get
			{
				return _language == "de"
					? "Checkliste hinzufügen"
					: "Add checklist";
			}
		}
		
		public string AddChecklistStudents
		{
			get
			{
				return _language == "de"
					? "Schülerliste hinzufügen"
					: "Add checklist";
			}
		}
		
		public string AddCourse
		{
			get
			{
				return _language == "de"
					? "Kurs/Klasse hinzufügen"
					: "Add course";
			}
		}
		
		public string AddExistingStudent
		{
			get
			{
				return _language == "de"
					? "Schüler importieren"
					: "Add existing student";
			}
		}
		
		public string AddFromCourse
		{
			get
			{
				return _language == "de"
					? "Aus Kurs übernehmen"
					: "Import from course";
			}
		}
		
		public string AddGrade
		{
			get
			{
				return _language == "de"
					? "Note anlegen"
					: "Add grade";
			}
		}
		
		/// <summary>
		/// Plural counterpart of AddGrade. The German forms also differ in verb ("anlegen" versus
		/// "hinzufügen").
		/// </summary>
		public string AddGrades
		{
			get
			{
				return _language == "de"
					? "Noten hinzufügen"
					: "Add grades";
			}
		}
		
		public string AddGradingCategory
		{
			get
			{
				return _language == "de"
					? "Notenkategorie anlegen"
					: "Add category";
			}
		}
		
		public string AddingHolidays
		{
			get
			{
				return _language == "de"
					? "Ferien eintragen..."
					: "Adding holidays..";
			}
		}
		
		public string AddLesson
		{
			get
			{
				return _language == "de"
					? "Unterricht eintragen"
					: "Add lesson";
			}
		}
		
		public string AddNewCourse
		{
			get
			{
				return _language == "de"
					? "Kurs/Klasse hinzufügen"
					: "Add course/class";
			}
		}
		
		public string AddNewStudent
		{
			get
			{
				return _language == "de"
					? "Schüler neu anlegen"
					: "Add new student";
			}
		}
		
		public string AddOrRemoveStudents
		{
			get
			{
				return _language == "de"
					? "Schüler hinzufügen/entfernen"
					: "Add/remove students";
			}
		}
		
		public string AddPreparations
		{
			get
			{
				return _language == "de"
					? "Eintragen"
					: "Enter preparations";
			}
		}
		
		/// <summary>
		/// Single-word label whose text differs between languages only in spelling.
		/// </summary>
		public string Address
		{
			get
			{
				return _language == "de"
					? "Adresse"
					: "Address";
			}
		}
		
		public string AddSeatingPlan
		{
			get
			{
				return _language == "de"
					? "Sitzplan anlegen"
					: "Create seating plan";
			}
		}
		
		public string AddStudentHeader
		{
			get
			{
				return _language == "de"
					? "Schüler hinzufügen"
					: "Add student";
			}
		}
		
		public string AddTodoList
		{
			get
			{
				return _language == "de"
					? "Aufgabenliste hinzufügen"
					: "Add todos";
			}
		}
		
		/// <summary>
		/// Body text paired with AdCaption. Like every getter here, the literal is returned as-is,
		/// with no formatting applied.
		/// </summary>
		public string AdText
		{
			get
			{
				return _language == "de"
					? "Teste die neue App als Erster!"
					: "Be the first to test the new app!";
			}
		}
		
		public string Advanced
		{
			get
			{
				return _language == "de"
					? "Erweitert"
					: "Advanced";
			}
		}
		
		/// <summary>
		/// Both branches return the identical literal, so the result is the same for every language
		/// setting, including null.
		/// </summary>
		public string AdWebsite
		{
			get
			{
				return _language == "de"
					? "http://product-news.example/windows-10-preview"
					: "http://product-news.example/windows-10-preview";
			}
		}
		
		/// <summary>
		/// Both branches return the same word, so Language has no visible effect on this value.
		/// </summary>
		public string Agenda
		{
			get
			{
				return _language == "de"
					? "Agenda"
					: "Agenda";
			}
		}
		
		public string AgendaCourses
		{
			get
			{
				return _language == "de"
					? "Agenda / Kurse"
					: "Agenda / Courses";
			}
		}
		
		public string AllCourses
		{
			get
			{
				return _language == "de"
					? "Alle Kurse/Klassen"
					: "All courses/classes";
			}
		}
		
		public string AllStudents
		{
			get
			{
				return _language == "de"
					? "Alle Schüler"
					: "All students";
			}
		}
		
		public string AllStudentsGradedMessage
		{
			get
			{
				return _language == "de"
					? "Es wurden bereits alle Schüler in diesem Kurs benotet."
					: "All students in this course have already been graded.";
			}
		}
		
		/// <summary>
		/// The returned name carries the suffix DE or EN, so the string itself shows which branch
		/// the shared language code selected.
		/// </summary>
		public string ApplicationName
		{
			get
			{
				return _language == "de"
					? "TeacherStudio DE"
					: "TeacherStudio EN";
			}
		}
		
		public string Apply
		{
			get
			{
				return _language == "de"
					? "Übernehmen"
					: "Apply";
			}
		}
		
		public string Appointment
		{
			get
			{
				return _language == "de"
					? "Termin"
					: "Appointment";
			}
		}
		
		public string AppointmentCanceled
		{
			get
			{
				return _language == "de"
					? "Abgesagt"
					: "Canceled";
			}
		}
		
		/// <summary>
		/// First of the duration labels: custom, day, 45 and 90 minutes, none, one hour, 30 minutes
		/// and two hours. They are declared alphabetically by member name, not by length.
		/// </summary>
		public string AppointmentDurationCustom
		{
			get
			{
				return _language == "de"
					? "Benutzerdefiniert"
					: "Custom";
			}
		}
		
		public string AppointmentDurationDay
		{
			get
			{
				return _language == "de"
					? "Ganztägig"
					: "Day";
			}
		}
		
		public string AppointmentDurationFourtyFiveMinutes
		{
			get
			{
				return _language == "de"
					? "45 Minuten"
					: "45 Minutes";
			}
		}
		
		public string AppointmentDurationNinetyMinutes
		{
			get
			{
				return _language == "de"
					? "90 Minuten"
					: "90 Minutes";
			}
		}
		
		/// <summary>
		/// German returns a zero minute count while English returns a word, so the text cannot be
		/// read back as a duration in both languages.
		/// </summary>
		public string AppointmentDurationNone
		{
			get
			{
				return _language == "de"
					? "0 Minuten"
					: "None";
			}
		}
		
		public string AppointmentDurationOneHour
		{
			get
			{
				return _language == "de"
					? "1 Stunde"
					: "1 Hour";
			}
		}
		
		public string AppointmentDurationThirtyMinutes
		{
			get
			{
				return _language == "de"
					? "30 Minuten"
					: "30 Minutes";
			}
		}
		
		public string AppointmentDurationTwoHours
		{
			get
			{
				return _language == "de"
					? "2 Stunden"
					: "2 Hours";
			}
		}
		
		/// <summary>
		/// First recurrence label. German values here are lower-case adverbs and English values are
		/// capitalized, so the casing of the result depends on Language.
		/// </summary>
		public string AppointmentRuleRepitionEveryDay
		{
			get
			{
				return _language == "de"
					? "täglich"
					: "Daily";
			}
		}
		
		public string AppointmentRuleRepitionEveryMonth
		{
			get
			{
				return _language == "de"
					? "monatlich"
					: "Monthly";
			}
		}
		
		/// <summary>
		/// The every-two, three and four weeks labels spell out their interval in words in English
		/// but use a digit in German ("alle 2 Wochen").
		/// </summary>
		public string AppointmentRuleRepitionEveryTwoWeeks
		{
			get
			{
				return _language == "de"
					? "alle 2 Wochen"
					: "Every two weeks";
			}
		}
		
		public string AppointmentRuleRepitionEveryThreeWeeks
		{
			get
			{
				return _language == "de"
					? "alle 3 Wochen"
					: "Every three weeks";
			}
		}
		
		public string AppointmentRuleRepitionEveryFourWeeks
		{
			get
			{
				return _language == "de"
					? "alle 4 Wochen"
					: "Every four weeks";
			}
		}
		
		public string AppointmentRuleRepitionEveryWeek
		{
			get
			{
				return _language == "de"
					? "wöchentlich"
					: "Weekly";
			}
		}
		
		public string AppointmentRuleRepitionEveryWorkDay
		{
			get
			{
				return _language == "de"
					? "jeden Werktag"
					: "Every working day";
			}
		}
		
		public string AppointmentRuleRepitionEveryYear
		{
			get
			{
				return _language == "de"
					? "jährlich"
					: "Yearly";
			}
		}
		
		/// <summary>
		/// The non-repeating choice among the recurrence labels. Its German text is lower-case like
		/// its neighbours.
		/// </summary>
		public string AppointmentRuleRepitionOnce
		{
			get
			{
				return _language == "de"
					? "einmalig"
					: "Once";
			}
		}
		
		public string Appointments
		{
			get
			{
				return _language == "de"
					? "Termine"
					: "Appointments";
			}
		}
		
		/// <summary>
		/// Hint text for an empty title field. The German and English examples both name holidays
		/// as a sample title.
		/// </summary>
		public string AppointmentTitleWatermark
		{
			get
			{
				return _language == "de"
					? "Titel wird benötigt, z.B. Ferien..."
					: "A title is required, eg. Holiday...";
			}
		}
		
		public string AppointmentWithoutCourse
		{
			get
			{
				return _language == "de"
					? "Allgemeiner Termin"
					: "General appointment";
			}
		}
		
		/// <summary>
		/// Both branches of the if/else return "Version", so the result is the same whatever
		/// Language holds.
		/// </summary>
		public string AppVersion
		{
			get
			{
				if (_language == "de")
				{
					return "Version";
				}
				else
				{
					return "Version";
				}
			}
		}
		
		public string ArchiveCourse
		{
			get
			{
				return _language == "de"
					? "Archivieren"
					: "Archive";
			}
		}
		
		public string AttachDebugLogs
		{
			get
			{
				return _language == "de"
					? "Fehlerbericht anhängen"
					: "Attach debug logs";
			}
		}
		
		public string Attendance
		{
			get
			{
				return _language == "de"
					? "Anwesenheit"
					: "Attendance";
			}
		}
		
		public string AttendanceGrades
		{
			get
			{
				return _language == "de"
					? "Anwesenheit/Benotung"
					: "Attendance/Grading";
			}
		}
		
		public string AttendanceLegend
		{
			get
			{
				return _language == "de"
					? "Legende"
					: "Legend";
			}
		}
		
		public string AutomaticBackupFailed
		{
			get
			{
				return _language == "de"
					? "Automatische Sicherung fehlgeschlagen"
					: "Automatic Backup failed";
			}
		}
		
		/// <summary>
		/// The English text asks for a password, while the German one states that no backup is
		/// possible without one. Both tie backups to a password.
		/// </summary>
		public string AutomaticBackupInactive
		{
			get
			{
				return _language == "de"
					? "Ohne ein Passwort kann keine Sicherung vorgenommen werden."
					: "Please enter a password to create and restore backups";
			}
		}
		
		/// <summary>
		/// Question-style message that pairs with AutomaticBackupNagTitle below. It ends with a
		/// yes/no question in both languages.
		/// </summary>
		public string AutomaticBackupNagMessage
		{
			get
			{
				return _language == "de"
					? "Eine regelmäßige Sicherung schützt dich vor Datenverlust. Soll die Sicherung eingerichtet werden?"
					: "A regular backup helps protecting your data. Do you want to enable an automatic backup now?";
			}
		}
		
		public string AutomaticBackupNagTitle
		{
			get
			{
				return _language == "de"
					? "Sicherung einrichten"
					: "Configure backup";
			}
		}
		
		public string AutomaticTeacherStudioBackups
		{
			get
			{
				return _language == "de"
					? "Automatische TeacherStudio Backups"
					: "Automatic TeacherStudio Backups";
			}
		}
		
		public string Back
		{
			get
			{
				return _language == "de"
					? "Zurück"
					: "Back";
			}
		}
		
		/// <summary>
		/// First of five status texts named after background transfer states: error, paused by
		/// application, paused on a costed network, paused with no network, and running.
		/// </summary>
		public string BackgroundTransferStatusError
		{
			get
			{
				return _language == "de"
					? "Beim Synchronisieren ist ein Fehler aufgetreten."
					: "An error occured while syncing.";
			}
		}
		
		public string BackgroundTransferStatusPausedByApplication
		{
			get
			{
				return _language == "de"
					? "Synchronisieren angehalten."
					: "Sync paused.";
			}
		}
		
		/// <summary>
		/// Covers the paused-on-costed-network state; the text calls it a metered connection.
		/// </summary>
		public string BackgroundTransferStatusPausedCostedNetwork
		{
			get
			{
				return _language == "de"
					? "Synchronisieren wegen getakteter Verbindung angehalten."
					: "Sync paused because of metered connection.";
			}
		}
		
		public string BackgroundTransferStatusPausedNoNetwork
		{
			get
			{
				return _language == "de"
					? "Kein Netzwerk. Prüfe bitte die Internetverbindung."
					: "No network detected. Please check your internet connection.";
			}
		}
		
		public string BackgroundTransferStatusRunning
		{
			get
			{
				return _language == "de"
					? "Synchronisiere..."
					: "Syncing...";
			}
		}
		
		public string Backup
		{
			get
			{
				return _language == "de"
					? "Sicherung"
					: "Backup";
			}
		}
		
		public string BackupDescription
		{
			get
			{
				return _language == "de"
					? "Sicherungen können jederzeit angelegt und wiederhergestellt werden. Mit diesen Sicherungen können die Daten manuell zwischen mehreren Geräten synchronisiert werden."
					: "You can create backups or restore them again at any time. You can synchronize devices with these backups by transferring them manually.";
			}
		}
		
		/// <summary>
		/// Despite the member name, the text reports that the file could not be written.
		/// </summary>
		public string BackupEmpty
		{
			get
			{
				return _language == "de"
					? "Die Datei konnte nicht geschrieben werden."
					: "The file could not be written.";
			}
		}
		
		public string BackupFailed
		{
			get
			{
				return _language == "de"
					? "Sicherung fehlgeschlagen"
					: "Backup failed";
			}
		}
		
		public string BackupSuccessfull
		{
			get
			{
				return _language == "de"
					? "Die Sicherung wurde angelegt"
					: "Backup has been created";
			}
		}
		
		public string BetaClosedMessage
		{
			get
			{
				return _language == "de"
					? "Vielen Dank für das Testen. Wir hoffen, du bist auch bei der nächsten Beta wieder mit dabei. Die App schließt sich gleich."
					: "Thanks a lot for testing. We would love to see you again in the next Beta. The App will terminate shortly.";
			}
		}
		
		public string BetaClosedTitle
		{
			get
			{
				return _language == "de"
					? "Die Beta ist geschlossen"
					: "This Beta is closed";
			}
		}
		
		public string BetaLimitation
		{
			get
			{
				return _language == "de"
					? "In der TeacherStudio-Beta können keine weiteren Kurse angelegt werden."
					: "You can't add more courses in the TeacherStudio Beta.";
			}
		}
		
		/// <summary>
		/// Format string with one placeholder. For example, string.Format(Instance.BetaTimeBomb, 5)
		/// yields "Beta ends in 5 days", or "Beta endet in 5 Tagen" under "de". Shown unformatted,
		/// the literal {0} appears.
		/// </summary>
		public string BetaTimeBomb
		{
			get
			{
				return _language == "de"
					? "Beta endet in {0} Tagen"
					: "Beta ends in {0} days";
			}
		}
		
		/// <summary>
		/// Identical literal in both branches, so Language does not change the result.
		/// </summary>
		public string BetaToastCaption
		{
			get
			{
				return _language == "de"
					? "Beta-Version"
					: "Beta-Version";
			}
		}
		
		public string BetaToastText
		{
			get
			{
				return _language == "de"
					? "Vielen Dank, dass Du die TeacherStudio-Beta testest."
					: "Thank you for testing the TeacherStudio Beta.";
			}
		}
		
		public string Birthday
		{
			get
			{
				return _language == "de"
					? "Geburtstag"
					: "Birthday";
			}
		}
		
		public string BuyUnlimitedCourses
		{
			get
			{
				return _language == "de"
					? "Kaufen"
					: "Buy";
			}
		}
		
		public string CalendarLastWeek
		{
			get
			{
				return _language == "de"
					? "Letzte Woche"
					: "Last week";
			}
		}
		
		/// <summary>
		/// Calendar view labels start here. The German "Tag" and English "Day" differ from
		/// AppointmentDurationDay, where German uses "Ganztägig" for the same English word.
		/// </summary>
		public string CalendarModeDay
		{
			get
			{
				return _language == "de"
					? "Tag"
					: "Day";
			}
		}
		
		public string CalendarModeMonth
		{
			get
			{
				return _language == "de"
					? "Monat"
					: "Month";
			}
		}
		
		public string CalendarModeTimeline
		{
			get
			{
				return _language == "de"
					? "Zeitleiste"
					: "Timeline";
			}
		}
		
		public string CalendarModeWeek
		{
			get
			{
				return _language == "de"
					? "Woche"
					: "Week";
			}
		}
		
		/// <summary>
		/// Names the weekday range explicitly; CalendarModeSixDayWeek below extends it to Saturday.
		/// </summary>
		public string CalendarModeWorkWeek
		{
			get
			{
				return _language == "de"
					? "Montag - Freitag"
					: "Monday - Friday";
			}
		}
		
		public string CalendarModeSixDayWeek
		{
			get
			{
				return _language == "de"
					? "Montag - Samstag"
					: "Monday - Saturday";
			}
		}
		
		public string CalendarNextWeek
		{
			get
			{
				return _language == "de"
					? "Nächste Woche"
					: "Next week";
			}
		}
		
		public string CalendarThisWeek
		{
			get
			{
				return _language == "de"
					? "Diese Woche"
					: "This week";
			}
		}
		
		/// <summary>
		/// Relative-day labels (yesterday, today, tomorrow) are separate properties, each evaluated
		/// against the current language at read time.
		/// </summary>
		public string CalendarToday
		{
			get
			{
				return _language == "de"
					? "Heute"
					: "Today";
			}
		}
		
		public string CalendarTomorrow
		{
			get
			{
				return _language == "de"
					? "Morgen"
					: "Tomorrow";
			}
		}
		
		public string CalendarYesterday
		{
			get
			{
				return _language == "de"
					? "Gestern"
					: "Yesterday";
			}
		}
		
		/// <summary>
		/// German returns a lower-case infinitive ("anrufen") while English returns a capitalized
		/// "Call", so casing differs by language.
		/// </summary>
		public string CallVerb
		{
			get
			{
				return _language == "de"
					? "anrufen"
					: "Call";
			}
		}
		
		public string Cancel
		{
			get
			{
				return _language == "de"
					? "Abbrechen"
					: "Cancel";
			}
		}
		
		public string CancelAppointment
		{
			get
			{
				return _language == "de"
					? "Termin absagen"
					: "Cancel appointment";
			}
		}
		
		/// <summary>
		/// Explains that cancelling keeps the appointment. It is the counterpart to
		/// AcceptAppointmentDescription.
		/// </summary>
		public string CancelAppointmentDescription
		{
			get
			{
				return _language == "de"
					? "Der Termin wird abgesagt, aber nicht gelöscht."
					: "The appointment is canceled but will not be deleted.";
			}
		}
		
		public string CancelAppointmentRule
		{
			get
			{
				return _language == "de"
					? "Terminserie beenden"
					: "Cancel appointment series";
			}
		}
		
		/// <summary>
		/// Describes ending a series early "on the following date", so this text precedes a date
		/// the caller supplies separately. It has no placeholder of its own.
		/// </summary>
		public string CancelAppointmentRuleDescription
		{
			get
			{
				return _language == "de"
					? "Die Terminserie wird vorzeitig zum folgenden Datum beendet."
					: "The appointment series will be canceled prematurely on the following date.";
			}
		}
		
		public string CancelContinueGrade
		{
			get
			{
				return _language == "de"
					? "Neue Note anlegen"
					: "Create new grade";
			}
		}
		
		public string CancelCourseAppointment
		{
			get
			{
				return _language == "de"
					? "Absagen"
					: "Cancel this lesson";
			}
		}
		
		/// <summary>
		/// Format string whose {0} sits inside escaped quotes, so the quotes appear in the output.
		/// For example, formatting with "Monday 8:00" gives: The lesson at "Monday 8:00" will be
		/// canceled but not deleted.
		/// </summary>
		public string CancelLessonDescription
		{
			get
			{
				return _language == "de"
					? "Der Unterricht am \"{0}\" wird abgesagt, aber nicht gelöscht."
					: "The lesson at \"{0}\" will be canceled but not deleted.";
			}
		}
		
		public string CancelReasonWatermark
		{
			get
			{
				return _language == "de"
					? "Begründung..."
					: "Reason...";
			}
		}
		
		public string CapturePhoto
		{
			get
			{
				return _language == "de"
					? "Bild aufnehmen"
					: "Capture photo";
			}
		}
		
		public string Change
		{
			get
			{
				return _language == "de"
					? "Ändern"
					: "Change";
			}
		}
		
		/// <summary>
		/// States that the change applies to this lesson and every following one, in both
		/// languages.
		/// </summary>
		public string ChangeAllLessonsTimeHint
		{
			get
			{
				return _language == "de"
					? "Verschiebt diese und alle folgenden Unterrichtsstunden."
					: "Reschedules this and all following lessons.";
			}
		}
		
		public string ChangeAttendanceHeader
		{
			get
			{
				return _language == "de"
					? "Anwesenheit bearbeiten"
					: "Change attendance";
			}
		}
		
		public string ChangeLastDay
		{
			get
			{
				return _language == "de"
					? "Letzten Tag ändern"
					: "Change last day";
			}
		}
		
		public string ChangeWeight
		{
			get
			{
				return _language == "de"
					? "Gewichtung ändern"
					: "Change weight";
			}
		}
		
		public string Checklist
		{
			get
			{
				return _language == "de"
					? "Checkliste"
					: "Checklist";
			}
		}
		
		/// <summary>
		/// Same literals as Attendance, but a separate property, so the two can be changed
		/// independently.
		/// </summary>
		public string ChecklistAttendance
		{
			get
			{
				return _language == "de"
					? "Anwesenheit"
					: "Attendance";
			}
		}
		
		public string ChecklistCheck
		{
			get
			{
				return _language == "de"
					? "Abhaken"
					: "Check";
			}
		}
		
		public string ChecklistsSettings
		{
			get
			{
				return _language == "de"
					? "Checklisten"
					: "Checklists";
			}
		}
		
		public string ChecklistStudents
		{
			get
			{
				return _language == "de"
					? "Schülerliste"
					: "Checklists";
			}
		}
		
		public string Choose
		{
			get
			{
				return _language == "de"
					? "Auswählen"
					: "Choose";
			}
		}
		
		/// <summary>
		/// Despite the member name, the returned text is the option for importing no students.
		/// </summary>
		public string ChooseCopyCourse
		{
			get
			{
				return _language == "de"
					? "Keine Schüler importieren"
					: "Don't import students";
			}
		}
		
		public string ChooseDifferentPhotoImage
		{
			get
			{
				return _language == "de"
					? "Anderes Foto"
					: "Choose picture";
			}
		}
		
		public string ChooseGradeableCategoryError
		{
			get
			{
				return _language == "de"
					? "Diese Notenkategorie kann keine Noten enthalten."
					: "This category can't hold grades.";
			}
		}
		
		public string ChooseGradingSystemWatermark
		{
			get
			{
				return _language == "de"
					? "Notenschema wählen"
					: "Choose grading system";
			}
		}
		
		public string ChooseLesson
		{
			get
			{
				return _language == "de"
					? "Unterrichtsstunde für Benotung"
					: "Select lesson for grading";
			}
		}
		
		public string ChoosePhoto
		{
			get
			{
				return _language == "de"
					? "Bild wählen"
					: "Choose photo";
			}
		}
		
		public string ChooseStudents
		{
			get
			{
				return _language == "de"
					? "Schüler auswählen"
					: "Choose students";
			}
		}
		
		public string ChooseStudentsForGrading
		{
			get
			{
				return _language == "de"
					? "Schüler zum Benoten wählen"
					: "Choose students to grade";
			}
		}
		
		public string ChooseTerm
		{
			get
			{
				return _language == "de"
					? "Kurszeitraum wählen"
					: "Choose term";
			}
		}
		
		public string ChooseWeekday
		{
			get
			{
				return _language == "de"
					? "Wochentag wählen"
					: "Choose weekday";
			}
		}
		
		public string Close
		{
			get
			{
				return _language == "de"
					? "Schließen"
					: "Close";
			}
		}
		
		public string Common
		{
			get
			{
				return _language == "de"
					? "Allgemein"
					: "Common";
			}
		}
		
		public string ConfirmCreateGradingCriteriaTitle
		{
			get
			{
				return _language == "de"
					? "Anlegen"
					: "Create";
			}
		}
		
		/// <summary>
		/// German gives only the verb, while English adds the object "grade".
		/// </summary>
		public string ConfirmCreateGradingRecord
		{
			get
			{
				return _language == "de"
					? "Hinzufügen"
					: "Add grade";
			}
		}
		
		public string ContactInfo
		{
			get
			{
				return _language == "de"
					? "Kontaktinfos"
					: "Contact info";
			}
		}
		
		/// <summary>
		/// Contact role presets: father, further, mother, parents and student. Each is an
		/// independent property.
		/// </summary>
		public string ContactPresetFather
		{
			get
			{
				return _language == "de"
					? "Vater"
					: "Father";
			}
		}
		
		public string ContactPresetFurther
		{
			get
			{
				return _language == "de"
					? "Weitere"
					: "Further";
			}
		}
		
		public string ContactPresetMother
		{
			get
			{
				return _language == "de"
					? "Mutter"
					: "Mother";
			}
		}
		
		public string ContactPresetParents
		{
			get
			{
				return _language == "de"
					? "Eltern"
					: "Parents";
			}
		}
		
		public string ContactPresetStudent
		{
			get
			{
				return _language == "de"
					? "Schüler"
					: "Student";
			}
		}
		
		/// <summary>
		/// Short title for continuing a course; ContinueCourseButtonCommand below is the one-word
		/// action.
		/// </summary>
		public string ContinueCourse
		{
			get
			{
				return _language == "de"
					? "Kurs/Klasse fortsetzen"
					: "Continue course";
			}
		}
		
		public string ContinueCourseButtonCommand
		{
			get
			{
				return _language == "de"
					? "Fortsetzen"
					: "Continue";
			}
		}
		
		public string ContinueCourseDescription
		{
			get
			{
				return _language == "de"
					? "Dies setzt einen Kurs / eine Klasse fort. So können Schüler und Notenkategorien z.B. in das nächste Halbjahr übernommen werden. Unterrichtsstunden und Noten aus dem letzten Halbjahr bleiben erhalten."
					: "This continues a class/course so you can reuse students and grading categories for the next term.";
			}
		}
		
		public string ContinueGrade
		{
			get
			{
				return _language == "de"
					? "Note fortsetzen"
					: "Continue grade";
			}
		}
		
		/// <summary>
		/// Long explanatory text about importing students from an existing course. Both languages
		/// describe selecting a source course.
		/// </summary>
		public string CopyCourse
		{
			get
			{
				return _language == "de"
					? "Du kannst Schüler aus einem bestehenden Kurs übernehmen. Wähle dazu einfach einen Kurs aus und die Schüler werden in den neuen Kurs importiert."
					: "You can import students from another course into your new course. Just select the course which students you want to import.";
			}
		}
		
		public string Course
		{
			get
			{
				return _language == "de"
					? "Kurs/Klasse"
					: "Course/Class";
			}
		}
		
		public string CourseAppointments
		{
			get
			{
				return _language == "de"
					? "Kurstermine"
					: "Course appointments";
			}
		}
		
		public string CourseAppointmentTitleWatermark
		{
			get
			{
				return _language == "de"
					? "optionaler Titel, z.B. Deutsch 1. Stunde..."
					: "Optional title, eg. English 1st lesson...";
			}
		}
		
		public string CourseColor
		{
			get
			{
				return _language == "de"
					? "Farbe"
					: "Color";
			}
		}
		
		/// <summary>
		/// Paired with CourseDataBeforeStartError; each reports existing data on one side of the
		/// course date range.
		/// </summary>
		public string CourseDataAfterEndError
		{
			get
			{
				return _language == "de"
					? "Nach dem Kursende wurden bereits Daten erfasst."
					: "There is already data after the course ends.";
			}
		}
		
		public string CourseDataBeforeStartError
		{
			get
			{
				return _language == "de"
					? "Vor dem Kursbeginn wurden bereits Daten erfasst."
					: "There is already data before the course starts.";
			}
		}
		
		public string CourseDates
		{
			get
			{
				return _language == "de"
					? "Kurszeiten"
					: "Dates";
			}
		}
		
		public string CourseDatesError
		{
			get
			{
				return _language == "de"
					? "Der Kursbeginn muss vor dem Kursende liegen."
					: "Please enter both dates and make sure the start date lies before the end date.";
			}
		}
		
		public string CourseEndsAt
		{
			get
			{
				return _language == "de"
					? "Kursende"
					: "Course ends at";
			}
		}
		
		public string CourseId
		{
			get
			{
				return _language == "de"
					? "Kurs-/Klassenkennung"
					: "Course/class Id";
			}
		}
		
		public string CoursePlaning
		{
			get
			{
				return _language == "de"
					? "Unterrichtsstunden"
					: "Course planing";
			}
		}
		
		public string CoursePlaningPerformance
		{
			get
			{
				return _language == "de"
					? "Übersicht"
					: "Lessons/Performance";
			}
		}
		
		public string Courses
		{
			get
			{
				return _language == "de"
					? "Kurse/Klassen"
					: "Courses/Classes";
			}
		}
		
		public string CourseStartsAt
		{
			get
			{
				return _language == "de"
					? "Kursbeginn"
					: "Course starts at";
			}
		}
		
		public string CourseTermCurrent
		{
			get
			{
				return _language == "de"
					? "Laufender Kurs/Klasse"
					: "Running course";
			}
		}
		
		public string CourseTitle
		{
			get
			{
				return _language == "de"
					? "Kurs-/Klassenbezeichnung"
					: "Course/class title";
			}
		}
		
		/// <summary>
		/// Watermark example text. The German and English samples name different subjects but the
		/// same class label, 5a.
		/// </summary>
		public string CourseTitleWatermark
		{
			get
			{
				return _language == "de"
					? "z.B. Deutsch 5a..."
					: "e.g. English 5a";
			}
		}
		
		public string CreateGrade
		{
			get
			{
				return _language == "de"
					? "Note hinzufügen"
					: "Create grade";
			}
		}
		
		public string CreateGradingCategory
		{
			get
			{
				return _language == "de"
					? "Notenkategorie anlegen"
					: "Create grade category";
			}
		}
		
		public string Crop
		{
			get
			{
				return _language == "de"
					? "Zuschneiden"
					: "Crop";
			}
		}
		
		public string CropStudentImage
		{
			get
			{
				return _language == "de"
					? "Bild zuschneiden"
					: "Crop image";
			}
		}
		
		/// <summary>
		/// First of the CSV field tokens. Unlike display labels they are lower-case, and they
		/// switch with Language like everything else: under "de" this reads "adresse", otherwise
		/// "address".
		/// </summary>
		public string CSVImportStudentAddress
		{
			get
			{
				return _language == "de"
					? "adresse"
					: "address";
			}
		}
		
		public string CSVImportStudentBirthday
		{
			get
			{
				return _language == "de"
					? "geburtstag"
					: "birthday";
			}
		}
		
		/// <summary>
		/// Capitalized display text, unlike the lower-case CSV tokens around it.
		/// </summary>
		public string CSVImportStudentBirthdayDate
		{
			get
			{
				return _language == "de"
					? "Geburtsdatum"
					: "Birthday";
			}
		}
		
		/// <summary>
		/// Both branches return "email"; among the lower-case CSV tokens only this one and
		/// CSVImportStudentName stay the same in both languages.
		/// </summary>
		public string CSVImportStudentEmail
		{
			get
			{
				return _language == "de"
					? "email"
					: "email";
			}
		}
		
		public string CSVImportStudentErrorInvalidFormat
		{
			get
			{
				return _language == "de"
					? "Das Format der Datei scheint nicht korrekt zu sein."
					: "The formatting of the file seems to be invalid.";
			}
		}
		
		public string CSVImportStudentErrorNoNewStudentsFound
		{
			get
			{
				return _language == "de"
					? "In der Datei wurden keine neuen Schüler gefunden."
					: "No new students found in CSV file.";
			}
		}
		
		public string CSVImportStudentErrorNoStudentsFound
		{
			get
			{
				return _language == "de"
					? "Keine Schüler in Datei gefunden. Möglicherweise ist das Format nicht korrekt."
					: "Could not load students from file. Please check format.";
			}
		}
		
		public string CSVImportStudentFirstName
		{
			get
			{
				return _language == "de"
					? "vorname"
					: "firstname";
			}
		}
		
		/// <summary>
		/// The German token "schul-id" contains a hyphen, while the English one is just "id".
		/// </summary>
		public string CSVImportStudentId
		{
			get
			{
				return _language == "de"
					? "schul-id"
					: "id";
			}
		}
		
		public string CSVImportStudentLastName
		{
			get
			{
				return _language == "de"
					? "nachname"
					: "lastname";
			}
		}
		
		/// <summary>
		/// Same token in both languages, like CSVImportStudentEmail.
		/// </summary>
		public string CSVImportStudentName
		{
			get
			{
				return _language == "de"
					? "name"
					: "name";
			}
		}
		
		public string CSVImportStudentPhone
		{
			get
			{
				return _language == "de"
					? "telefon"
					: "phone";
			}
		}
		
		public string CSVImportStudentGender
		{
			get
			{
				return _language == "de"
					? "geschlecht"
					: "gender";
			}
		}
		
		/// <summary>
		/// Format string with two placeholders: {0} for the count and {1} for the course. For
		/// example, string.Format(Instance.CSVImportStudentSuccessfull, 3, "5a") gives "3 students
		/// have been imported in course/class 5a."
		/// </summary>
		public string CSVImportStudentSuccessfull
		{
			get
			{
				return _language == "de"
					? "{0} Schüler wurde(n) erfolgreich in Kurs/Klasse {1} importiert."
					: "{0} students have been imported in course/class {1}.";
			}
		}
		
		/// <summary>
		/// Lower-case connector word returned without surrounding spaces, so any spacing around it
		/// comes from the caller.
		/// </summary>
		public string DateUntil
		{
			get
			{
				return _language == "de"
					? "bis"
					: "until";
			}
		}
		
		/// <summary>
		/// Message paired with DBUpdateDialogTitle; both languages ask that all devices be updated
		/// to keep synchronizing.
		/// </summary>
		public string DBUpdateDialogMessage
		{
			get
			{
				return _language == "de"
					? "Denke daran, auf allen Geräten das neueste Update für TeacherStudio zu installieren, um weiterhin zwischen den Apps Daten synchronisieren zu können."
					: "Make sure to update TeacherStudio on all devices to be able to synchronize your data.";
			}
		}
		
		public string DBUpdateDialogTitle
		{
			get
			{
				return _language == "de"
					? "Datenbank aktualisiert"
					: "Database update";
			}
		}
		
		public string DebugLogDialogMessage
		{
			get
			{
				return _language == "de"
					? "Bitte sende uns diesen Fehler, damit wir ihn beseitigen können."
					: "Please help us to improve TeacherStudio by sending us error logs.";
			}
		}
		
		public string DebugLogDialogTitle
		{
			get
			{
				return _language == "de"
					? "Da ist etwas schief gelaufen..."
					: "Oops, somethint went wrong the last time";
			}
		}
		
		/// <summary>
		/// The German and English texts differ in wording: German offers to enable sending, while
		/// English reports that logs are available.
		/// </summary>
		public string DebugLogOffer
		{
			get
			{
				return _language == "de"
					? "Fehlerversand ermöglichen"
					: "Error logs available";
			}
		}
		
		/// <summary>
		/// Message paired with DebugLogOfferInactiveTitle; it states that the notification can be
		/// re-enabled in the options.
		/// </summary>
		public string DebugLogOfferInactiveMessage
		{
			get
			{
				return _language == "de"
					? "Die Benachrichtigung für den Versand von Fehlerberichten wurde deaktiviert. Du kannst dies jederzeit in den Optionen ändern."
					: "The notification for sending error logs is inactive now. You can change this in the options at any time.";
			}
		}
		
		public string DebugLogOfferInactiveTitle
		{
			get
			{
				return _language == "de"
					? "Benachrichtigung deaktiviert"
					: "Notification inactive";
			}
		}
		
		/// <summary>
		/// Like AppVersion, both branches return the same word, so the value never depends on
		/// Language.
		/// </summary>
		public string DebugSettings
		{
			get
			{
				if (_language == "de")
				{
					return "Debug";
				}
				else
				{
					return "Debug";
				}
			}
		}
		
		public string Delete
		{
			get
			{
				return _language == "de"
					? "Löschen"
					: "Delete";
			}
		}
		
		/// <summary>
		/// Both texts state that the deletion is permanent and limited to the current course.
		/// </summary>
		public string DeleteAllStudents
		{
			get
			{
				return _language == "de"
					? "Alle Schüler in diesem Kurs /dieser Klasse endgültig löschen"
					: "Delete all students in this course permanently";
			}
		}
		
		/// <summary>
		/// Last property here. It follows the same exact-match rule: only "de" returns "Termin
		/// löschen".
		/// </summary>
		public string DeleteAppointment
		{
			get
			{
				return _language == "de"
					? "Termin löschen"
					: "Delete appointment";
			}
		}
	}
}

/*
 * Provides the on-screen text for a set of labels, hints, warnings and messages as read-only
 * properties of the partial class ResourcesInstance. Each getter reads the instance's _language
 * field when it is called. It returns the German literal when that field equals "de" exactly, and
 * the English literal for any other value. Nothing is cached, so changing _language affects the
 * next read of any property without creating a new object. Some texts contain composite-format
 * placeholders such as {0} and {1}, which string.Format or similar composite formatting fills from
 * its arguments.
 */
namespace DrateTo.TeacherStudio.Localization;

public partial class ResourcesInstance
{
    /// <summary>
    /// The test is C# string equality, which is ordinal and case-sensitive. With _language equal to
    /// "de", this getter returns the German label. "DE", "de-DE", "en", an empty string and null
    /// all give the English one. Every getter in this part uses the same test, so adding a third
    /// language means changing each of them.
    /// </summary>
    public string GradingSystemGermanyHamburgTendency
    {
        get { return _language == "de" ? "Deutschland - Hamburg Stadtteilschule E1 - G6 mit Tendenz" : "Germany - Hamburg Stadtteilschule E1 - G6 with Tendency"; }
    }

    /// <summary>
    /// The ternary runs on every read. A caller that stores the returned string keeps the text of
    /// whichever language was active at that moment, and the stored text does not follow a later
    /// change of _language.
    /// </summary>
    public string GradingSystemGermanyTertiary
    {
        get { return _language == "de" ? "Deutschland - Tertiär" : "Germany - Tertiary"; }
    }

    /// <summary>
    /// The percent sign is literal text. Composite formatting treats only braces as special, so
    /// passing this label through string.Format returns it unchanged.
    /// </summary>
    public string GradingSystemPercent
    {
        get { return _language == "de" ? "Allgemein - 100%" : "Common - 100%"; }
    }

    public string GradingSystemSwitzerland6To1
    {
        get { return _language == "de" ? "Schweiz - Noten 6 - 1" : "Switzerland - Grades 6 - 1"; }
    }

    public string GradingSystemSwitzerland6To1Decimal
    {
        get { return _language == "de" ? "Schweiz - Noten 6 - 1 Dezimal" : "Switzerland - Grades 6 - 1 Decimal"; }
    }

    /// <summary>
    /// The four Swiss labels share the same grade range and differ only in their suffix: none,
    /// decimal, half grades or quarter grades. That suffix is the only thing that tells the
    /// returned strings apart.
    /// </summary>
    public string GradingSystemSwitzerland6To1HalfGrades
    {
        get { return _language == "de" ? "Schweiz - Noten 6 - 1 Halbe Noten" : "Switzerland - Grades 6 - 1 Half grades"; }
    }

    public string GradingSystemSwitzerland6To1QuarterGrades
    {
        get { return _language == "de" ? "Schweiz - Noten 6.00 - 1.00 Viertelnoten" : "Switzerland - Grades 6.00 - 1.00 Quarter Grades"; }
    }

    public string GradingSystemUsaAToF
    {
        get { return _language == "de" ? "USA - Noten A - F" : "USA - Grades A - F"; }
    }

    /// <summary>
    /// The tendency variant is its own property, separate from the plain A - F label. The getter
    /// does not build one string from the other by appending text, so each must be edited
    /// separately.
    /// </summary>
    public string GradingSystemUsaAToFTendency
    {
        get { return _language == "de" ? "USA - Noten A - F mit Tendenz" : "USA - Grades A - F with Tendency"; }
    }

    /// <summary>
    /// The asterisk in "A* - U" is an ordinary character and needs no escape in a regular C# string
    /// literal. The ß in the German branch is also stored directly as a Unicode character.
    /// </summary>
    public string GradingSystemGreatBritainAToU
    {
        get { return _language == "de" ? "Großbritannien - Noten A* - U" : "Great Britain - Grades A* - U"; }
    }

    public string GradingSystemNetherlands10To1
    {
        get { return _language == "de" ? "Niederlande - Noten 10 - 1" : "Netherlands - Grades 10 - 0"; }
    }

    /// <summary>
    /// The German and English texts are independent literals, and neither is derived from the
    /// other. Any change to a scale's wording or range has to be made in both branches to keep them
    /// in step.
    /// </summary>
    public string GradingSystemBulgaria6To1
    {
        get { return _language == "de" ? "Bulgarien - Noten 6 - 1" : "Bulgaria - Grades 6 - 1"; }
    }

    /// <summary>
    /// "- -3" is a range separator followed by a negative grade. It is display text only, and the
    /// getter never parses it as a number.
    /// </summary>
    public string GradingSystemDenmark12ToMinus3
    {
        get { return _language == "de" ? "Dänemark - Noten 12 - -3" : "Denmark - Grades 12 - -3"; }
    }

    public string GradingSystemEstoria5To1
    {
        get { return _language == "de" ? "Estland - Noten 5 - 1" : "Estoria - Grades 5 - 1"; }
    }

    public string GradingSystemFrance20To0
    {
        get { return _language == "de" ? "Frankreich - Noten 20 - 0" : "France - Grades 20 - 0"; }
    }

    /// <summary>
    /// Judged by the returned text rather than the property name, this is the label for grading
    /// categories: "Notenkategorien" under "de", "Grading categories" otherwise.
    /// </summary>
    public string GradingTree
    {
        get { return _language == "de" ? "Notenkategorien" : "Grading categories"; }
    }

    public string GroupByCourse
    {
        get { return _language == "de" ? "Kurs/Klasse" : "Course/Class"; }
    }

    /// <summary>
    /// Both branches return the same word, so the language test has no visible effect here. Keeping
    /// the ternary gives the getter the same shape as its neighbours and lets either branch be
    /// changed on its own.
    /// </summary>
    public string GroupByName
    {
        get { return _language == "de" ? "Name" : "Name"; }
    }

    public string HasRemarks
    {
        get { return _language == "de" ? "Bemerkungen liegen vor" : "Remarks"; }
    }

    public string Help
    {
        get { return _language == "de" ? "Hilfe" : "Help"; }
    }

    /// <summary>
    /// The inner double quotes are escaped with backslashes so the column names appear in quotes in
    /// the text. Removing one escape would end the string literal early and stop the file from
    /// compiling.
    /// </summary>
    public string HintBoxCSVImportHeader
    {
        get { return _language == "de" ? "Schüler können mittels einer CSV-Datei eingelesen werden. Die Beispieldatei zeigt das benötigte Format. \"Vorname\" und \"Nachname\" sind obligatorisch." : "Students can by imported with a CSV-file which is formatted like the example file. \"Firstname\" and \"Lastname\" are mandatory."; }
    }

    public string HintBoxCSVImportTextAndroid
    {
        get { return _language == "de" ? "Um den Import zu starten, öffnest du deine CSV-Datei von der SD-Karte oder direkt aus einer Mail." : "To start the import open your CSV-file from a SD-Card or in an E-Mail."; }
    }

    /// <summary>
    /// Each hint box's header, text and footer are independent getters with nothing tying them
    /// together. A caller that reads the header under "de" and the text after switching _language
    /// gets a mix of both languages.
    /// </summary>
    public string HintBoxNoAgendaHeader
    {
        get { return _language == "de" ? "Du hast in dieser Woche keine Termine." : "You have no appointments this week."; }
    }

    public string HintBoxNoAgendaText
    {
        get { return _language == "de" ? "Termine kannst du im Kalender oder zu einem Kurs anlegen." : "You can create new appointments in your schedule or for a specific course."; }
    }

    public string HintBoxNoChecklistsHeader
    {
        get { return _language == "de" ? "Keine Checklisten" : "No checklists due"; }
    }

    public string HintBoxNoChecklistsText
    {
        get { return _language == "de" ? "Es liegen keine ablaufenden Checklisten für den gewählten Zeitraum vor." : "There are no checklistst du for the chosen timeframe."; }
    }

    public string HintBoxNoCoursesFooter
    {
        get { return _language == "de" ? "Du kannst in der App-Leiste jederzeit weitere Kurse/Klassen anlegen." : "You can create more courses/classes in the App-Bar."; }
    }

    public string HintBoxNoCoursesHeader
    {
        get { return _language == "de" ? "Willkommen bei TeacherStudio" : "Welcome to TeacherStudio"; }
    }

    /// <summary>
    /// The German and English branches are not word-for-word translations and differ noticeably in
    /// length. Any space reserved for this text has to fit the longer of the two.
    /// </summary>
    public string HintBoxNoCoursesText
    {
        get { return _language == "de" ? "TeacherStudio ist Kursbuch und Zensurenverwaltung in einem. Lege gleich los, indem du einen neuen Kurs/eine neue Klasse anlegst." : "TeacherStudio is course book and grading book in one package. Start now and create a new course/class."; }
    }

    public string HintBoxNoGradesFooter
    {
        get { return _language == "de" ? "Du kannst in der App-Leiste jederzeit weitere Noten anlegen." : "You can create more grades in the App-Bar."; }
    }

    public string HintBoxNoGradesHeader
    {
        get { return _language == "de" ? "Bisher wurden keine Noten eingetragen." : "No grades have been entered so far."; }
    }

    public string HintBoxNoLessonsFooter
    {
        get { return _language == "de" ? "Du kannst in der App-Leiste jederzeit weitere Unterrichtsstunden anlegen." : "You can create more lessons in the App-Bar."; }
    }

    public string HintBoxNoLessonsHeader
    {
        get { return _language == "de" ? "Bisher wurden keine Unterrichtsstunden angelegt." : "This course has no lessons yet."; }
    }

    public string HintBoxNoLessonsText
    {
        get { return _language == "de" ? "In einer Unterrichtsstunde können u.a. Noten und Anwesenheiten erfasst werden." : "You need lessons to manage grades and attendance."; }
    }

    public string HintBoxNoPreparations
    {
        get { return _language == "de" ? "Keine Vorbereitungen" : "No preparations"; }
    }

    public string HintBoxNoPreparationsText
    {
        get { return _language == "de" ? "Bisher wurden keine Vorbereitungen eingetragen." : "You did not enter any preparations so far."; }
    }

    public string HintBoxNoRemarks
    {
        get { return _language == "de" ? "Für diesen Schüler liegen keine Bemerkungen vor." : "This student has no remarks."; }
    }

    public string HintBoxNoStudentsAtAllHeader
    {
        get { return _language == "de" ? "Bisher wurden keine Schüler angelegt." : "There are no students yet."; }
    }

    public string HintBoxNoStudentsFooter
    {
        get { return _language == "de" ? "Du kannst in der App-Leiste jederzeit weitere Schüler anlegen." : "You can create more students in the App-Bar."; }
    }

    public string HintBoxNoStudentsHeader
    {
        get { return _language == "de" ? "In diesem Kurs/dieser Klasse befinden sich keine Schüler." : "There are no students in this course yet."; }
    }

    public string Holidays
    {
        get { return _language == "de" ? "Ferien und Feiertage" : "Holidays"; }
    }

    /// <summary>
    /// This is one string that ends in a question. Splitting it into a separate title and body
    /// would need new properties with both a German and an English branch.
    /// </summary>
    public string HolidaysConfirmation
    {
        get { return _language == "de" ? "Soll TeacherStudio automatisch Ferien für dein Bundesland eintragen? Du kannst dies jederzeit in den Optionen ändern." : "TeacherStudio can enter holidays automatically for you. Do you want to do this now? You can change the holidays at any time in the options."; }
    }

    public string HolidaysDescription
    {
        get { return _language == "de" ? "Wähle Dein Bundesland, um automatisch Ferien in den Kalender eintragen zu lassen." : "Choose holidays you want to enter in your schedule."; }
    }

    public string Home
    {
        get { return _language == "de" ? "Start" : "Home"; }
    }

    public string Homework
    {
        get { return _language == "de" ? "Hausarbeiten" : "Homework"; }
    }

    public string HyperlinkButtonMoreText
    {
        get { return _language == "de" ? "Mehr" : "More"; }
    }

    /// <summary>
    /// The trailing "..." is three ASCII periods in both branches, not a single ellipsis character.
    /// Code that compares or trims this text sees three characters.
    /// </summary>
    public string IDWatermark
    {
        get { return _language == "de" ? "Kennung hier eingeben..." : "Enter ID..."; }
    }

    public string Import
    {
        get { return _language == "de" ? "Importieren" : "Import"; }
    }

    /// <summary>
    /// ImportExportSettings and ImportExportSettingsBackupTitle return the same pair of texts but
    /// are separate getters. Editing one leaves the other unchanged.
    /// </summary>
    public string ImportExportSettings
    {
        get { return _language == "de" ? "Sicherung" : "Backup"; }
    }

    public string ImportExportSettingsBackupCommand
    {
        get { return _language == "de" ? "Sicherung speichern" : "Save backup"; }
    }

    public string ImportExportSettingsLocalBackupCommand
    {
        get { return _language == "de" ? "Sicherung lokal speichern" : "Save backup locally"; }
    }

    public string ImportExportSettingsLocalBackupHint
    {
        get { return _language == "de" ? "Lokale Sicherungen werden gelöscht, wenn TeacherStudio deinstalliert wird." : "Local backups are deleted when TeacherStudio is uninstalled!"; }
    }

    public string ImportExportSettingsBackupMessage
    {
        get { return _language == "de" ? "Du kannst eine Sicherung deiner Daten auf deiner Festplatte erstellen. Diese Sicherung kann jederzeit  wiederhergestellt werden." : "You can backup your data to a file on your system. This backup can be restored at any time."; }
    }

    public string ImportExportSettingsBackupTitle
    {
        get { return _language == "de" ? "Sicherung" : "Backup"; }
    }

    public string ImportExportSettingsRestoreCommand
    {
        get { return _language == "de" ? "Sicherung wiederherstellen" : "Restore backup"; }
    }

    public string ImportExportSettingsLocalRestoreCommand
    {
        get { return _language == "de" ? "Lokale Sicherung wiederherstellen" : "Restore local backup"; }
    }

    public string ImportExportSettingsRestoreTitle
    {
        get { return _language == "de" ? "Sicherung wiederherstellen" : "Restore backup"; }
    }

    public string ImportExportSettingsSendAnonymousBackupCommand
    {
        get { return _language == "de" ? "Versende anonymisierte Sicherung" : "Send anonymous backup"; }
    }

    public string ImportExportSettingsSendBackupCommand
    {
        get { return _language == "de" ? "Sicherung versenden" : "Send backup"; }
    }
    /// <summary>
    /// The short one-word command labels sit beside the longer ...Command properties above. The two
    /// groups share no text, so renaming an action means editing both.
    /// </summary>
    public string ImportExportSettingsShortBackupCommand
    {
        get { return _language == "de" ? "Sichern" : "Backup"; }
    }
    public string ImportExportSettingsSaveBackupAsCommand
    {
        get { return _language == "de" ? "Sicherung speichern unter..." : "Save backup as..."; }
    }
    public string ImportExportSettingsShortRestoreCommand
    {
        get { return _language == "de" ? "Wiederherstellen" : "Restore"; }
    }


    public string ImportFromCourse
    {
        get { return _language == "de" ? "Aus Kurs/Klasse importieren" : "Import from another course/class"; }
    }

    public string ImportFromCourseQuestion
    {
        get { return _language == "de" ? "Was soll aus diesem Kurs/dieser Klasse importiert werden?" : "What do you want to import from this course/class?"; }
    }

    public string ImportStudentInNoCourse
    {
        get { return _language == "de" ? "Kurs für den Import wählen" : "Choose Course"; }
    }

    /// <summary>
    /// ImportStudents and ImportStudentsSettings return identical texts in both languages, yet
    /// neither reads the other. A change to one does not carry over.
    /// </summary>
    public string ImportStudents
    {
        get { return _language == "de" ? "Schüler importieren" : "Import students"; }
    }

    public string ImportStudentsSettings
    {
        get { return _language == "de" ? "Schüler importieren" : "Import students"; }
    }

    public string IncompleteSeatingPlanWarningText
    {
        get { return _language == "de" ? "Einige Schüler wurden nicht im Sitzplan eingetragen. Diese Schüler werden auf dem Sitzplan nicht angezeigt werden. Soll der Sitzplan unvollständig abgespeichert werden?" : "There are some students missing on the seating plan. You won't be able to see those students in the seating plan. Do you want to proceed?"; }
    }

    public string IncompleteSeatingPlanWarningTitle
    {
        get { return _language == "de" ? "Sitzplan unvollständig" : "Seating plan incomplete"; }
    }

    /// <summary>
    /// The parentheses are part of the returned text. Joining LessonDuration, a space and this
    /// value gives "Dauer (in Minuten)" under "de" and "Duration (minutes)" otherwise.
    /// </summary>
    public string InMinutes
    {
        get { return _language == "de" ? "(in Minuten)" : "(minutes)"; }
    }

    public string IsBlockingLessons
    {
        get { return _language == "de" ? "Verhindert Unterricht" : "Prevents lessons"; }
    }

    public string IsCategoryChildOf
    {
        get { return _language == "de" ? "Liegt unter" : "Is child of"; }
    }

    public string IsPartOfCalculation
    {
        get { return _language == "de" ? "Nimmt an Berechnung teil" : "Is part of calculation"; }
    }

    /// <summary>
    /// Takes two placeholders: {0} is the place signed in to and {1} the identity. For example,
    /// string.Format with "ServiceX" and "teacher1" gives "Signed in to ServiceX as teacher1", or
    /// "Bei ServiceX als teacher1 angemeldet" under "de". Both branches use the same indexes in the
    /// same order. Passing only one argument makes string.Format throw FormatException.
    /// </summary>
    public string IsSignedIn
    {
        get { return _language == "de" ? "Bei {0} als {1} angemeldet" : "Signed in to {0} as {1}"; }
    }

    public string IsSignedOut
    {
        get { return _language == "de" ? "Nicht angemeldet" : "Not signed in"; }
    }

    /// <summary>
    /// Language names are translated too. Under "de" this returns "Englisch" and LanguageGerman
    /// returns "Deutsch"; otherwise they return "English" and "German".
    /// </summary>
    public string LanguageEnglish
    {
        get { return _language == "de" ? "Englisch" : "English"; }
    }

    public string LanguageGerman
    {
        get { return _language == "de" ? "Deutsch" : "German"; }
    }

    public string LastDayWatermark
    {
        get { return _language == "de" ? "Letzten Tag wählen..." : "Choose last day..."; }
    }

    public string LastName
    {
        get { return _language == "de" ? "Nachname" : "Last name"; }
    }

    public string LastNameWatermark
    {
        get { return _language == "de" ? "Der Nachname wird benötigt..." : "The last name is required..."; }
    }

    public string Lesson
    {
        get { return _language == "de" ? "Unterrichtsstunde" : "Lesson"; }
    }

    public string LessonDuration
    {
        get { return _language == "de" ? "Dauer" : "Duration"; }
    }

    public string LessonPlaning
    {
        get { return _language == "de" ? "Unterrichtsplanung" : "Lesson planning"; }
    }

    public string LessonRepeatOnWeekends
    {
        get { return _language == "de" ? "Auch am Wochenende" : "Include weekends"; }
    }

    public string LessonRepetition
    {
        get { return _language == "de" ? "Häufigkeit" : "Repeat"; }
    }

    public string LessonRoom
    {
        get { return _language == "de" ? "Raum" : "Room"; }
    }

    public string Location
    {
        get { return _language == "de" ? "Ort" : "Location"; }
    }

    public string LocationRoomPlaceholder
    {
        get { return _language == "de" ? "Ort / Raum" : "Location / Room"; }
    }

    public string Login
    {
        get { return _language == "de" ? "Anmelden" : "Login"; }
    }

    public string Logout
    {
        get { return _language == "de" ? "Abmelden" : "Logout"; }
    }

    public string Minutes
    {
        get { return _language == "de" ? "Minuten" : "Minutes"; }
    }

    /// <summary>
    /// Both branches are identical and hold one placeholder. string.Format with 5 gives "(5 min.)"
    /// whatever _language is.
    /// </summary>
    public string MinutesLateText
    {
        get { return _language == "de" ? "({0} min.)" : "({0} min.)"; }
    }

    public string MissingFeatureInTeacherStudioMessage
    {
        get { return _language == "de" ? "Stelle Deine Ideen zur Abstimmung und diskutiere mit Deinen Kollegen!" : "Let other teachers vote for your idea and discuss theirs."; }
    }

    public string MissingFeatureInTeacherStudioTitle
    {
        get { return _language == "de" ? "Fehlt Dir etwas?" : "Do you miss something?"; }
    }

    public string MissingGradesMessage
    {
        get { return _language == "de" ? "Es konnten keine Noten oder Notenkategorien gefunden werden. Möglicherweise liegt ein Problem mit den Daten vor. Stelle ggf. eine Sicherung wieder her oder wende dich an den Support." : "There are no grades or grading categories. Your data could be corrupt. Restore a backup or contact support."; }
    }

    public string MissingGradesTitle
    {
        get { return _language == "de" ? "Keine Noten gefunden" : "No grades found"; }
    }

    public string Mobile
    {
        get { return _language == "de" ? "Mobil" : "Mobile"; }
    }

    /// <summary>
    /// {0} is the only placeholder. string.Format with "Course" gives "Course - no primary key", or
    /// "Course - kein Primärschlüssel" under "de". Calling string.Format with no argument throws
    /// FormatException, because index 0 has nothing to refer to.
    /// </summary>
    public string ModelInvalidNoPrimaryKey
    {
        get { return _language == "de" ? "{0} - kein Primärschlüssel" : "{0} - no primary key"; }
    }

    /// <summary>
    /// Two placeholders in the same order in both languages. With "Student" and "Email", the
    /// English result is "Student - Email is not allowed to be empty" and the German one is
    /// "Student - Email darf nicht leer sein".
    /// </summary>
    public string ModelInvalidNotNull
    {
        get { return _language == "de" ? "{0} - {1} darf nicht leer sein" : "{0} - {1} is not allowed to be empty"; }
    }

    /// <summary>
    /// Unlike the two messages above, the first-name and last-name messages have no placeholders.
    /// They can be shown exactly as returned, without string.Format.
    /// </summary>
    public string ModelInvalidStudentWithoutFirstName
    {
        get { return _language == "de" ? "Alle Schüler müssen einen Vornamen haben" : "All students need a first name"; }
    }

    public string ModelInvalidStudentWithoutLastName
    {
        get { return _language == "de" ? "Alle Schüler müssen einen Nachnamen haben" : "All students need a last name"; }
    }

    public string Move
    {
        get { return _language == "de" ? "Verschieben" : "Move"; }
    }

    public string MoveGradingCriteria
    {
        get { return _language == "de" ? "Note verschieben" : "Move grade"; }
    }

    public string MoveTo
    {
        get { return _language == "de" ? "Verschieben nach" : "Move to"; }
    }

    /// <summary>
    /// As with GroupByName, both branches return "Name", so this label does not change when
    /// _language changes.
    /// </summary>
    public string Name
    {
        get { return _language == "de" ? "Name" : "Name"; }
    }

    public string NavigateToCurrentLesson
    {
        get { return _language == "de" ? "Aktuelle Unterrichtsstunde öffnen" : "Open current lesson"; }
    }

    /// <summary>
    /// One placeholder, with a different preposition in each language. With "Math", the result is
    /// "Grade for Math" in English and "Note in Math" under "de".
    /// </summary>
    public string NewGradeName
    {
        get { return _language == "de" ? "Note in {0}" : "Grade for {0}"; }
    }

    public string NewLesson
    {
        get { return _language == "de" ? "Neue Unterrichststunde" : "New lesson"; }
    }

    public string No
    {
        get { return _language == "de" ? "Nein" : "No"; }
    }

    public string NoChecklists
    {
        get { return _language == "de" ? "In diesem Zeitraum gab es keine besonderen Vorkommnisse." : "There are no special occurances in this date range."; }
    }

    public string NoGradeableCategoriesFoundError
    {
        get { return _language == "de" ? "Bisher wurden keine Notenkategorien angelegt." : "There are no grading criterias."; }
    }

    /// <summary>
    /// Returns a single hyphen in both branches, the same text as NotGradedYet. They are separate
    /// properties, so changing one leaves the other as it is.
    /// </summary>
    public string NoGradeStatisticsPossible
    {
        get { return _language == "de" ? "-" : "-"; }
    }

    public string NoGradesToContinue
    {
        get { return _language == "de" ? "In diesem Kurs wurden keine unvollständigen Noten gefunden." : "There are no incomplete grades in this course."; }
    }

    public string NoHolidays
    {
        get { return _language == "de" ? "Keine regionalen Feiertage/Ferien" : "No regional holidays"; }
    }

    public string NoLessonsFound
    {
        get { return _language == "de" ? "Für diesen Kurs wurden bisher keine Unterichtsstunden angelegt." : "There are no lessons planned for this course."; }
    }

    public string NoLessonsOrAppointmentsOnThisDay
    {
        get { return _language == "de" ? "An diesem Tag gibt es keine Unterrichtsstunden oder Termine." : "There are no lessons are appointments on this day."; }
    }

    public string NoRemarks
    {
        get { return _language == "de" ? "Keine Bemerkungen" : "No remarks"; }
    }

    public string NoSeatingPlanYet
    {
        get { return _language == "de" ? "Bisher wurde kein Sitzplan angelegt." : "There is no seating plan yet."; }
    }

    public string NoStudents
    {
        get { return _language == "de" ? "Keine Schüler" : "No students"; }
    }

    public string NoStudentsWithEmailAddresses
    {
        get { return _language == "de" ? "Es gibt in diesem Kurs/dieser Klasse keine Schüler mit konfigurierten Email-Adressen." : "There are no students with email-addresses."; }
    }

    public string NoStundentsWithNameFound
    {
        get { return _language == "de" ? "Es wurden keine Schüler mit diesem Namen gefunden." : "There are now students with this name."; }
    }

    public string Notes
    {
        get { return _language == "de" ? "Notizen" : "Notes"; }
    }

    public string NotGradedYet
    {
        get { return _language == "de" ? "-" : "-"; }
    }

    /// <summary>
    /// This returns words, while NotGradedYet just above returns a hyphen. The similar names do not
    /// mean matching text.
    /// </summary>
    public string NotYetGraded
    {
        get { return _language == "de" ? "Noch nicht benotet" : "Not yet graded"; }
    }

    /// <summary>
    /// Returns only the suffix word. Joining 10, a space and this value gives "10 Uhr" under "de"
    /// and "10 o'clock" otherwise. The caller supplies the space.
    /// </summary>
    public string OClock
    {
        get { return _language == "de" ? "Uhr" : "o'clock"; }
    }

    public string OptimizePictures
    {
        get { return _language == "de" ? "Bilder optimieren" : "Optimize pictures"; }
    }

    public string OptimizePicturesResult
    {
        // {0} is inserted through ToString when formatted. A preformatted size such as "2 MB"
        // gives "Optimizing pictures saved you 2 MB in the database." A bare number would appear
        // without any unit.
        get { return _language == "de" ? "Das Optimieren der Bilder sparte {0} in der Datenbank." : "Optimizing pictures saved you {0} in the database."; }
    }

    public string OptimizePicturesNotNecessaryResult
    {
        get { return _language == "de" ? "Es mussten keine Bilder optimiert werden." : "No pictures had to be optimized."; }
    }

    /// <summary>
    /// The whole warning is one fixed string with no placeholder for a size or a picture count. Any
    /// such detail would need a format string like OptimizePicturesResult.
    /// </summary>
    public string OptimizePicturesWarning
    {
        get { return _language == "de" ? "Beim Optimieren werden alle Schülerbilder komprimiert, was die Datenbank verkleinert und die Synchronisierung von Sicherungen beschleunigt. Die Qualität der Bilder wird dabei verringert." : "Pictures are compressed during optimization. This decreases the space the database takes up and so speeds up synchronization of backups but also reduces image quality."; }
    }

    public string OptimizePicturesRunning
    {
        get { return _language == "de" ? "Das Optimieren wird noch einen Moment dauern." : "The optimization will still take a moment."; }
    }

    public string OptionsSettings
    {
        get { return _language == "de" ? "Optionen" : "Options"; }
    }

    public string OptionsSettingsDisplay
    {
        get { return _language == "de" ? "Anzeige" : "Display"; }
    }

    public string OptionsSettingsLanguage
    {
        get { return _language == "de" ? "Sprache" : "Language"; }
    }

    public string OptionsSettingsShowAllGrades
    {
        get { return _language == "de" ? "Einzelnoten in Kurs anzeigen" : "Show all grades in course"; }
    }

    public string OptionsSettingsShowStudentsPicture
    {
        get { return _language == "de" ? "Bilder von Schülern darstellen" : "Show pictures of students"; }
    }

    /// <summary>
    /// The two sort options begin in lower case in both languages, so they read as continuations of
    /// the title from OptionsSettingsStudentNameSortingTitle rather than as standalone sentences.
    /// </summary>
    public string OptionsSettingsStudentNameSortByFirstName
    {
        get { return _language == "de" ? "nach Vornamen" : "by first name"; }
    }

    public string OptionsSettingsStudentNameSortByLastName
    {
        get { return _language == "de" ? "nach Nachnamen" : "by last name"; }
    }

    public string OptionsSettingsStudentNameSortingTitle
    {
        get { return _language == "de" ? "Schüler sortieren" : "Sort students"; }
    }

    public string OralParticipation
    {
        get { return _language == "de" ? "Unterrichtsbeteiligung" : "Oral"; }
    }

    public string Overwrite
    {
        get { return _language == "de" ? "Überschreiben" : "Overwrite"; }
    }

    public string OverwriteGrade
    {
        get { return _language == "de" ? "Berechnete Note überschreiben" : "Overwrite calculated grade"; }
    }

    public string OverwriteGradeMessage
    {
        get { return _language == "de" ? "Die berechnete Note wird durch eine pädagogische ersetzt. Dies kann jederzeit rückgängig gemacht werden." : "The calculated grade will be overwritten with a pedagogic grade. This is reversible."; }
    }

    public string Participation
    {
        get { return _language == "de" ? "Allgemeiner Teil" : "Class Participation"; }
    }

    public string PasswordPlaceholderText
    {
        get { return _language == "de" ? "Passwort" : "Password"; }
    }

    /// <summary>
    /// Judged by its text rather than its name, this returns the calendar label: "Kalender" under
    /// "de" and "Schedule" otherwise.
    /// </summary>
    public string PastLessons
    {
        get { return _language == "de" ? "Kalender" : "Schedule"; }
    }

    public string Phone
    {
        get { return _language == "de" ? "Telefon" : "Phone"; }
    }

    public string PhoneWatermark
    {
        get { return _language == "de" ? "Telefonnummer (benötigt)" : "Phone number (required)"; }
    }

    /// <summary>
    /// The German branch escapes the double quotes around "Start" with backslashes. The English
    /// branch has no quotes, so it needs no escaping.
    /// </summary>
    public string PinToStart
    {
        get { return _language == "de" ? "An \"Start\" anheften" : "Pin to start"; }
    }

    public string PreallocateGrade
    {
        get { return _language == "de" ? "Note vorbelegen" : "Set default grade"; }
    }

    public string Preferences
    {
        get { return _language == "de" ? "Einstellungen" : "Preferences"; }
    }

    public string Preparations
    {
        get { return _language == "de" ? "Vorbereitungen" : "Preparations"; }
    }

    public string PreparationsWatermark
    {
        get { return _language == "de" ? "Vorbereitungen für die Unterrichtsstunde..." : "Preparations for the lesson..."; }
    }

    public string Presentations
    {
        get { return _language == "de" ? "Referate" : "Presentations"; }
    }

    public string Print
    {
        get { return _language == "de" ? "Drucken" : "Print"; }
    }

    public string PrintPreview
    {
        get { return _language == "de" ? "Druckvorschau" : "Print preview"; }
    }

    public string PrivacySettings
    {
        get { return _language == "de" ? "Datenschutzerklärung" : "Privacy"; }
    }

    /// <summary>
    /// The German branch escapes its inner double quotes. The English branch uses single quotes,
    /// which need no escape in a C# string. Each branch is returned as one paragraph with no line
    /// breaks.
    /// </summary>
    public string PrivacyStatement
    {
        get { return _language == "de" ? "TeacherStudio legt innerhalb Ihres OneDrive/GoogleDrive-Accounts einen eigenen Ordner (\"TeacherStudio\") an, in dem Daten zur Synchronisation mit anderen Endgeräten ablegen werden. Zu keinem Zeitpunkt wird TeacherStudio Einblick in andere Ordner nehmen oder Dateien ausserhalb des TeacherStudio-Ordners öffnen, auswerten, ändern oder bewegen." : "When setting up TeacherStudio for your OneDrive/GoogleDrive account, TeacherStudio will create a dedicated folder named 'TeacherStudio'. This folder will be used to store synchronization files. At no point will TeacherStudio open, access, alter or move any files beyond the scope of its own folder."; }
    }

    public string RateUs
    {
        get { return _language == "de" ? "Bewerte uns, wenn dir TeacherStudio gefällt." : "Please rate TeacherStudio in the Store if you like it."; }
    }

    public string Remarks
    {
        get { return _language == "de" ? "Bemerkungen" : "Remarks"; }
    }

    /// <summary>
    /// The remark labels come in opposite pairs, such as attending and missing, late and on time,
    /// homework present and homework missing. Every one is a separate getter, so adding a remark
    /// state means adding both its German and English text.
    /// </summary>
    public string RemarksAttending
    {
        get { return _language == "de" ? "Anwesend" : "Attending"; }
    }

    public string RemarksEdit
    {
        get { return _language == "de" ? "Bemerkung bearbeiten" : "Edit remark"; }
    }

    public string RemarksExcused
    {
        get { return _language == "de" ? "Entschuldigt" : "Excused"; }
    }

    public string RemarksExcusedLate
    {
        get { return _language == "de" ? "Verspätet (entschuldigt)" : "Late (excused)"; }
    }

    public string RemarksFurther
    {
        get { return _language == "de" ? "Weitere Bemerkungen" : "Further remarks"; }
    }

    public string RemarksHomeworkNotMissing
    {
        get { return _language == "de" ? "Hausarbeiten vorhanden" : "Homework present"; }
    }

    public string RemarksLate
    {
        get { return _language == "de" ? "Verspätet" : "Late"; }
    }

    public string RemarksMaterialNotMissing
    {
        get { return _language == "de" ? "Arbeitsmittel vorhanden" : "Material present"; }
    }

    public string RemarksMissing
    {
        get { return _language == "de" ? "Abwesend" : "Missing"; }
    }

    /// <summary>
    /// This returns the unexcused label, while RemarksExcused and RemarksExcusedLate above cover
    /// the excused cases. They are plain strings and do not encode any attendance value.
    /// </summary>
    public string RemarksMissingNoExcuse
    {
        get { return _language == "de" ? "Unentschuldigt" : "No excuse"; }
    }

    public string RemarksNoHomework
    {
        get { return _language == "de" ? "Ohne Hausarbeit" : "Homework missing"; }
    }

    public string RemarksNoMaterial
    {
        get { return _language == "de" ? "Ohne Arbeitsmittel" : "No working material"; }
    }

    public string RemarksOnTime
    {
        get { return _language == "de" ? "Pünktlich" : "On time"; }
    }

    public string RemarkWatermark
    {
        get { return _language == "de" ? "Bemerkung..." : "Remark..."; }
    }

    public string Remove
    {
        get { return _language == "de" ? "Entfernen" : "Remove"; }
    }

    /// <summary>
    /// Uses the same exact "de" test as every other getter in this part. It returns "Demodaten
    /// entfernen" only when _language is "de", and "Remove demo data" for any other value,
    /// including null.
    /// </summary>
    public string RemoveDemoData
    {
        get { return _language == "de" ? "Demodaten entfernen" : "Remove demo data"; }
    }
}

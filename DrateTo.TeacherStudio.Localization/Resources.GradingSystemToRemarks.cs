/*
 * Supplies German or English interface text for a teacher's course book and grade book, one
 * read-only static property per text, all on the shared partial Resources class. Each getter reads
 * the shared _language field every time it is called and returns the German text only when that
 * field equals "de" exactly, otherwise the English text. Nothing is cached here, so once _language
 * changes, the next read of any property gives the other language. A few texts carry
 * composite-format placeholders such as {0} and {1}, which a caller has to fill before showing
 * them.
 */
namespace DrateTo.TeacherStudio.Localization;

public partial class Resources
{
    /// <summary>
    /// Starts the grading-system labels. Each label is a region word, a spaced hyphen, then the
    /// scale. Only the words are translated, so the German and English texts for one system keep
    /// the same digits and letters for the grades.
    /// </summary>
    public static string GradingSystemGermanyDecimal
    {
        get
        {
            // C# string equality here is ordinal and case-sensitive. So "de" selects German, while
            // "DE", "de-DE", "en", an empty string or null all reach the else branch and get
            // English. English is therefore the fallback for every value other than the exact
            // two-letter code.
            if (_language == "de")
                return "Deutschland - Noten 1 - 6 Dezimal";
            else
                return "Germany - Grades 1 - 6 Decimal";
        }
    }
    /// <summary>
    /// Labels a 1-to-6 scale in half-grade steps. The German text writes the range as "1-6" without
    /// spaces while the English writes "1 - 6", so code that compares or parses these labels cannot
    /// rely on one spacing across languages.
    /// </summary>
    public static string GradingSystemGermanyHalf1To6
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Noten 1-6 Halbe Noten";
            else
                return "Germany - Grades 1 - 6 Half grades";
        }
    }
    /// <summary>
    /// The school-type words and the "E1 - G6" range are the same in both texts. Only the first,
    /// country word changes between the German and English results.
    /// </summary>
    public static string GradingSystemGermanyHamburg
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Hamburg Stadtteilschule E1 - G6";
            else
                return "Germany - Hamburg Stadtteilschule E1 - G6";
        }
    }
    /// <summary>
    /// Returns the Hamburg label extended by a suffix: " mit Tendenz" in German, " with Tendency"
    /// in English. Because the start is shared, a starts-with test against the plain Hamburg label
    /// also matches this one in either language.
    /// </summary>
    public static string GradingSystemGermanyHamburgTendency
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Hamburg Stadtteilschule E1 - G6 mit Tendenz";
            else
                return "Germany - Hamburg Stadtteilschule E1 - G6 with Tendency";
        }
    }
    /// <summary>
    /// Both the country word and the level word are translated. The German result contains the
    /// non-ASCII character "ä", so any storage or comparison of these labels has to keep Unicode
    /// intact.
    /// </summary>
    public static string GradingSystemGermanyTertiary
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Tertiär";
            else
                return "Germany - Tertiary";
        }
    }
    /// <summary>
    /// Not tied to a country: the region part is a general word ("Allgemein" or "Common"). The
    /// scale part "100%" is identical in both texts, and the percent sign is plain text because it
    /// sits outside any brace placeholder.
    /// </summary>
    public static string GradingSystemPercent
    {
        get
        {
            if (_language == "de")
                return "Allgemein - 100%";
            else
                return "Common - 100%";
        }
    }
    /// <summary>
    /// Starts four Swiss labels that share the prefix "Schweiz - Noten 6 - 1" or "Switzerland -
    /// Grades 6 - 1". The scale is written from the best grade down to the worst.
    /// </summary>
    public static string GradingSystemSwitzerland6To1
    {
        get
        {
            if (_language == "de")
                return "Schweiz - Noten 6 - 1";
            else
                return "Switzerland - Grades 6 - 1";
        }
    }
    /// <summary>
    /// Same prefix as the plain Swiss label with a decimal suffix: "Dezimal" in German, "Decimal"
    /// in English.
    /// </summary>
    public static string GradingSystemSwitzerland6To1Decimal
    {
        get
        {
            if (_language == "de")
                return "Schweiz - Noten 6 - 1 Dezimal";
            else
                return "Switzerland - Grades 6 - 1 Decimal";
        }
    }
    /// <summary>
    /// Same Swiss prefix, followed by "Halbe Noten" in German or "Half grades" in English.
    /// </summary>
    public static string GradingSystemSwitzerland6To1HalfGrades
    {
        get
        {
            if (_language == "de")
                return "Schweiz - Noten 6 - 1 Halbe Noten";
            else
                return "Switzerland - Grades 6 - 1 Half grades";
        }
    }
    /// <summary>
    /// This Swiss label writes its bounds as "6.00" and "1.00" with a point in the German text as
    /// well. The decimal separator is fixed text here and is not formatted by culture.
    /// </summary>
    public static string GradingSystemSwitzerland6To1QuarterGrades
    {
        get
        {
            if (_language == "de")
                return "Schweiz - Noten 6.00 - 1.00 Viertelnoten";
            else
                return "Switzerland - Grades 6.00 - 1.00 Quarter Grades";
        }
    }
    /// <summary>
    /// The country abbreviation and the letters A to F are identical in both texts. Only "Noten"
    /// versus "Grades" changes.
    /// </summary>
    public static string GradingSystemUsaAToF
    {
        get
        {
            if (_language == "de")
                return "USA - Noten A - F";
            else
                return "USA - Grades A - F";
        }
    }
    /// <summary>
    /// Parallels the Hamburg pair: the plain US label plus " mit Tendenz" or " with Tendency". Both
    /// texts therefore begin with the same characters as GradingSystemUsaAToF in the same language.
    /// </summary>
    public static string GradingSystemUsaAToFTendency
    {
        get
        {
            if (_language == "de")
                return "USA - Noten A - F mit Tendenz";
            else
                return "USA - Grades A - F with Tendency";
        }
    }
    /// <summary>
    /// The asterisk in "A*" is a literal character naming the top grade. The German country name
    /// contains "ß", another non-ASCII character in these labels.
    /// </summary>
    public static string GradingSystemGreatBritainAToU
    {
        get
        {
            if (_language == "de")
                return "Großbritannien - Noten A* - U";
            else
                return "Great Britain - Grades A* - U";
        }
    }
    public static string GradingSystemNetherlands10To1
    {
        get
        {
            if (_language == "de")
                return "Niederlande - Noten 10 - 1";
            else
                return "Netherlands - Grades 10 - 0";
        }
    }
    /// <summary>
    /// The scale is the same 6 down to 1 in both texts. Only the country name and "Noten"/"Grades"
    /// are translated.
    /// </summary>
    public static string GradingSystemBulgaria6To1
    {
        get
        {
            if (_language == "de")
                return "Bulgarien - Noten 6 - 1";
            else
                return "Bulgaria - Grades 6 - 1";
        }
    }
    /// <summary>
    /// In "12 - -3" the first hyphen is the spaced range separator used by every grading label, and
    /// the second belongs to the negative lower bound. For example, splitting on " - " yields "12"
    /// and "-3".
    /// </summary>
    public static string GradingSystemDenmark12ToMinus3
    {
        get
        {
            if (_language == "de")
                return "Dänemark - Noten 12 - -3";
            else
                return "Denmark - Grades 12 - -3";
        }
    }
    public static string GradingSystemEstoria5To1
    {
        get
        {
            if (_language == "de")
                return "Estland - Noten 5 - 1";
            else
                return "Estoria - Grades 5 - 1";
        }
    }
    /// <summary>
    /// The scale runs from 20 down to 0, and those digits are identical in both returned texts.
    /// </summary>
    public static string GradingSystemFrance20To0
    {
        get
        {
            if (_language == "de")
                return "Frankreich - Noten 20 - 0";
            else
                return "France - Grades 20 - 0";
        }
    }
    /// <summary>
    /// Returns the plural heading for grading categories: "Notenkategorien" under "de", otherwise
    /// "Grading categories".
    /// </summary>
    public static string GradingTree
    {
        get
        {
            if (_language == "de")
                return "Notenkategorien";
            else
                return "Grading categories";
        }
    }
    /// <summary>
    /// The slash is literal and joins two alternatives, course and class; the German "Kurs/Klasse"
    /// keeps the same pairing. Several hint texts below use the same combined wording.
    /// </summary>
    public static string GroupByCourse
    {
        get
        {
            if (_language == "de")
                return "Kurs/Klasse";
            else
                return "Course/Class";
        }
    }
    /// <summary>
    /// Both branches return "Name", so the result is the same whatever _language holds. The Name
    /// property further down returns the same text too.
    /// </summary>
    public static string GroupByName
    {
        get
        {
            if (_language == "de")
                return "Name";
            else
                return "Name";
        }
    }
    /// <summary>
    /// The German text is a full statement that remarks are present, but the English text is the
    /// single word "Remarks". In English this property therefore returns exactly what the Remarks
    /// property returns, while the German texts differ.
    /// </summary>
    public static string HasRemarks
    {
        get
        {
            if (_language == "de")
                return "Bemerkungen liegen vor";
            else
                return "Remarks";
        }
    }
    public static string Help
    {
        get
        {
            if (_language == "de")
                return "Hilfe";
            else
                return "Help";
        }
    }
    /// <summary>
    /// The escaped quotes become literal double-quote characters around the column captions. The
    /// captions differ by language ("Vorname"/"Nachname" versus "Firstname"/"Lastname"), so the
    /// header names different mandatory columns depending on _language.
    /// </summary>
    public static string HintBoxCSVImportHeader
    {
        get
        {
            if (_language == "de")
                return "Schüler können mittels einer CSV-Datei eingelesen werden. Die Beispieldatei zeigt das benötigte Format. \"Vorname\" und \"Nachname\" sind obligatorisch.";
            else
                return "Students can by imported with a CSV-file which is formatted like the example file. \"Firstname\" and \"Lastname\" are mandatory.";
        }
    }
    /// <summary>
    /// Tells the user how to start the CSV import on Android, either from an SD card or from a
    /// mail. It is the platform-specific counterpart to the import header text above.
    /// </summary>
    public static string HintBoxCSVImportTextAndroid
    {
        get
        {
            if (_language == "de")
                return "Um den Import zu starten, öffnest du deine CSV-Datei von der SD-Karte oder direkt aus einer Mail.";
            else
                return "To start the import open your CSV-file from a SD-Card or in an E-Mail.";
        }
    }
    /// <summary>
    /// Header and text pair shown for a week without appointments. The header states the empty
    /// case, and the text that follows says where new appointments can be created.
    /// </summary>
    public static string HintBoxNoAgendaHeader
    {
        get
        {
            if (_language == "de")
                return "Du hast in dieser Woche keine Termine.";
            else
                return "You have no appointments this week.";
        }
    }
    public static string HintBoxNoAgendaText
    {
        get
        {
            if (_language == "de")
                return "Termine kannst du im Kalender oder zu einem Kurs anlegen.";
            else
                return "You can create new appointments in your schedule or for a specific course.";
        }
    }
    /// <summary>
    /// The German header just says there are no checklists, while the English one speaks of none
    /// being due; the matching body text refers to the chosen time range.
    /// </summary>
    public static string HintBoxNoChecklistsHeader
    {
        get
        {
            if (_language == "de")
                return "Keine Checklisten";
            else
                return "No checklists due";
        }
    }
    public static string HintBoxNoChecklistsText
    {
        get
        {
            if (_language == "de")
                return "Es liegen keine ablaufenden Checklisten für den gewählten Zeitraum vor.";
            else
                return "There are no checklistst du for the chosen timeframe.";
        }
    }
    /// <summary>
    /// Footer of a three-part hint for the no-courses case. Together with the header and text after
    /// it, it points to the app bar for creating courses.
    /// </summary>
    public static string HintBoxNoCoursesFooter
    {
        get
        {
            if (_language == "de")
                return "Du kannst in der App-Leiste jederzeit weitere Kurse/Klassen anlegen.";
            else
                return "You can create more courses/classes in the App-Bar.";
        }
    }
    /// <summary>
    /// The product name "TeacherStudio" stays the same in both languages. Only the greeting around
    /// it is translated.
    /// </summary>
    public static string HintBoxNoCoursesHeader
    {
        get
        {
            if (_language == "de")
                return "Willkommen bei TeacherStudio";
            else
                return "Welcome to TeacherStudio";
        }
    }
    /// <summary>
    /// Body of the no-courses hint. Both texts describe the app as course book and grade book in
    /// one and end with a call to create a first course or class.
    /// </summary>
    public static string HintBoxNoCoursesText
    {
        get
        {
            if (_language == "de")
                return "TeacherStudio ist Kursbuch und Zensurenverwaltung in einem. Lege gleich los, indem du einen neuen Kurs/eine neue Klasse anlegst.";
            else
                return "TeacherStudio is course book and grading book in one package. Start now and create a new course/class.";
        }
    }
    /// <summary>
    /// Footer and header for the no-grades hint, built like the course hint: the footer names the
    /// app bar and the header states that nothing has been entered.
    /// </summary>
    public static string HintBoxNoGradesFooter
    {
        get
        {
            if (_language == "de")
                return "Du kannst in der App-Leiste jederzeit weitere Noten anlegen.";
            else
                return "You can create more grades in the App-Bar.";
        }
    }
    public static string HintBoxNoGradesHeader
    {
        get
        {
            if (_language == "de")
                return "Bisher wurden keine Noten eingetragen.";
            else
                return "No grades have been entered so far.";
        }
    }
    /// <summary>
    /// Footer, header and text for an empty lesson list, following the same pattern as the course
    /// and grade hints.
    /// </summary>
    public static string HintBoxNoLessonsFooter
    {
        get
        {
            if (_language == "de")
                return "Du kannst in der App-Leiste jederzeit weitere Unterrichtsstunden anlegen.";
            else
                return "You can create more lessons in the App-Bar.";
        }
    }
    public static string HintBoxNoLessonsHeader
    {
        get
        {
            if (_language == "de")
                return "Bisher wurden keine Unterrichtsstunden angelegt.";
            else
                return "This course has no lessons yet.";
        }
    }
    /// <summary>
    /// The German text says lessons can record grades and attendance among other things, while the
    /// English says lessons are needed to manage them.
    /// </summary>
    public static string HintBoxNoLessonsText
    {
        get
        {
            if (_language == "de")
                return "In einer Unterrichtsstunde können u.a. Noten und Anwesenheiten erfasst werden.";
            else
                return "You need lessons to manage grades and attendance.";
        }
    }
    /// <summary>
    /// Short heading "Keine Vorbereitungen"/"No preparations", paired with the longer sentence
    /// returned by HintBoxNoPreparationsText.
    /// </summary>
    public static string HintBoxNoPreparations
    {
        get
        {
            if (_language == "de")
                return "Keine Vorbereitungen";
            else
                return "No preparations";
        }
    }
    public static string HintBoxNoPreparationsText
    {
        get
        {
            if (_language == "de")
                return "Bisher wurden keine Vorbereitungen eingetragen.";
            else
                return "You did not enter any preparations so far.";
        }
    }
    /// <summary>
    /// Refers to a single student, unlike NoRemarks further down, which returns only the short
    /// phrase without a subject.
    /// </summary>
    public static string HintBoxNoRemarks
    {
        get
        {
            if (_language == "de")
                return "Für diesen Schüler liegen keine Bemerkungen vor.";
            else
                return "This student has no remarks.";
        }
    }
    /// <summary>
    /// Covers the case where no students exist at all. HintBoxNoStudentsHeader below covers a
    /// single course or class without students.
    /// </summary>
    public static string HintBoxNoStudentsAtAllHeader
    {
        get
        {
            if (_language == "de")
                return "Bisher wurden keine Schüler angelegt.";
            else
                return "There are no students yet.";
        }
    }
    public static string HintBoxNoStudentsFooter
    {
        get
        {
            if (_language == "de")
                return "Du kannst in der App-Leiste jederzeit weitere Schüler anlegen.";
            else
                return "You can create more students in the App-Bar.";
        }
    }
    /// <summary>
    /// Course-level counterpart to HintBoxNoStudentsAtAllHeader. The German names both course and
    /// class, the English only the course.
    /// </summary>
    public static string HintBoxNoStudentsHeader
    {
        get
        {
            if (_language == "de")
                return "In diesem Kurs/dieser Klasse befinden sich keine Schüler.";
            else
                return "There are no students in this course yet.";
        }
    }
    /// <summary>
    /// The German text names both school holidays and public holidays, while the English uses the
    /// single word "Holidays". The blank line before the closing brace has no effect on the result.
    /// </summary>
    public static string Holidays
    {
        get
        {
            if (_language == "de")
                return "Ferien und Feiertage";
            else
                return "Holidays";

        }
    }
    /// <summary>
    /// Phrased as a yes-or-no question that also says the choice can be changed later in the
    /// options. The German version asks about the user's federal state.
    /// </summary>
    public static string HolidaysConfirmation
    {
        get
        {
            if (_language == "de")
                return "Soll TeacherStudio automatisch Ferien für dein Bundesland eintragen? Du kannst dies jederzeit in den Optionen ändern.";
            else
                return "TeacherStudio can enter holidays automatically for you. Do you want to do this now? You can change the holidays at any time in the options.";
        }
    }
    /// <summary>
    /// Invites the user to pick which holidays are entered into the calendar. The German text again
    /// refers to the federal state.
    /// </summary>
    public static string HolidaysDescription
    {
        get
        {
            if (_language == "de")
                return "Wähle Dein Bundesland, um automatisch Ferien in den Kalender eintragen zu lassen.";
            else
                return "Choose holidays you want to enter in your schedule.";
        }
    }
    /// <summary>
    /// The German label for home is "Start", not a literal translation.
    /// </summary>
    public static string Home
    {
        get
        {
            if (_language == "de")
                return "Start";
            else
                return "Home";
        }
    }
    public static string Homework
    {
        get
        {
            if (_language == "de")
                return "Hausarbeiten";
            else
                return "Homework";
        }
    }
    public static string HyperlinkButtonMoreText
    {
        get
        {
            if (_language == "de")
                return "Mehr";
            else
                return "More";
        }
    }
    /// <summary>
    /// Like the other watermark texts, this placeholder prompt ends with three literal dots.
    /// </summary>
    public static string IDWatermark
    {
        get
        {
            if (_language == "de")
                return "Kennung hier eingeben...";
            else
                return "Enter ID...";
        }
    }
    public static string Import
    {
        get
        {
            if (_language == "de")
                return "Importieren";
            else
                return "Import";
        }
    }
    /// <summary>
    /// Returns "Sicherung"/"Backup", the same texts as ImportExportSettingsBackupTitle.
    /// ImportExportSettingsShortBackupCommand also returns "Backup" in English but "Sichern" in
    /// German.
    /// </summary>
    public static string ImportExportSettings
    {
        get
        {
            if (_language == "de")
                return "Sicherung";
            else
                return "Backup";
        }
    }
    public static string ImportExportSettingsBackupCommand
    {
        get
        {
            if (_language == "de")
                return "Sicherung speichern";
            else
                return "Save backup";
        }
    }
    /// <summary>
    /// The local variant of the save command. ImportExportSettingsLocalBackupHint, which follows,
    /// warns that such backups are deleted when the app is uninstalled.
    /// </summary>
    public static string ImportExportSettingsLocalBackupCommand
    {
        get
        {
            if (_language == "de")
                return "Sicherung lokal speichern";
            else
                return "Save backup locally";
        }
    }
    /// <summary>
    /// The English text ends with an exclamation mark and the German with a full stop; the meaning
    /// of the warning is the same.
    /// </summary>
    public static string ImportExportSettingsLocalBackupHint
    {
        get
        {
            if (_language == "de")
                return "Lokale Sicherungen werden gelöscht, wenn TeacherStudio deinstalliert wird.";
            else
                return "Local backups are deleted when TeacherStudio is uninstalled!";
        }
    }
    /// <summary>
    /// Both texts say a backup goes to a file on the user's own system and can be restored at any
    /// time.
    /// </summary>
    public static string ImportExportSettingsBackupMessage
    {
        get
        {
            if (_language == "de")
                return "Du kannst eine Sicherung deiner Daten auf deiner Festplatte erstellen. Diese Sicherung kann jederzeit  wiederhergestellt werden.";
            else
                return "You can backup your data to a file on your system. This backup can be restored at any time.";
        }
    }
    public static string ImportExportSettingsBackupTitle
    {
        get
        {
            if (_language == "de")
                return "Sicherung";
            else
                return "Backup";
        }
    }
    /// <summary>
    /// Returns the same pair of texts as ImportExportSettingsRestoreTitle, so a command and its
    /// title read identically.
    /// </summary>
    public static string ImportExportSettingsRestoreCommand
    {
        get
        {
            if (_language == "de")
                return "Sicherung wiederherstellen";
            else
                return "Restore backup";
        }
    }
    public static string ImportExportSettingsLocalRestoreCommand
    {
        get
        {
            if (_language == "de")
                return "Lokale Sicherung wiederherstellen";
            else
                return "Restore local backup";
        }
    }
    public static string ImportExportSettingsRestoreTitle
    {
        get
        {
            if (_language == "de")
                return "Sicherung wiederherstellen";
            else
                return "Restore backup";
        }
    }
    /// <summary>
    /// Counterpart to ImportExportSettingsSendBackupCommand; only this label mentions that the sent
    /// backup is anonymised.
    /// </summary>
    public static string ImportExportSettingsSendAnonymousBackupCommand
    {
        get
        {
            if (_language == "de")
                return "Versende anonymisierte Sicherung";
            else
                return "Send anonymous backup";
        }
    }
    public static string ImportExportSettingsSendBackupCommand
    {
        get
        {
            if (_language == "de")
                return "Sicherung versenden";
            else
                return "Send backup";
        }
    }
    public static string ImportExportSettingsShortBackupCommand
    {
        get
        {
            if (_language == "de")
                return "Sichern";
            else
                return "Backup";
        }
    }
    /// <summary>
    /// The trailing "..." is literal text, as in the other commands that open a further choice.
    /// </summary>
    public static string ImportExportSettingsSaveBackupAsCommand
    {
        get
        {
            if (_language == "de")
                return "Sicherung speichern unter...";
            else
                return "Save backup as...";
        }
    }
    public static string ImportExportSettingsShortRestoreCommand
    {
        get
        {
            if (_language == "de")
                return "Wiederherstellen";
            else
                return "Restore";
        }
    }
    /// <summary>
    /// The blank line inside the else branch does not change control flow: the else still governs
    /// the single return statement that follows it.
    /// </summary>
    public static string ImportFromCourse
    {
        get
        {
            if (_language == "de")
                return "Aus Kurs/Klasse importieren";
            else

                return "Import from another course/class";
        }
    }
    /// <summary>
    /// Asks which data to import from the chosen course or class and follows the ImportFromCourse
    /// label.
    /// </summary>
    public static string ImportFromCourseQuestion
    {
        get
        {
            if (_language == "de")
                return "Was soll aus diesem Kurs/dieser Klasse importiert werden?";
            else
                return "What do you want to import from this course/class?";
        }
    }
    /// <summary>
    /// The German text adds "für den Import", while the English just says "Choose Course".
    /// </summary>
    public static string ImportStudentInNoCourse
    {
        get
        {
            if (_language == "de")
                return "Kurs für den Import wählen";
            else
                return "Choose Course";
        }
    }
    /// <summary>
    /// ImportStudents and ImportStudentsSettings return identical texts in both languages.
    /// </summary>
    public static string ImportStudents
    {
        get
        {
            if (_language == "de")
                return "Schüler importieren";
            else
                return "Import students";
        }
    }
    public static string ImportStudentsSettings
    {
        get
        {
            if (_language == "de")
                return "Schüler importieren";
            else
                return "Import students";
        }
    }
    /// <summary>
    /// Warning text and title for saving a seating plan that does not place every student. The
    /// German text ends by asking whether to save the incomplete plan, the English by asking
    /// whether to proceed.
    /// </summary>
    public static string IncompleteSeatingPlanWarningText
    {
        get
        {
            if (_language == "de")
                return "Einige Schüler wurden nicht im Sitzplan eingetragen. Diese Schüler werden auf dem Sitzplan nicht angezeigt werden. Soll der Sitzplan unvollständig abgespeichert werden?";
            else
                return "There are some students missing on the seating plan. You won't be able to see those students in the seating plan. Do you want to proceed?";
        }
    }
    public static string IncompleteSeatingPlanWarningTitle
    {
        get
        {
            if (_language == "de")
                return "Sitzplan unvollständig";
            else
                return "Seating plan incomplete";
        }
    }
    /// <summary>
    /// Includes the surrounding parentheses, so it can be appended after a label such as
    /// LessonDuration without extra punctuation.
    /// </summary>
    public static string InMinutes
    {
        get
        {
            if (_language == "de")
                return "(in Minuten)";
            else
                return "(minutes)";
        }
    }
    public static string IsBlockingLessons
    {
        get
        {
            if (_language == "de")
                return "Verhindert Unterricht";
            else
                return "Prevents lessons";
        }
    }
    /// <summary>
    /// A short prefix phrase that reads before the name of a parent category: "Liegt unter" or "Is
    /// child of".
    /// </summary>
    public static string IsCategoryChildOf
    {
        get
        {
            if (_language == "de")
                return "Liegt unter";
            else
                return "Is child of";
        }
    }
    public static string IsPartOfCalculation
    {
        get
        {
            if (_language == "de")
                return "Nimmt an Berechnung teil";
            else
                return "Is part of calculation";
        }
    }
    /// <summary>
    /// Holds two placeholders, and both languages keep {0} before {1}, so one argument order works
    /// for either. For example, formatting with "A" and "B" gives "Signed in to A as B" or "Bei A
    /// als B angemeldet". Passing fewer than two arguments to string.Format throws a
    /// FormatException.
    /// </summary>
    public static string IsSignedIn
    {
        get
        {
            if (_language == "de")
                return "Bei {0} als {1} angemeldet";
            else
                return "Signed in to {0} as {1}";
        }
    }
    public static string IsSignedOut
    {
        get
        {
            if (_language == "de")
                return "Nicht angemeldet";
            else
                return "Not signed in";
        }
    }
    /// <summary>
    /// The language names are themselves localised: under "de" this returns "Englisch" and
    /// LanguageGerman returns "Deutsch".
    /// </summary>
    public static string LanguageEnglish
    {
        get
        {
            if (_language == "de")
                return "Englisch";
            else
                return "English";
        }
    }
    public static string LanguageGerman
    {
        get
        {
            if (_language == "de")
                return "Deutsch";
            else
                return "German";
        }
    }
    /// <summary>
    /// Watermark prompts end with "..."; the last-name one below also states that the field is
    /// required.
    /// </summary>
    public static string LastDayWatermark
    {
        get
        {
            if (_language == "de")
                return "Letzten Tag wählen...";
            else
                return "Choose last day...";
        }
    }
    public static string LastName
    {
        get
        {
            if (_language == "de")
                return "Nachname";
            else
                return "Last name";
        }
    }
    public static string LastNameWatermark
    {
        get
        {
            if (_language == "de")
                return "Der Nachname wird benötigt...";
            else
                return "The last name is required...";
        }
    }
    public static string Lesson
    {
        get
        {
            if (_language == "de")
                return "Unterrichtsstunde";
            else
                return "Lesson";
        }
    }
    public static string LessonDuration
    {
        get
        {
            if (_language == "de")
                return "Dauer";
            else
                return "Duration";
        }
    }

    public static string LessonPlaning
    {
        get
        {
            if (_language == "de")
                return "Unterrichtsplanung";
            else
                return "Lesson planning";
        }
    }

    /// <summary>
    /// Label for the option to let a repeated lesson also fall on weekends. It sits beside
    /// LessonRepetition, whose German text means "frequency".
    /// </summary>
    public static string LessonRepeatOnWeekends
    {
        get
        {
            if (_language == "de")
                return "Auch am Wochenende";
            else
                return "Include weekends";
        }
    }
    public static string LessonRepetition
    {
        get
        {
            if (_language == "de")
                return "Häufigkeit";
            else
                return "Repeat";
        }
    }
    public static string LessonRoom
    {
        get
        {
            if (_language == "de")
                return "Raum";
            else
                return "Room";
        }
    }

    public static string Location
    {
        get
        {
            if (_language == "de")
                return "Ort";
            else
                return "Location";
        }
    }
    /// <summary>
    /// The spaced slash is literal and offers both words in one placeholder: "Ort / Raum" or
    /// "Location / Room".
    /// </summary>
    public static string LocationRoomPlaceholder
    {
        get
        {
            if (_language == "de")
                return "Ort / Raum";
            else
                return "Location / Room";
        }
    }
    public static string Login
    {
        get
        {
            if (_language == "de")
                return "Anmelden";
            else
                return "Login";
        }
    }
    public static string Logout
    {
        get
        {
            if (_language == "de")
                return "Abmelden";
            else
                return "Logout";
        }
    }
    public static string Minutes
    {
        get
        {
            if (_language == "de")
                return "Minuten";
            else
                return "Minutes";
        }
    }
    /// <summary>
    /// Both branches return "({0} min.)". For example, formatting with 5 gives "(5 min.)" in either
    /// language.
    /// </summary>
    public static string MinutesLateText
    {
        get
        {
            if (_language == "de")
                return "({0} min.)";
            else
                return "({0} min.)";
        }
    }
    /// <summary>
    /// Message and title for inviting feature ideas. The German texts use the informal
    /// "Deine"/"Dir" with capitals.
    /// </summary>
    public static string MissingFeatureInTeacherStudioMessage
    {
        get
        {
            if (_language == "de")
                return "Stelle Deine Ideen zur Abstimmung und diskutiere mit Deinen Kollegen!";
            else
                return "Let other teachers vote for your idea and discuss theirs.";
        }
    }
    public static string MissingFeatureInTeacherStudioTitle
    {
        get
        {
            if (_language == "de")
                return "Fehlt Dir etwas?";
            else
                return "Do you miss something?";
        }
    }
    /// <summary>
    /// Long message with a matching title, MissingGradesTitle. Both texts suggest restoring a
    /// backup or contacting support.
    /// </summary>
    public static string MissingGradesMessage
    {
        get
        {
            if (_language == "de")
                return "Es konnten keine Noten oder Notenkategorien gefunden werden. Möglicherweise liegt ein Problem mit den Daten vor. Stelle ggf. eine Sicherung wieder her oder wende dich an den Support.";
            else
                return "There are no grades or grading categories. Your data could be corrupt. Restore a backup or contact support.";
        }
    }
    public static string MissingGradesTitle
    {
        get
        {
            if (_language == "de")
                return "Keine Noten gefunden";
            else
                return "No grades found";
        }
    }
    public static string Mobile
    {
        get
        {
            if (_language == "de")
                return "Mobil";
            else
                return "Mobile";
        }
    }
    /// <summary>
    /// One placeholder for the name of the invalid item. For example, formatting with "X" gives "X
    /// - no primary key" or "X - kein Primärschlüssel".
    /// </summary>
    public static string ModelInvalidNoPrimaryKey
    {
        get
        {
            if (_language == "de")
                return "{0} - kein Primärschlüssel";
            else
                return "{0} - no primary key";
        }
    }
    /// <summary>
    /// Two placeholders in the same order in both languages. For example, formatting with "Student"
    /// and "Name" gives "Student - Name is not allowed to be empty".
    /// </summary>
    public static string ModelInvalidNotNull
    {
        get
        {
            if (_language == "de")
                return "{0} - {1} darf nicht leer sein";
            else
                return "{0} - {1} is not allowed to be empty";
        }
    }
    /// <summary>
    /// States the first-name rule as a full sentence. ModelInvalidStudentWithoutLastName states the
    /// same rule for last names.
    /// </summary>
    public static string ModelInvalidStudentWithoutFirstName
    {
        get
        {
            if (_language == "de")
                return "Alle Schüler müssen einen Vornamen haben";
            else
                return "All students need a first name";
        }
    }
    public static string ModelInvalidStudentWithoutLastName
    {
        get
        {
            if (_language == "de")
                return "Alle Schüler müssen einen Nachnamen haben";
            else
                return "All students need a last name";
        }
    }

    public static string Move
    {
        get
        {
            if (_language == "de")
                return "Verschieben";
            else
                return "Move";
        }
    }
    /// <summary>
    /// The German text means moving a grade, matching the English "Move grade".
    /// </summary>
    public static string MoveGradingCriteria
    {
        get
        {
            if (_language == "de")
                return "Note verschieben";
            else
                return "Move grade";
        }
    }
    public static string MoveTo
    {
        get
        {
            if (_language == "de")
                return "Verschieben nach";
            else
                return "Move to";
        }
    }
    /// <summary>
    /// Both branches return "Name", the same text as GroupByName.
    /// </summary>
    public static string Name
    {
        get
        {
            if (_language == "de")
                return "Name";
            else
                return "Name";
        }
    }
    public static string NavigateToCurrentLesson
    {
        get
        {
            if (_language == "de")
                return "Aktuelle Unterrichtsstunde öffnen";
            else
                return "Open current lesson";
        }
    }
    /// <summary>
    /// One placeholder. For example, formatting with "Math" gives "Grade for Math" in English or
    /// "Note in Math" in German.
    /// </summary>
    public static string NewGradeName
    {
        get
        {
            if (_language == "de")
                return "Note in {0}";
            else
                return "Grade for {0}";
        }
    }
    public static string NewLesson
    {
        get
        {
            if (_language == "de")
                return "Neue Unterrichststunde";
            else
                return "New lesson";
        }
    }
    public static string No
    {
        get
        {
            if (_language == "de")
                return "Nein";
            else
                return "No";
        }
    }
    /// <summary>
    /// The German sentence speaks of no special occurrences in the period. It is a separate text
    /// from the checklist hint texts above.
    /// </summary>
    public static string NoChecklists
    {
        get
        {
            if (_language == "de")
                return "In diesem Zeitraum gab es keine besonderen Vorkommnisse.";
            else
                return "There are no special occurances in this date range.";
        }
    }
    public static string NoGradeableCategoriesFoundError
    {
        get
        {
            if (_language == "de")
                return "Bisher wurden keine Notenkategorien angelegt.";
            else
                return "There are no grading criterias.";
        }
    }
    /// <summary>
    /// Returns a single hyphen in both languages, the same as NotGradedYet. NotYetGraded returns
    /// words instead.
    /// </summary>
    public static string NoGradeStatisticsPossible
    {
        get
        {
            if (_language == "de")
                return "-";
            else
                return "-";
        }
    }
    /// <summary>
    /// Refers to incomplete grades within the current course, in both languages.
    /// </summary>
    public static string NoGradesToContinue
    {
        get
        {
            if (_language == "de")
                return "In diesem Kurs wurden keine unvollständigen Noten gefunden.";
            else
                return "There are no incomplete grades in this course.";
        }
    }
    /// <summary>
    /// The German text names regional public holidays and school holidays, the English only
    /// regional holidays; the trailing blank line has no effect.
    /// </summary>
    public static string NoHolidays
    {
        get
        {
            if (_language == "de")
                return "Keine regionalen Feiertage/Ferien";
            else
                return "No regional holidays";

        }
    }
    public static string NoLessonsFound
    {
        get
        {
            if (_language == "de")
                return "Für diesen Kurs wurden bisher keine Unterichtsstunden angelegt.";
            else
                return "There are no lessons planned for this course.";
        }
    }
    /// <summary>
    /// The empty-day text for a single calendar day, covering both lessons and appointments.
    /// </summary>
    public static string NoLessonsOrAppointmentsOnThisDay
    {
        get
        {
            if (_language == "de")
                return "An diesem Tag gibt es keine Unterrichtsstunden oder Termine.";
            else
                return "There are no lessons are appointments on this day.";
        }
    }
    public static string NoRemarks
    {
        get
        {
            if (_language == "de")
                return "Keine Bemerkungen";
            else
                return "No remarks";
        }
    }
    public static string NoSeatingPlanYet
    {
        get
        {
            if (_language == "de")
                return "Bisher wurde kein Sitzplan angelegt.";
            else
                return "There is no seating plan yet.";
        }
    }
    public static string NoStudents
    {
        get
        {
            if (_language == "de")
                return "Keine Schüler";
            else
                return "No students";
        }
    }
    /// <summary>
    /// The German text names course and class, the English only students without email addresses.
    /// </summary>
    public static string NoStudentsWithEmailAddresses
    {
        get
        {
            if (_language == "de")
                return "Es gibt in diesem Kurs/dieser Klasse keine Schüler mit konfigurierten Email-Adressen.";
            else
                return "There are no students with email-addresses.";
        }
    }
    public static string NoStundentsWithNameFound
    {
        get
        {
            if (_language == "de")
                return "Es wurden keine Schüler mit diesem Namen gefunden.";
            else
                return "There are now students with this name.";
        }
    }
    public static string Notes
    {
        get
        {
            if (_language == "de")
                return "Notizen";
            else
                return "Notes";
        }
    }
    /// <summary>
    /// Returns "-" under every language, the same as NoGradeStatisticsPossible.
    /// </summary>
    public static string NotGradedYet
    {
        get
        {
            if (_language == "de")
                return "-";
            else
                return "-";
        }
    }

    /// <summary>
    /// The readable form of the not-graded state, as opposed to the single hyphen from
    /// NotGradedYet.
    /// </summary>
    public static string NotYetGraded
    {
        get
        {
            if (_language == "de")
                return "Noch nicht benotet";
            else
                return "Not yet graded";
        }
    }
    /// <summary>
    /// Returns "Uhr" or "o'clock", a word that reads after a time value.
    /// </summary>
    public static string OClock
    {
        get
        {
            if (_language == "de")
                return "Uhr";
            else
                return "o'clock";
        }
    }
    public static string OptimizePictures
    {
        get
        {
            if (_language == "de")
                return "Bilder optimieren";
            else
                return "Optimize pictures";
        }
    }
    /// <summary>
    /// One placeholder, filled with whatever text the caller passes. For example, "2 MB" gives
    /// "Optimizing pictures saved you 2 MB in the database."
    /// </summary>
    public static string OptimizePicturesResult
    {
        get
        {
            if (_language == "de")
                return "Das Optimieren der Bilder sparte {0} in der Datenbank.";
            else
                return "Optimizing pictures saved you {0} in the database.";
        }
    }
    /// <summary>
    /// Result text for the case where nothing had to be compressed, counterpart to
    /// OptimizePicturesResult.
    /// </summary>
    public static string OptimizePicturesNotNecessaryResult
    {
        get
        {
            if (_language == "de")
                return "Es mussten keine Bilder optimiert werden.";
            else
                return "No pictures had to be optimized.";
        }
    }
    /// <summary>
    /// Both texts say that optimising compresses every student picture, shrinks the database and
    /// speeds up syncing of backups, at the cost of image quality.
    /// </summary>
    public static string OptimizePicturesWarning
    {
        get
        {
            if (_language == "de")
                return "Beim Optimieren werden alle Schülerbilder komprimiert, was die Datenbank verkleinert und die Synchronisierung von Sicherungen beschleunigt. Die Qualität der Bilder wird dabei verringert.";
            else
                return "Pictures are compressed during optimization. This decreases the space the database takes up and so speeds up synchronization of backups but also reduces image quality.";
        }
    }
    public static string OptimizePicturesRunning
    {
        get
        {
            if (_language == "de")
                return "Das Optimieren wird noch einen Moment dauern.";
            else
                return "The optimization will still take a moment.";
        }
    }

    public static string OptionsSettings
    {
        get
        {
            if (_language == "de")
                return "Optionen";
            else
                return "Options";
        }
    }
    public static string OptionsSettingsDisplay
    {
        get
        {
            if (_language == "de")
                return "Anzeige";
            else
                return "Display";
        }
    }
    public static string OptionsSettingsLanguage
    {
        get
        {
            if (_language == "de")
                return "Sprache";
            else
                return "Language";
        }
    }
    public static string OptionsSettingsShowAllGrades
    {
        get
        {
            if (_language == "de")
                return "Einzelnoten in Kurs anzeigen";
            else
                return "Show all grades in course";
        }
    }
    public static string OptionsSettingsShowStudentsPicture
    {
        get
        {
            if (_language == "de")
                return "Bilder von Schülern darstellen";
            else
                return "Show pictures of students";
        }
    }
    /// <summary>
    /// These lower-case fragments ("nach Vornamen", "by first name") read as choices under the
    /// OptionsSettingsStudentNameSortingTitle heading.
    /// </summary>
    public static string OptionsSettingsStudentNameSortByFirstName
    {
        get
        {
            if (_language == "de")
                return "nach Vornamen";
            else
                return "by first name";
        }
    }
    public static string OptionsSettingsStudentNameSortByLastName
    {
        get
        {
            if (_language == "de")
                return "nach Nachnamen";
            else
                return "by last name";
        }
    }
    public static string OptionsSettingsStudentNameSortingTitle
    {
        get
        {
            if (_language == "de")
                return "Schüler sortieren";
            else
                return "Sort students";
        }
    }
    /// <summary>
    /// The German text means classroom participation, while the English is the shorter "Oral".
    /// </summary>
    public static string OralParticipation
    {
        get
        {
            if (_language == "de")
                return "Unterrichtsbeteiligung";
            else
                return "Oral";
        }
    }
    public static string Overwrite
    {
        get
        {
            if (_language == "de")
                return "Überschreiben";
            else
                return "Overwrite";
        }
    }
    /// <summary>
    /// Title and message for replacing a calculated grade with a teacher-chosen one. Both texts
    /// state that the change can be undone.
    /// </summary>
    public static string OverwriteGrade
    {
        get
        {
            if (_language == "de")
                return "Berechnete Note überschreiben";
            else
                return "Overwrite calculated grade";
        }
    }
    public static string OverwriteGradeMessage
    {
        get
        {
            if (_language == "de")
                return "Die berechnete Note wird durch eine pädagogische ersetzt. Dies kann jederzeit rückgängig gemacht werden.";
            else
                return "The calculated grade will be overwritten with a pedagogic grade. This is reversible.";
        }
    }
    /// <summary>
    /// The German text means general part, the English "Class Participation".
    /// </summary>
    public static string Participation
    {
        get
        {
            if (_language == "de")
                return "Allgemeiner Teil";
            else
                return "Class Participation";
        }
    }
    public static string PasswordPlaceholderText
    {
        get
        {
            if (_language == "de")
                return "Passwort";
            else
                return "Password";
        }
    }
    /// <summary>
    /// Returns the calendar label "Kalender"/"Schedule".
    /// </summary>
    public static string PastLessons
    {
        get
        {
            if (_language == "de")
                return "Kalender";
            else
                return "Schedule";
        }
    }
    public static string Phone
    {
        get
        {
            if (_language == "de")
                return "Telefon";
            else
                return "Phone";
        }
    }
    /// <summary>
    /// Marks the phone number as required inside the placeholder text itself, in parentheses.
    /// </summary>
    public static string PhoneWatermark
    {
        get
        {
            if (_language == "de")
                return "Telefonnummer (benötigt)";
            else
                return "Phone number (required)";
        }
    }
    /// <summary>
    /// The escaped quotes put literal double quotes around "Start" in the German text; the English
    /// text has no quotes.
    /// </summary>
    public static string PinToStart
    {
        get
        {
            if (_language == "de")
                return "An \"Start\" anheften";
            else
                return "Pin to start";
        }
    }
    /// <summary>
    /// The German text means pre-filling a grade, the English "Set default grade".
    /// </summary>
    public static string PreallocateGrade
    {
        get
        {
            if (_language == "de")
                return "Note vorbelegen";
            else
                return "Set default grade";
        }
    }
    public static string Preferences
    {
        get
        {
            if (_language == "de")
                return "Einstellungen";
            else
                return "Preferences";
        }
    }
    public static string Preparations
    {
        get
        {
            if (_language == "de")
                return "Vorbereitungen";
            else
                return "Preparations";
        }
    }
    public static string PreparationsWatermark
    {
        get
        {
            if (_language == "de")
                return "Vorbereitungen für die Unterrichtsstunde...";
            else
                return "Preparations for the lesson...";
        }
    }
    public static string Presentations
    {
        get
        {
            if (_language == "de")
                return "Referate";
            else
                return "Presentations";
        }
    }
    public static string Print
    {
        get
        {
            if (_language == "de")
                return "Drucken";
            else
                return "Print";
        }
    }
    public static string PrintPreview
    {
        get
        {
            if (_language == "de")
                return "Druckvorschau";
            else
                return "Print preview";
        }
    }
    public static string PrivacySettings
    {
        get
        {
            if (_language == "de")
                return "Datenschutzerklärung";
            else
                return "Privacy";
        }
    }
    /// <summary>
    /// Both texts say the app creates its own "TeacherStudio" folder in the user's cloud drive and
    /// touches nothing outside it. The German version quotes the folder name with escaped double
    /// quotes, the English with single quotes.
    /// </summary>
    public static string PrivacyStatement
    {
        get
        {
            if (_language == "de")
                return "TeacherStudio legt innerhalb Ihres OneDrive/GoogleDrive-Accounts einen eigenen Ordner (\"TeacherStudio\") an, in dem Daten zur Synchronisation mit anderen Endgeräten ablegen werden. Zu keinem Zeitpunkt wird TeacherStudio Einblick in andere Ordner nehmen oder Dateien ausserhalb des TeacherStudio-Ordners öffnen, auswerten, ändern oder bewegen.";
            else
                return "When setting up TeacherStudio for your OneDrive/GoogleDrive account, TeacherStudio will create a dedicated folder named 'TeacherStudio'. This folder will be used to store synchronization files. At no point will TeacherStudio open, access, alter or move any files beyond the scope of its own folder.";
        }
    }
    public static string RateUs
    {
        get
        {
            if (_language == "de")
                return "Bewerte uns, wenn dir TeacherStudio gefällt.";
            else
                return "Please rate TeacherStudio in the Store if you like it.";
        }
    }
    /// <summary>
    /// The English result equals that of HasRemarks. The German results differ, because HasRemarks
    /// is a full sentence.
    /// </summary>
    public static string Remarks
    {
        get
        {
            if (_language == "de")
                return "Bemerkungen";
            else
                return "Remarks";
        }
    }
    /// <summary>
    /// Starts the attendance states: attending here, missing further down as "Abwesend"/"Missing".
    /// </summary>
    public static string RemarksAttending
    {
        get
        {
            if (_language == "de")
                return "Anwesend";
            else
                return "Attending";
        }
    }
    public static string RemarksEdit
    {
        get
        {
            if (_language == "de")
                return "Bemerkung bearbeiten";
            else
                return "Edit remark";
        }
    }
    /// <summary>
    /// Excused absence. RemarksExcusedLate combines this word with the late state in parentheses.
    /// </summary>
    public static string RemarksExcused
    {
        get
        {
            if (_language == "de")
                return "Entschuldigt";
            else
                return "Excused";
        }
    }
    public static string RemarksExcusedLate
    {
        get
        {
            if (_language == "de")
                return "Verspätet (entschuldigt)";
            else
                return "Late (excused)";
        }
    }
    public static string RemarksFurther
    {
        get
        {
            if (_language == "de")
                return "Weitere Bemerkungen";
            else
                return "Further remarks";
        }
    }
    /// <summary>
    /// Phrased positively as "present". RemarksMaterialNotMissing follows the same pattern for
    /// working material.
    /// </summary>
    public static string RemarksHomeworkNotMissing
    {
        get
        {
            if (_language == "de")
                return "Hausarbeiten vorhanden";
            else
                return "Homework present";
        }
    }
    public static string RemarksLate
    {
        get
        {
            if (_language == "de")
                return "Verspätet";
            else
                return "Late";
        }
    }
    public static string RemarksMaterialNotMissing
    {
        get
        {
            if (_language == "de")
                return "Arbeitsmittel vorhanden";
            else
                return "Material present";
        }
    }
    /// <summary>
    /// Returns "Abwesend"/"Missing", the counterpart to RemarksAttending and the last text in this
    /// set.
    /// </summary>
    public static string RemarksMissing
    {
        get
        {
            if (_language == "de")
                return "Abwesend";
            else
                return "Missing";
        }
    }
}

/*
 * Supplies the German or English interface text for deleting, editing, exporting, event, feedback
 * and grading screens. Each static property evaluates its expression again on every read by
 * comparing the shared _language field of the partial Resources class with "de". An exact match
 * returns the German text, and any other value returns the English text. Because nothing is
 * cached, a change to _language affects the next read of every property without any further call.
 * Some texts carry composite-format placeholders such as {0} and {1} for the caller to fill, and a
 * few embed literal quote characters or line breaks.
 */
namespace DrateTo.TeacherStudio.Localization;

public partial class Resources {

    /// <summary>
    /// Label for a bulk, permanent removal of every student in the current course. It has no
    /// placeholder, so it can be shown as returned.
    /// </summary>
    public static string DeleteAllStudents => (_language == "de")
        ? "Alle Schüler in diesem Kurs /dieser Klasse endgültig löschen"
        : "Delete all students in this course permanently";

    /// <summary>
    /// The label for a single appointment. DeleteAppointmentRule below is the label for the whole
    /// recurring series.
    /// </summary>
    public static string DeleteAppointment => (_language == "de")
        ? "Termin löschen"
        : "Delete appointment";

    /// <summary>
    /// The confirmation body for removing one appointment. DeleteAppointmentRuleMessage is the
    /// series-wide counterpart.
    /// </summary>
    public static string DeleteAppointmentMessage => (_language == "de")
        ? "Der Termin wird unwiderruflich gelöscht."
        : "The appointment will be deleted permanently.";

    /// <summary>
    /// "Rule" in these names means a series of recurring appointments, as the German "Terminserie"
    /// shows. EditAppointmentRule uses the same naming.
    /// </summary>
    public static string DeleteAppointmentRule => (_language == "de")
        ? "Terminserie löschen"
        : "Delete appointments";

    public static string DeleteAppointmentRuleMessage => (_language == "de")
        ? "Alle Termine in dieser Terminserie werden unwiderruflich gelöscht."
        : "Permanently deletes all appointments of this series.";

    public static string DeleteChecklist => (_language == "de")
        ? "Schülerliste löschen"
        : "Delete checklist";

    /// <summary>
    /// {0} sits inside escaped quotes. Formatting with the title Reading gives: The checklist
    /// "Reading" will be deleted permanently. Both languages use one placeholder, so the same
    /// single argument serves either language.
    /// </summary>
    public static string DeleteChecklistDescription => (_language == "de")
        ? "Die Schülerliste \"{0}\" wird unwiderruflich gelöscht."
        : "The checklist \"{0}\" will be deleted permanently.";

    public static string DeleteCourse => (_language == "de")
        ? "Kurs/Klasse löschen"
        : "Delete course/class";

    /// <summary>
    /// Returns exactly the same text as DeleteCourse in both languages. The two properties are
    /// separate members and can be changed independently.
    /// </summary>
    public static string DeleteCourseHeader => (_language == "de")
        ? "Kurs/Klasse löschen"
        : "Delete course/class";

    /// <summary>
    /// {0} takes the course or class name, shown in quotes. The message also warns that continued
    /// terms of that course are deleted along with it.
    /// </summary>
    public static string DeleteCourseMessage => (_language == "de")
        ? "Soll Kurs/Klasse \"{0}\" endgültig gelöscht werden? Dabei werden auch alle fortgeführten Kurse/Klassen z.B. beim Halbjahreswechsel gelöscht."
        : "Do you want to delete course/class \"{0}\" permanently? This deletes all terms of this course/class.";

    public static string DeleteEmailHeader => (_language == "de")
        ? "Email löschen"
        : "Delete email";

    /// <summary>
    /// Paired with DeleteEmailHeader. The German text is a statement, while the English text asks a
    /// question before stating that the deletion is final.
    /// </summary>
    public static string DeleteEmailMessage => (_language == "de")
        ? "Diese E-Mail-Adresse wird unwiderruflich gelöscht."
        : "Do you want to delete this email? This action cannot be undone.";

    public static string DeleteLesson => (_language == "de")
        ? "Unterricht löschen"
        : "Delete lesson";

    /// <summary>
    /// The plural "these lessons" matches DeleteLessonRule below, which labels removing every
    /// lesson of a series rather than a single one.
    /// </summary>
    public static string DeleteLessonMessage => (_language == "de")
        ? "Die Unterrichtsplanung, alle Noten und weitere Informationen zu diesen Stunden werden unwiderruflich entfernt."
        : "All grades and notes in these lessons will be deleted.";

    public static string DeleteLessonRule => (_language == "de")
        ? "Alle löschen"
        : "Delete lessons";

    /// <summary>
    /// Header for removing a phone entry. DeletePhoneMessage below is its body text.
    /// </summary>
    public static string DeletePhoneHeader => (_language == "de")
        ? "Telefon löschen"
        : "Delete phone";

    public static string DeletePhoneMessage => (_language == "de")
        ? "Das Telefon wird unwiderruflich gelöscht."
        : "Do you want to delete this phone? This action cannot be undone.";

    public static string DeletePhoto => (_language == "de")
        ? "Bild entfernen"
        : "Delete photo";

    /// <summary>
    /// The German text is the same as DeleteStudentsHeader because "Schüler" is both singular and
    /// plural. The English texts differ in number and capitalisation.
    /// </summary>
    public static string DeleteStudentHeader => (_language == "de")
        ? "Schüler löschen"
        : "Delete Student";

    /// <summary>
    /// {0} takes the student's name, shown in quotes. For "Anna" the English result is: Do you want
    /// to delete "Anna"? This action cannot be undone.
    /// </summary>
    public static string DeleteStudentMessage => (_language == "de")
        ? "Soll \"{0}\" unwiderruflich gelöscht werden?"
        : "Do you want to delete \"{0}\"? This action cannot be undone.";

    public static string DeleteStudentsHeader => (_language == "de")
        ? "Schüler löschen"
        : "Delete students";

    /// <summary>
    /// {0} takes the number of selected students and appears in parentheses in both languages. With
    /// 3 the English result is "Do you want to delete the (3) selected student(s) permanently?" and
    /// the German result is "Sollen die ausgewählten Schüler (3) endgültig gelöscht werden?".
    /// </summary>
    public static string DeleteStudentsMessage => (_language == "de")
        ? "Sollen die ausgewählten Schüler ({0}) endgültig gelöscht werden?"
        : "Do you want to delete the ({0}) selected student(s) permanently?";

    public static string DeleteTodos => (_language == "de")
        ? "Aufgabenliste löschen"
        : "Delete todos";

    public static string DeleteTodosDescription => (_language == "de")
        ? "Die Aufgabenliste in \"{0}\" wird unwiderruflich gelöscht."
        : "The todos in \"{0}\" will be deleted permanently.";

    public static string Description => (_language == "de")
        ? "Beschreibung"
        : "Description";

    /// <summary>
    /// Hint text for a lesson description field. DescriptionWatermark below is the general,
    /// optional variant.
    /// </summary>
    public static string DescriptionLessonWatermark => (_language == "de")
        ? "Beschreibung der Unterrichtsstunde..."
        : "Description of the lesson...";

    public static string DescriptionWatermark => (_language == "de")
        ? "Beschreibung... (optional)"
        : "Description... (not mandatory)";

    /// <summary>
    /// DetermineAbsence, DetermineAttendance, DetermineMissingHomework and DetermineMissingMaterial
    /// label the kinds of entries a teacher records per student.
    /// </summary>
    public static string DetermineAbsence => (_language == "de")
        ? "Abwesenheit erfassen"
        : "Determine absence";

    public static string DetermineAttendance => (_language == "de")
        ? "Anweisenheit erfassen"
        : "Determine Attendance";

    /// <summary>
    /// The German and English texts name the resulting state ("No homework") rather than the act of
    /// determining it.
    /// </summary>
    public static string DetermineMissingHomework => (_language == "de")
        ? "Ohne Hausarbeit"
        : "No homework";

    public static string DetermineMissingMaterial => (_language == "de")
        ? "Ohne Arbeitsmittel"
        : "No material";

    /// <summary>
    /// The name describes turning the seating plan off, while the text names the view that results
    /// ("Show list"). EnableSeatingPlan is the reverse and returns "Show seating plan".
    /// </summary>
    public static string DisableSeatingPlan => (_language == "de")
        ? "Liste anzeigen"
        : "Show list";

    public static string DisplayedCourseTerm => (_language == "de")
        ? "Zeitraum"
        : "Term";

    public static string Done => (_language == "de")
        ? "Fertig"
        : "Done";

    /// <summary>
    /// Used to decline an import from another course.
    /// </summary>
    public static string DontImportFromCourse => (_language == "de")
        ? "Nicht importieren"
        : "Don't import";

    /// <summary>
    /// Option to leave a grade empty instead of filling it in beforehand, as the German "nicht
    /// vorbelegen" states.
    /// </summary>
    public static string DontPreallocateGrade => (_language == "de")
        ? "Note nicht vorbelegen"
        : "Don't set grade";

    public static string Download => (_language == "de")
        ? "Herunterladen"
        : "Download";

    /// <summary>
    /// The body paired with DoYouLikeTeacherStudioTitle. Both texts ask the user for a rating.
    /// </summary>
    public static string DoYouLikeTeacherStudioMessage => (_language == "de")
        ? "Wir würden uns sehr über eine gute Bewertung freuen!"
        : "Please rate us in the store.";

    public static string DoYouLikeTeacherStudioTitle => (_language == "de")
        ? "Gefällt Dir TeacherStudio?"
        : "Do you like TeacherStudio?";

    /// <summary>
    /// A short field label. The German "Fällig bis" reads "due by".
    /// </summary>
    public static string DueDate => (_language == "de")
        ? "Fällig bis"
        : "Due date";

    public static string Edit => (_language == "de")
        ? "Bearbeiten"
        : "Edit";

    public static string EditAddress => (_language == "de")
        ? "Adresse bearbeiten"
        : "Edit Address";

    public static string EditAppointment => (_language == "de")
        ? "Termin bearbeiten"
        : "Edit appointment";

    /// <summary>
    /// Edits the whole series. EditAppointmentRuleOrAppointmentHint below explains why a choice
    /// between this and EditAppointment is offered.
    /// </summary>
    public static string EditAppointmentRule => (_language == "de")
        ? "Terminserie bearbeiten"
        : "Edit series";

    /// <summary>
    /// States only that the appointment belongs to a series. It gives context for choosing between
    /// EditAppointment and EditAppointmentRule.
    /// </summary>
    public static string EditAppointmentRuleOrAppointmentHint => (_language == "de")
        ? "Dieser Termin ist Teil einer Terminserie."
        : "This appointment is part of a series.";

    public static string EditBirthday => (_language == "de")
        ? "Geburtstag bearbeiten"
        : "Edit birthday";

    public static string EditChecklist => (_language == "de")
        ? "Schülerliste bearbeiten"
        : "Edit checklist";

    public static string EditCourse => (_language == "de")
        ? "Kurs/Klasse bearbeiten"
        : "Edit course/class";

    public static string EditCourseDates => (_language == "de")
        ? "Kurszeiten anpassen"
        : "Edit course dates";

    public static string EditCourseId => (_language == "de")
        ? "Kurskennung ändern"
        : "Edit course id";

    /// <summary>
    /// The English text says "Rename course", while EditCourseId above targets the course
    /// identifier rather than its title.
    /// </summary>
    public static string EditCourseTitle => (_language == "de")
        ? "Kursbezeichnung ändern"
        : "Rename course";

    public static string EditDescription => (_language == "de")
        ? "Beschreibung bearbeiten"
        : "Edit description";

    public static string EditEmail => (_language == "de")
        ? "Email-Adresse bearbeiten"
        : "Edit email";

    /// <summary>
    /// "Grade tree" in the name corresponds to the grading categories, as the German
    /// "Notenkategorien" shows. EditGradingCriteria edits a single category.
    /// </summary>
    public static string EditGradeTree => (_language == "de")
        ? "Notenkategorien bearbeiten"
        : "Edit grading";

    public static string EditGradingCriteria => (_language == "de")
        ? "Notenkategorie bearbeiten"
        : "Edit grade category";

    public static string EditGradingRecord => (_language == "de")
        ? "Note bearbeiten"
        : "Edit grade";

    /// <summary>
    /// Paired with EditGradingSystemConfirmation below, which warns of the consequence.
    /// </summary>
    public static string EditGradingSystem => (_language == "de")
        ? "Notenschema ändern"
        : "Edit grading system";

    /// <summary>
    /// A yes/no question stating that switching the grading system removes every existing grade
    /// permanently.
    /// </summary>
    public static string EditGradingSystemConfirmation => (_language == "de")
        ? "Beim Ändern des Notenschemas werden alle bestehenden Noten unwiderruflich gelöscht. Möchtest du fortfahren?"
        : "Changing a grading system will delete all grades permanently. Are you sure you want to do this?";

    public static string EditLesson => (_language == "de")
        ? "Stunde bearbeiten"
        : "Edit lesson";

    /// <summary>
    /// The English text is the same as EditLessons below, while the German texts differ ("Alle
    /// bearbeiten" versus "Unterrichststunden bearbeiten").
    /// </summary>
    public static string EditLessonRule => (_language == "de")
        ? "Alle bearbeiten"
        : "Edit lessons";

    public static string EditLessons => (_language == "de")
        ? "Unterrichststunden bearbeiten"
        : "Edit lessons";

    /// <summary>
    /// The German text is a general "change name", while the English text names the student
    /// explicitly.
    /// </summary>
    public static string EditName => (_language == "de")
        ? "Namen ändern"
        : "Rename student";

    public static string EditPhone => (_language == "de")
        ? "Telefonnummer bearbeiten"
        : "Edit phone";

    public static string EditPreparations => (_language == "de")
        ? "Vorbereitungen bearbeiten"
        : "Edit preparations";

    /// <summary>
    /// The German text is only the noun "Bemerkung", with no verb.
    /// </summary>
    public static string EditRemark => (_language == "de")
        ? "Bemerkung"
        : "Edit remark";

    public static string EditSeatingPlan => (_language == "de")
        ? "Sitzplan bearbeiten"
        : "Edit seating plan";

    /// <summary>
    /// The escaped quotes make the returned text begin and end with a literal " character. \n
    /// splits it into two lines: one for mouse dragging and one for touch-and-hold dragging.
    /// </summary>
    public static string EditSeatingPlanHelp => (_language == "de")
        ? "\"Ziehe Schüler aus der Liste auf den Sitzplan.\nWenn du Touch verwendest, berühre und halte den Finger für einen Moment auf einem Schüler. Ziehe den Schüler dann auf den Sitzplan.\""
        : "\"Drag students from the left side onto the seating plan to position them.\nIf you don't have a mouse touch and hold a student for a moment with your finger to start dragging it.\"";

    /// <summary>
    /// Describes a tap-then-tap interaction instead of dragging. After the \n comes a space, so the
    /// second line starts with a blank in both languages.
    /// </summary>
    public static string EditSeatingPlanHelpAndroid => (_language == "de")
        ? "\"Tippe den Schüler, den du in den Sitzplan verschieben möchtest zuerst an. Tippe dann auf den gewünschten Sitz. \n So kannst du die Schüler auch im Sitzplan umsetzen.\""
        : "\"First touch the student and then seat. \n You can also move students to different seats this way.\"";

    /// <summary>
    /// Explains why the seating plan cannot be edited until the course has students.
    /// </summary>
    public static string EditSeatingPlanNoStudentsWarning => (_language == "de")
        ? "Der Sitzplan kann erst bearbeitet werden, wenn Schüler in diesem Kurs eingetragen worden sind."
        : "To edit the seating plan yo first have to add students to this course.";

    /// <summary>
    /// The German text contains two spaces between its words.
    /// </summary>
    public static string EditStudent => (_language == "de")
        ? "Schüler  bearbeiten"
        : "Edit student";

    /// <summary>
    /// EditStudentAddress, EditStudentContacts, EditStudentName and EditStudentPhoto are short
    /// section labels. The last two return the same word in both languages.
    /// </summary>
    public static string EditStudentAddress => (_language == "de")
        ? "Adresse"
        : "Address";

    public static string EditStudentContacts => (_language == "de")
        ? "Kontakte"
        : "Contacts";

    public static string EditStudentName => (_language == "de")
        ? "Name"
        : "Name";

    public static string EditStudentPhoto => (_language == "de")
        ? "Photo"
        : "Photo";

    public static string EditTodos => (_language == "de")
        ? "Aufgabenliste bearbeiten"
        : "Edit todos";

    public static string EditTopic => (_language == "de")
        ? "Thema bearbeiten"
        : "Edit topic";

    public static string Email => (_language == "de")
        ? "Email"
        : "Email";

    /// <summary>
    /// Marks the address as required, unlike DescriptionWatermark, which marks its field as
    /// optional.
    /// </summary>
    public static string EmailWatermark => (_language == "de")
        ? "E-Mail-Adresse (benötigt)"
        : "Email address (required)";

    /// <summary>
    /// Wrapped in literal quote characters like EditSeatingPlanHelp. The English text uses \n\n and
    /// so has a blank line, while the German text uses a single \n.
    /// </summary>
    public static string EmptyCourseHint => (_language == "de")
        ? "\"Dieser Kurs ist leer.\nFüge Schüler hinzu, indem du die Schaltfläche in der App-Leiste verwendest.\""
        : "\"This course is still empty.\n\nTo add some students click the button in the App-Bar.\"";

    /// <summary>
    /// The body of a warning titled by EmptySeatingPlanWarningTitle, asking whether to save a plan
    /// that would show no students.
    /// </summary>
    public static string EmptySeatingPlanWarningText => (_language == "de")
        ? "Der Sitzplan ist leer. Es werden keine Schüler angezeigt werden. Soll der Sitzplan leer abgespeichert werden?"
        : "The seating plan is empty. This means no students will be shown when you select it. Do you want to proceed?";

    public static string EmptySeatingPlanWarningTitle => (_language == "de")
        ? "Leerer Sitzplan"
        : "Empty seating plan";

    public static string EnableSeatingPlan => (_language == "de")
        ? "Sitzplan anzeigen"
        : "Show seating plan";

    /// <summary>
    /// Validation message for a course whose end date is not later than its start date.
    /// </summary>
    public static string EndsAtIsTooEarlyError => (_language == "de")
        ? "Das Kursende muss nach dem Kursbeginn liegen."
        : "The end date has to be later than the start date.";

    public static string Enter => (_language == "de")
        ? "Eintragen"
        : "Enter";

    public static string EnterAttendance => (_language == "de")
        ? "Anwesenheit eintragen"
        : "Enter attendance";

    public static string EnterAttendanceShort => (_language == "de")
        ? "Anwesenheit"
        : "Attendance";

    /// <summary>
    /// Prompt for the password that encrypts and decrypts a backup. EnterSyncPassword below is the
    /// matching prompt for synchronised data.
    /// </summary>
    public static string EnterBackupPassword => (_language == "de")
        ? "Passwort zum Ver- und Entschlüsseln eingeben"
        : "Enter password to encrypt and decrypt the backup";

    public static string EnterSyncPassword => (_language == "de")
        ? "Passwort eingeben, um die Daten zu ver- und entschlüsseln"
        : "Enter password to encrypt and decrypt the data";

    public static string ErrorLog => (_language == "de")
        ? "Fehlerbericht"
        : "Error log";

    /// <summary>
    /// States that the error-log button becomes visible or active only after an error, and asks the
    /// user to send the log.
    /// </summary>
    public static string ErrorLogDescription => (_language == "de")
        ? "Diese Schaltfläche ist sichtbar, wenn Fehler aufgetreten sind. Bitte sende uns das Fehler-Log damit wir den Fehler schnell beheben können."
        : "This button becomes active when an error has occurred. Please send us the error log so that we can fix the error quickly.";

    public static string ErrorLogSend => (_language == "de")
        ? "Fehlerbericht senden"
        : "Send error log";

    /// <summary>
    /// Event field labels. EventFrom and EventUntil bound a time range, EventStart and EventEnd
    /// name the first time and the last day, and EventHasTime and EventHasMultipleDays label
    /// options.
    /// </summary>
    public static string EventAt => (_language == "de")
        ? "Um"
        : "At";

    public static string EventDate => (_language == "de")
        ? "Datum"
        : "Date";

    public static string EventEnd => (_language == "de")
        ? "Letzter Tag"
        : "Last day";

    public static string EventFrom => (_language == "de")
        ? "Von"
        : "From";

    /// <summary>
    /// The German text is an action ("enter a multi-day appointment"), while the English text
    /// describes the condition.
    /// </summary>
    public static string EventHasMultipleDays => (_language == "de")
        ? "Mehrtägigen Termin eintragen"
        : "Appointment is longer than one day";

    public static string EventHasTime => (_language == "de")
        ? "Uhrzeit angeben"
        : "Set time";

    public static string EventMove => (_language == "de")
        ? "Verschieben"
        : "Move";

    public static string EventMultipleDays => (_language == "de")
        ? "Mehrtägig"
        : "Multiple days";

    public static string EventStart => (_language == "de")
        ? "Startzeit"
        : "Start";

    public static string EventUntil => (_language == "de")
        ? "Bis"
        : "Until";

    public static string EventWhen => (_language == "de")
        ? "Wann"
        : "When";

    /// <summary>
    /// The German text is longer and mentions building a course book at year end. The English text
    /// only states that an editable, printable Excel file is produced.
    /// </summary>
    public static string ExcelExportDescription => (_language == "de")
        ? "Der Export erzeugt eine Excel-Datei mit den gewählten Daten. Diese können dann weiterverwendet oder direkt in Excel ausgedruckt werden. So kann z.B. zum Ende des Jahres ein Kursheft aus TeacherStudio erstellt werden."
        : "The export create an excel file which can be used to process the data or print it.";

    public static string ExcelExportFailed => (_language == "de")
        ? "Export fehlgeschlagen"
        : "Export failed";

    /// <summary>
    /// The ExcelExportInclude texts label the export's selectable parts. The German labels are bare
    /// nouns, while several English labels start with "Include".
    /// </summary>
    public static string ExcelExportIncludeAttendance => (_language == "de")
        ? "Anwesenheiten"
        : "Include attendance";

    public static string ExcelExportIncludeContactList => (_language == "de")
        ? "Klassenliste mit Kontaktinformationen"
        : "Include contact list";

    public static string ExcelExportIncludeGradesOverview => (_language == "de")
        ? "Notenübersicht"
        : "Grades overview";

    public static string ExcelExportIncludeGradesAndCategoriesOverview => (_language == "de")
        ? "Notenübersicht mit Kategorien"
        : "Grades overview with categories";

    /// <summary>
    /// Option to show calculated grades in the export, as opposed to the grades as entered.
    /// </summary>
    public static string ExcelExportIncludeRealGrades => (_language == "de")
        ? "Berechnete Noten darstellen"
        : "Show calculated Grades";

    /// <summary>
    /// Option to colour the grading categories in the grades-with-categories overview.
    /// </summary>
    public static string ExcelExportGradesAndCategoriesUseColor => (_language == "de")
        ? "Notenkategorien farblich hervorheben"
        : "Show colors for categories";

    public static string ExcelExportIncludeLessonPlan => (_language == "de")
        ? "Unterrichtsplanung"
        : "Lesson plan";

    public static string ExcelExportIncludeSeparateStudents => (_language == "de")
        ? "Schüler einzeln (1 Schüler pro Seite)"
        : "Include students (1 page per student)";

    public static string ExcelExportNoData => (_language == "de")
        ? "Möglicherweise wurden nicht alle nötigen Daten eingetragen."
        : "Make sure all data is correctly entered.";

    /// <summary>
    /// The ExcelExportStep texts are progress messages, and most end with an ellipsis. The English
    /// ExcelExportStepContactList has none.
    /// </summary>
    public static string ExcelExportStepAttendance => (_language == "de")
        ? "Anwesenheit..."
        : "Attendance...";

    public static string ExcelExportStepContactList => (_language == "de")
        ? "Kontaktliste..."
        : "Contact list";

    public static string ExcelExportStepCreateFile => (_language == "de")
        ? "Erzeuge Datei..."
        : "Creating file...";

    public static string ExcelExportStepLessonPlan => (_language == "de")
        ? "Unterrichtsplanung..."
        : "Lesson plan...";

    public static string ExcelExportStepSaveFile => (_language == "de")
        ? "Speichere..."
        : "Save file...";

    /// <summary>
    /// {0} takes a student label. With Anna the German result is "Schüler: (Anna)..." because of
    /// the parentheses, and the English result is "Student: Anna...".
    /// </summary>
    public static string ExcelExportStepSeparateStudents => (_language == "de")
        ? "Schüler: ({0})..."
        : "Student: {0}...";

    public static string ExcelExportStepStudents => (_language == "de")
        ? "Schüler..."
        : "Students...";

    public static string ExcelVersion => (_language == "de")
        ? "Excel-Version"
        : "Excel version";

    public static string Excused => (_language == "de")
        ? "Entschuldigt"
        : "Excused";

    public static string Execute => (_language == "de")
        ? "Ausführen"
        : "Execute";

    public static string Export => (_language == "de")
        ? "Exportieren"
        : "Export";

    public static string ExportToExcel => (_language == "de")
        ? "Nach Excel exportieren"
        : "Export to Excel";

    public static string ExportToHtml => (_language == "de")
        ? "Als HTML exportieren"
        : "Export to HTML";

    public static string Feedback => (_language == "de")
        ? "Feedback"
        : "Feedback";

    /// <summary>
    /// Text for an error-log mail asking the user to describe what they did before the error.
    /// </summary>
    public static string FeedbackLogMailContent => (_language == "de")
        ? "Bitte umschreibe kurz, was du getan hast, bevor der Fehler auftrat. Nur so können wir diesen beheben."
        : "Please elaborate what you did at the time the error happened. This way we have a good chance to fix it.";

    public static string FeedbackMessage => (_language == "de")
        ? "Wir würden uns sehr über Feedback auf einem dieser Netzwerke oder per Mail freuen."
        : "We appreciate any feedback.";

    public static string FinalScore => (_language == "de")
        ? "Endnote"
        : "Final score";

    public static string FindAdress => (_language == "de")
        ? "Adresse zuordnen"
        : "Find Adress";

    public static string FirstName => (_language == "de")
        ? "Vorname"
        : "First name";

    public static string FirstNameWatermark => (_language == "de")
        ? "Der Vorname wird benötigt..."
        : "The first name is required...";

    /// <summary>
    /// The Beta message returns the same text as FoundABugInTeacherStudioMessage in both languages.
    /// Only the titles differ.
    /// </summary>
    public static string FoundABugInTeacherStudioBetaMessage => (_language == "de")
        ? "Schicke uns eine Mail und wir kümmern uns darum."
        : "Send a mail and we'll find a way to help you.";

    public static string FoundABugInTeacherStudioBetaTitle => (_language == "de")
        ? "Fehler gefunden/Feedback?"
        : "Got feedback?";

    public static string FoundABugInTeacherStudioMessage => (_language == "de")
        ? "Schicke uns eine Mail und wir kümmern uns darum."
        : "Send a mail and we'll find a way to help you.";

    public static string FoundABugInTeacherStudioTitle => (_language == "de")
        ? "Fehler gefunden?"
        : "Found a bug?";

    /// <summary>
    /// Labels an all-day entry, as the German "Ganztägig" shows, though the English text reads
    /// "Full-time".
    /// </summary>
    public static string FullTime => (_language == "de")
        ? "Ganztägig"
        : "Full-time";

    public static string Grade => (_language == "de")
        ? "Note"
        : "Grade";

    public static string GradeAll => (_language == "de")
        ? "Alle benoten"
        : "Grade all";

    public static string GradeAllStudents => (_language == "de")
        ? "Alle Schüler benoten"
        : "Grade all students";

    public static string GradeCalculation => (_language == "de")
        ? "Notenberechnung"
        : "Grade calculation";

    /// <summary>
    /// This file holds nine GradeCalculationBehavior labels. "Round" and "Truncate" name the two
    /// kinds of reduction, and 1/10 and 1/100 name the decimal place kept.
    /// </summary>
    public static string GradeCalculationBehaviorExact => (_language == "de")
        ? "Exakt"
        : "Exact";

    public static string GradeCalculationBehaviorRound10 => (_language == "de")
        ? "Runden auf 1/10"
        : "Round 1/10";

    public static string GradeCalculationBehaviorRound100 => (_language == "de")
        ? "Runden auf 1/100"
        : "Round 1/100";

    /// <summary>
    /// RoundDownGrade, RoundGrade and RoundUpGrade name rounding to a whole grade rather than to a
    /// decimal place.
    /// </summary>
    public static string GradeCalculationBehaviorRoundDownGrade => (_language == "de")
        ? "Auf Note abrunden"
        : "Round down to grade";

    public static string GradeCalculationBehaviorRoundGrade => (_language == "de")
        ? "Auf Note runden"
        : "Round to grade";

    public static string GradeCalculationBehaviorRoundUpGrade => (_language == "de")
        ? "Auf Note aufrunden"
        : "Round up to grade";

    public static string GradeCalculationBehaviorTrunc => (_language == "de")
        ? "Abschneiden"
        : "Truncate";

    public static string GradeCalculationBehaviorTrunc10 => (_language == "de")
        ? "Abschneiden auf 1/10"
        : "Truncate 1/10";

    public static string GradeCalculationBehaviorTrunc100 => (_language == "de")
        ? "Abschneiden auf 1/100"
        : "Truncate 1/100";

    /// <summary>
    /// GradedAt and GradedOn return the same German text and differ only in the English
    /// preposition. {0} takes the value that follows it.
    /// </summary>
    public static string GradedAt => (_language == "de")
        ? "Benotet am {0}"
        : "Graded at {0}";

    /// <summary>
    /// The same words as GradedAt but without a placeholder, for use as a field label.
    /// </summary>
    public static string GradeDate => (_language == "de")
        ? "Benotet am"
        : "Graded at";

    public static string GradedOn => (_language == "de")
        ? "Benotet am {0}"
        : "Graded on {0}";

    public static string GradeFor => (_language == "de")
        ? "Note für"
        : "Grade for";

    public static string GradeMoreStudents => (_language == "de")
        ? "Weitere Schüler..."
        : "Grade more students";

    public static string GradeNow => (_language == "de")
        ? "Benoten"
        : "Grade now";

    public static string Grades => (_language == "de")
        ? "Noten"
        : "Grades";

    public static string GradesOverview => (_language == "de")
        ? "Notenübersicht"
        : "Grades overview";

    public static string GradesAndCategoriesOverview => (_language == "de")
        ? "Notenübersicht mit Kategorien"
        : "Grades overview with categories";

    public static string GradeStatistics => (_language == "de")
        ? "Notenspiegel"
        : "Grade statistics";

    /// <summary>
    /// {0} is the number of selected students and {1} the total, in the same order in both
    /// languages. With 5 and 24 the results are "Grade 5 of 24 students" and "5 von 24 Schülern
    /// benoten".
    /// </summary>
    public static string GradeStudentSelection => (_language == "de")
        ? "{0} von {1} Schülern benoten"
        : "Grade {0} of {1} students";

    public static string Grading => (_language == "de")
        ? "Notenvergabe"
        : "Grading";

    public static string GradingCategory => (_language == "de")
        ? "Kategorie"
        : "Category";

    /// <summary>
    /// Hint for naming a grading category, with examples, marked as mandatory.
    /// </summary>
    public static string GradingCriteriaWatermark => (_language == "de")
        ? "z.B. Tests, Hausarbeiten... (benötigt)"
        : "e.g. Tests, Homework... (mandatory)";

    public static string GradingRecordTitleWatermark => (_language == "de")
        ? "z.B. Klausur"
        : "e.g. Test";

    /// <summary>
    /// Header for choosing a scheme. The GradingSystem texts that follow name the selectable
    /// country scales.
    /// </summary>
    public static string GradingSystem => (_language == "de")
        ? "Notenschema"
        : "Grading system";

    /// <summary>
    /// Austrian scales: grades 1 to 5 with variants for tendency and quarter grades, 1v to 5g
    /// variants, and points from 4 down to 0.
    /// </summary>
    public static string GradingSystemAustria1To5 => (_language == "de")
        ? "Österreich - Noten 1 - 5"
        : "Austria - Grades 1 - 5";

    public static string GradingSystemAustria1To5QuarterGrades => (_language == "de")
        ? "Österreich - Noten 1.00 - 5.00 Viertelnoten"
        : "Austria - Grades 1.00 to 5.00 Quarter Grades";

    public static string GradingSystemAustria1To5Tendency => (_language == "de")
        ? "Österreich - Noten 1 - 5 mit Tendenz"
        : "Austria - Grades 1 - 5 with Tendency";

    public static string GradingSystemAustria1vTo5gQuarterGrades => (_language == "de")
        ? "Österreich - Noten 1v - 5g Viertelnoten"
        : "Austria - Grades 1v - 5g Quarter Grades";

    public static string GradingSystemAustria1vTo5gTendency => (_language == "de")
        ? "Österreich - Noten 1v - 5g mit Tendenz"
        : "Austria - Grades 1v - 5g with Tendency";

    public static string GradingSystemAustria4To0 => (_language == "de")
        ? "Österreich - Punkte 4 - 0"
        : "Austria - Points 4 - 0";

    /// <summary>
    /// German scales: points 0 to 15, grades 1 to 6 with tendency and quarter-grade variants, half
    /// grades 1 to 10, and decimal grades 1 to 8.
    /// </summary>
    public static string GradingSystemGermany15Points => (_language == "de")
        ? "Deutschland - Punkte 0 - 15"
        : "Germany - Points 0 - 15";

    public static string GradingSystemGermany1To10HalfGrades => (_language == "de")
        ? "Deutschland - Noten 1 - 10 Halbe Noten"
        : "Germany - Grades 1 - 10 Half grades";

    public static string GradingSystemGermany1To6 => (_language == "de")
        ? "Deutschland - Noten 1 - 6"
        : "Germany - Grades 1 - 6";

    public static string GradingSystemGermany1To6QuarterGrades => (_language == "de")
        ? "Deutschland - Noten 1.00 - 6.00 Viertelnoten"
        : "Germany - Grades 1.00 - 6.00 Quarter grades";

    public static string GradingSystemGermany1To6Tendency => (_language == "de")
        ? "Deutschland - Noten 1 - 6 mit Tendenz"
        : "Germany - Grades 1 - 6 with Tendency";

    public static string GradingSystemGermany1To8Decimal => (_language == "de")
        ? "Deutschland - Noten 1 - 8 Dezimal"
        : "Germany - Grades 1 - 8 Decimal";
}

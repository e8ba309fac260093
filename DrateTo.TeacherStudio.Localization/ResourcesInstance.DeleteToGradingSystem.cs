/*
 * Supplies German or English interface texts for deleting, editing, events, grading, export and
 * feedback as read-only string properties of a partial class. Each getter compares the shared
 * _language field with "de" using C# string equality, which is exact, ordinal and case-sensitive.
 * A match returns the German literal; anything else, including "DE", "de-DE" or null, returns the
 * English one. Nothing is cached, so a change to _language shows up on the next read. Several
 * texts contain composite-format placeholders such as {0} that the getters return unfilled, so
 * callers must substitute them before display.
 */
namespace DrateTo.TeacherStudio.Localization
{
  public partial class ResourcesInstance
  {
    /// <summary>
    /// Confirmation text for removing one appointment; the series variants follow under the Rule
    /// names.
    /// </summary>
    public string DeleteAppointmentMessage
    {
      get
      {
        return _language == "de"
          ? "Der Termin wird unwiderruflich gelöscht."
          : "The appointment will be deleted permanently.";
      }
    }

    /// <summary>
    /// Label for deleting a whole series. In German it names the appointment series, while the
    /// English text only says "Delete appointments", so the two languages differ in how explicitly
    /// they mention the series.
    /// </summary>
    public string DeleteAppointmentRule
    {
      get
      {
        return _language == "de"
          ? "Terminserie löschen"
          : "Delete appointments";
      }
    }

    /// <summary>
    /// Message paired with DeleteAppointmentRule; it warns that every appointment in the series is
    /// removed for good.
    /// </summary>
    public string DeleteAppointmentRuleMessage
    {
      get
      {
        return _language == "de"
          ? "Alle Termine in dieser Terminserie werden unwiderruflich gelöscht."
          : "Permanently deletes all appointments of this series.";
      }
    }

    /// <summary>
    /// Title for deleting a checklist; the German literal calls it a student list, so any rename of
    /// this concept should change both literals.
    /// </summary>
    public string DeleteChecklist
    {
      get
      {
        return _language == "de"
          ? "Schülerliste löschen"
          : "Delete checklist";
      }
    }

    /// <summary>
    /// {0} takes the checklist name, and the escaped quotes surround it. For example, formatting
    /// with "Homework" gives: The checklist "Homework" will be deleted permanently.
    /// </summary>
    public string DeleteChecklistDescription
    {
      get
      {
        return _language == "de"
          ? "Die Schülerliste \"{0}\" wird unwiderruflich gelöscht."
          : "The checklist \"{0}\" will be deleted permanently.";
      }
    }

    /// <summary>
    /// Returns the same pair of literals as DeleteCourseHeader, so both read identically in each
    /// language.
    /// </summary>
    public string DeleteCourse
    {
      get
      {
        return _language == "de"
          ? "Kurs/Klasse löschen"
          : "Delete course/class";
      }
    }

    public string DeleteCourseHeader
    {
      get
      {
        return _language == "de"
          ? "Kurs/Klasse löschen"
          : "Delete course/class";
      }
    }

    /// <summary>
    /// {0} is the course or class name, shown in quotes. Both languages add that related terms are
    /// deleted too, and the German text gives a half-year change as an example.
    /// </summary>
    public string DeleteCourseMessage
    {
      get
      {
        return _language == "de"
          ? "Soll Kurs/Klasse \"{0}\" endgültig gelöscht werden? Dabei werden auch alle fortgeführten Kurse/Klassen z.B. beim Halbjahreswechsel gelöscht."
          : "Do you want to delete course/class \"{0}\" permanently? This deletes all terms of this course/class.";
      }
    }

    /// <summary>
    /// Header paired with DeleteEmailMessage. The German side writes "Email" here and "E-Mail" in
    /// the message.
    /// </summary>
    public string DeleteEmailHeader
    {
      get
      {
        return _language == "de" ? "Email löschen" : "Delete email";
      }
    }

    /// <summary>
    /// The English text asks a question, while the German one states that the address is deleted
    /// irrevocably.
    /// </summary>
    public string DeleteEmailMessage
    {
      get
      {
        return _language == "de"
          ? "Diese E-Mail-Adresse wird unwiderruflich gelöscht."
          : "Do you want to delete this email? This action cannot be undone.";
      }
    }

    public string DeleteLesson
    {
      get
      {
        return _language == "de" ? "Unterricht löschen" : "Delete lesson";
      }
    }

    /// <summary>
    /// Describes what deleting lessons removes. The German text also lists lesson planning and
    /// further information, while the English one names grades and notes only.
    /// </summary>
    public string DeleteLessonMessage
    {
      get
      {
        return _language == "de"
          ? "Die Unterrichtsplanung, alle Noten und weitere Informationen zu diesen Stunden werden unwiderruflich entfernt."
          : "All grades and notes in these lessons will be deleted.";
      }
    }

    /// <summary>
    /// Label for the choice that deletes all lessons of a rule. Its German literal reads "delete
    /// all".
    /// </summary>
    public string DeleteLessonRule
    {
      get
      {
        return _language == "de" ? "Alle löschen" : "Delete lessons";
      }
    }

    public string DeletePhoneHeader
    {
      get
      {
        return _language == "de" ? "Telefon löschen" : "Delete phone";
      }
    }

    public string DeletePhoneMessage
    {
      get
      {
        return _language == "de"
          ? "Das Telefon wird unwiderruflich gelöscht."
          : "Do you want to delete this phone? This action cannot be undone.";
      }
    }

    /// <summary>
    /// Label for removing a student's photo. The German literal uses the verb for "remove", not
    /// "delete".
    /// </summary>
    public string DeletePhoto
    {
      get
      {
        return _language == "de" ? "Bild entfernen" : "Delete photo";
      }
    }

    public string DeleteStudentHeader
    {
      get
      {
        return _language == "de" ? "Schüler löschen" : "Delete Student";
      }
    }

    /// <summary>
    /// {0} is the student shown in quotes. With "Student 1" the English result is: Do you want to
    /// delete "Student 1"? This action cannot be undone.
    /// </summary>
    public string DeleteStudentMessage
    {
      get
      {
        return _language == "de"
          ? "Soll \"{0}\" unwiderruflich gelöscht werden?"
          : "Do you want to delete \"{0}\"? This action cannot be undone.";
      }
    }

    /// <summary>
    /// Its German literal matches DeleteStudentHeader, and only the English side separates the
    /// singular and plural forms.
    /// </summary>
    public string DeleteStudentsHeader
    {
      get
      {
        return _language == "de" ? "Schüler löschen" : "Delete students";
      }
    }

    /// <summary>
    /// {0} is the number of selected students, placed inside parentheses. With 3 the English result
    /// is: Do you want to delete the (3) selected student(s) permanently?
    /// </summary>
    public string DeleteStudentsMessage
    {
      get
      {
        return _language == "de"
          ? "Sollen die ausgewählten Schüler ({0}) endgültig gelöscht werden?"
          : "Do you want to delete the ({0}) selected student(s) permanently?";
      }
    }

    public string DeleteTodos
    {
      get
      {
        return _language == "de"
          ? "Aufgabenliste löschen"
          : "Delete todos";
      }
    }

    public string DeleteTodosDescription
    {
      get
      {
        return _language == "de"
          ? "Die Aufgabenliste in \"{0}\" wird unwiderruflich gelöscht."
          : "The todos in \"{0}\" will be deleted permanently.";
      }
    }

    public string Description
    {
      get
      {
        return _language == "de" ? "Beschreibung" : "Description";
      }
    }

    public string DescriptionLessonWatermark
    {
      get
      {
        return _language == "de"
          ? "Beschreibung der Unterrichtsstunde..."
          : "Description of the lesson...";
      }
    }

    /// <summary>
    /// Its German text marks the field as optional, and the English text says "not mandatory",
    /// matching the "(required)" pattern in EmailWatermark.
    /// </summary>
    public string DescriptionWatermark
    {
      get
      {
        return _language == "de"
          ? "Beschreibung... (optional)"
          : "Description... (not mandatory)";
      }
    }

    /// <summary>
    /// Label for recording absence. DetermineAttendance next to it is the positive counterpart.
    /// </summary>
    public string DetermineAbsence
    {
      get
      {
        return _language == "de"
          ? "Abwesenheit erfassen"
          : "Determine absence";
      }
    }

    public string DetermineAttendance
    {
      get
      {
        return _language == "de"
          ? "Anweisenheit erfassen"
          : "Determine Attendance";
      }
    }

    /// <summary>
    /// Label for marking a student without homework. The English literal drops the "Determine" idea
    /// of the name and reads "No homework".
    /// </summary>
    public string DetermineMissingHomework
    {
      get
      {
        return _language == "de" ? "Ohne Hausarbeit" : "No homework";
      }
    }

    public string DetermineMissingMaterial
    {
      get
      {
        return _language == "de" ? "Ohne Arbeitsmittel" : "No material";
      }
    }

    /// <summary>
    /// Switches the view away from the seating plan, so its text offers the list view.
    /// EnableSeatingPlan is the opposite label.
    /// </summary>
    public string DisableSeatingPlan
    {
      get
      {
        return _language == "de" ? "Liste anzeigen" : "Show list";
      }
    }

    /// <summary>
    /// Label for the term shown for a course. The German literal means period of time.
    /// </summary>
    public string DisplayedCourseTerm
    {
      get
      {
        return _language == "de" ? "Zeitraum" : "Term";
      }
    }

    public string Done
    {
      get
      {
        return _language == "de" ? "Fertig" : "Done";
      }
    }

    public string DontImportFromCourse
    {
      get
      {
        return _language == "de" ? "Nicht importieren" : "Don't import";
      }
    }

    /// <summary>
    /// Option text for not presetting a grade. Its English literal reads "Don't set grade".
    /// </summary>
    public string DontPreallocateGrade
    {
      get
      {
        return _language == "de" ? "Note nicht vorbelegen" : "Don't set grade";
      }
    }

    public string Download
    {
      get
      {
        return _language == "de" ? "Herunterladen" : "Download";
      }
    }

    /// <summary>
    /// Message paired with DoYouLikeTeacherStudioTitle. The English text asks for a store rating
    /// directly, while the German one says a good rating would be appreciated.
    /// </summary>
    public string DoYouLikeTeacherStudioMessage
    {
      get
      {
        return _language == "de"
          ? "Wir würden uns sehr über eine gute Bewertung freuen!"
          : "Please rate us in the store.";
      }
    }

    public string DoYouLikeTeacherStudioTitle
    {
      get
      {
        return _language == "de"
          ? "Gefällt Dir TeacherStudio?"
          : "Do you like TeacherStudio?";
      }
    }

    public string DueDate
    {
      get
      {
        return _language == "de" ? "Fällig bis" : "Due date";
      }
    }

    public string Edit
    {
      get
      {
        return _language == "de" ? "Bearbeiten" : "Edit";
      }
    }

    public string EditAddress
    {
      get
      {
        return _language == "de" ? "Adresse bearbeiten" : "Edit Address";
      }
    }

    public string EditAppointment
    {
      get
      {
        return _language == "de" ? "Termin bearbeiten" : "Edit appointment";
      }
    }

    /// <summary>
    /// Label for editing a whole appointment series, as opposed to EditAppointment for a single
    /// one.
    /// </summary>
    public string EditAppointmentRule
    {
      get
      {
        return _language == "de" ? "Terminserie bearbeiten" : "Edit series";
      }
    }

    /// <summary>
    /// Hint shown when an appointment belongs to a series; it introduces the choice between
    /// EditAppointment and EditAppointmentRule.
    /// </summary>
    public string EditAppointmentRuleOrAppointmentHint
    {
      get
      {
        return _language == "de"
          ? "Dieser Termin ist Teil einer Terminserie."
          : "This appointment is part of a series.";
      }
    }

    public string EditBirthday
    {
      get
      {
        return _language == "de" ? "Geburtstag bearbeiten" : "Edit birthday";
      }
    }

    public string EditChecklist
    {
      get
      {
        return _language == "de"
          ? "Schülerliste bearbeiten"
          : "Edit checklist";
      }
    }

    public string EditCourse
    {
      get
      {
        return _language == "de"
          ? "Kurs/Klasse bearbeiten"
          : "Edit course/class";
      }
    }

    public string EditCourseDates
    {
      get
      {
        return _language == "de"
          ? "Kurszeiten anpassen"
          : "Edit course dates";
      }
    }

    public string EditCourseId
    {
      get
      {
        return _language == "de"
          ? "Kurskennung ändern"
          : "Edit course id";
      }
    }

    /// <summary>
    /// Its English literal reads "Rename course", while the German one means changing the course
    /// designation.
    /// </summary>
    public string EditCourseTitle
    {
      get
      {
        return _language == "de"
          ? "Kursbezeichnung ändern"
          : "Rename course";
      }
    }

    public string EditDescription
    {
      get
      {
        return _language == "de"
          ? "Beschreibung bearbeiten"
          : "Edit description";
      }
    }

    public string EditEmail
    {
      get
      {
        return _language == "de"
          ? "Email-Adresse bearbeiten"
          : "Edit email";
      }
    }

    public string EditGradeTree
    {
      get
      {
        return _language == "de"
          ? "Notenkategorien bearbeiten"
          : "Edit grading";
      }
    }

    public string EditGradingCriteria
    {
      get
      {
        return _language == "de"
          ? "Notenkategorie bearbeiten"
          : "Edit grade category";
      }
    }

    public string EditGradingRecord
    {
      get
      {
        return _language == "de" ? "Note bearbeiten" : "Edit grade";
      }
    }

    public string EditGradingSystem
    {
      get
      {
        return _language == "de" ? "Notenschema ändern" : "Edit grading system";
      }
    }

    /// <summary>
    /// Confirmation text for changing the grading system. It warns that all existing grades are
    /// deleted and asks whether to continue, so it pairs with EditGradingSystem.
    /// </summary>
    public string EditGradingSystemConfirmation
    {
      get
      {
        return _language == "de"
          ? "Beim Ändern des Notenschemas werden alle bestehenden Noten unwiderruflich gelöscht. Möchtest du fortfahren?"
          : "Changing a grading system will delete all grades permanently. Are you sure you want to do this?";
      }
    }

    public string EditLesson
    {
      get
      {
        return _language == "de" ? "Stunde bearbeiten" : "Edit lesson";
      }
    }

    /// <summary>
    /// Label for editing every lesson of a rule. Its English literal equals the English text of
    /// EditLessons.
    /// </summary>
    public string EditLessonRule
    {
      get
      {
        return _language == "de" ? "Alle bearbeiten" : "Edit lessons";
      }
    }

    public string EditLessons
    {
      get
      {
        return _language == "de"
          ? "Unterrichststunden bearbeiten"
          : "Edit lessons";
      }
    }

    /// <summary>
    /// The English literal says "Rename student", while the German one only means change name.
    /// </summary>
    public string EditName
    {
      get
      {
        return _language == "de" ? "Namen ändern" : "Rename student";
      }
    }

    public string EditPhone
    {
      get
      {
        return _language == "de"
          ? "Telefonnummer bearbeiten"
          : "Edit phone";
      }
    }

    public string EditPreparations
    {
      get
      {
        return _language == "de"
          ? "Vorbereitungen bearbeiten"
          : "Edit preparations";
      }
    }

    /// <summary>
    /// The German literal returns the noun "remark" without a verb, while the English one reads
    /// "Edit remark".
    /// </summary>
    public string EditRemark
    {
      get
      {
        return _language == "de" ? "Bemerkung" : "Edit remark";
      }
    }

    public string EditSeatingPlan
    {
      get
      {
        return _language == "de"
          ? "Sitzplan bearbeiten"
          : "Edit seating plan";
      }
    }

    /// <summary>
    /// The embedded \n splits the help into two lines. The returned string itself begins and ends
    /// with a literal double-quote character, because the escaped quotes sit inside the literal.
    /// </summary>
    public string EditSeatingPlanHelp
    {
      get
      {
        return _language == "de"
          ? "\"Ziehe Schüler aus der Liste auf den Sitzplan.\nWenn du Touch verwendest, berühre und halte den Finger für einen Moment auf einem Schüler. Ziehe den Schüler dann auf den Sitzplan.\""
          : "\"Drag students from the left side onto the seating plan to position them.\nIf you don't have a mouse touch and hold a student for a moment with your finger to start dragging it.\"";
      }
    }

    /// <summary>
    /// Help variant with tap-then-tap instructions instead of drag instructions. Like
    /// EditSeatingPlanHelp, it is wrapped in literal quote characters and split by \n, and a space
    /// follows that line break in both languages.
    /// </summary>
    public string EditSeatingPlanHelpAndroid
    {
      get
      {
        return _language == "de"
          ? "\"Tippe den Schüler, den du in den Sitzplan verschieben möchtest zuerst an. Tippe dann auf den gewünschten Sitz. \n So kannst du die Schüler auch im Sitzplan umsetzen.\""
          : "\"First touch the student and then seat. \n You can also move students to different seats this way.\"";
      }
    }

    /// <summary>
    /// Warning that editing the seating plan needs students in the course first.
    /// </summary>
    public string EditSeatingPlanNoStudentsWarning
    {
      get
      {
        return _language == "de"
          ? "Der Sitzplan kann erst bearbeitet werden, wenn Schüler in diesem Kurs eingetragen worden sind."
          : "To edit the seating plan yo first have to add students to this course.";
      }
    }

    public string EditStudent
    {
      get
      {
        return _language == "de" ? "Schüler  bearbeiten" : "Edit student";
      }
    }

    public string EditStudentAddress
    {
      get
      {
        return _language == "de" ? "Adresse" : "Address";
      }
    }

    public string EditStudentContacts
    {
      get
      {
        return _language == "de" ? "Kontakte" : "Contacts";
      }
    }

    /// <summary>
    /// Returns "Name" whatever _language holds. It is one of four getters here, with
    /// EditStudentPhoto, Email and Feedback, that return a fixed literal without checking the
    /// language.
    /// </summary>
    public string EditStudentName
    {
      get
      {
        return "Name";
      }
    }

    /// <summary>
    /// Returns "Photo" for every language, with no check on _language.
    /// </summary>
    public string EditStudentPhoto
    {
      get
      {
        return "Photo";
      }
    }

    public string EditTodos
    {
      get
      {
        return _language == "de" ? "Aufgabenliste bearbeiten" : "Edit todos";
      }
    }

    public string EditTopic
    {
      get
      {
        return _language == "de" ? "Thema bearbeiten" : "Edit topic";
      }
    }

    /// <summary>
    /// Returns "Email" for every language. EmailWatermark, by contrast, switches on _language.
    /// </summary>
    public string Email
    {
      get
      {
        return "Email";
      }
    }

    public string EmailWatermark
    {
      get
      {
        return _language == "de"
          ? "E-Mail-Adresse (benötigt)"
          : "Email address (required)";
      }
    }

    /// <summary>
    /// Wrapped in literal quote characters. The English text uses \n\n, which leaves a blank line
    /// between the sentences, while the German one breaks the line only once.
    /// </summary>
    public string EmptyCourseHint
    {
      get
      {
        return _language == "de"
          ? "\"Dieser Kurs ist leer.\nFüge Schüler hinzu, indem du die Schaltfläche in der App-Leiste verwendest.\""
          : "\"This course is still empty.\n\nTo add some students click the button in the App-Bar.\"";
      }
    }

    /// <summary>
    /// Message paired with EmptySeatingPlanWarningTitle. It asks whether to go on saving a plan
    /// that shows no students.
    /// </summary>
    public string EmptySeatingPlanWarningText
    {
      get
      {
        return _language == "de"
          ? "Der Sitzplan ist leer. Es werden keine Schüler angezeigt werden. Soll der Sitzplan leer abgespeichert werden?"
          : "The seating plan is empty. This means no students will be shown when you select it. Do you want to proceed?";
      }
    }

    public string EmptySeatingPlanWarningTitle
    {
      get
      {
        return _language == "de"
          ? "Leerer Sitzplan"
          : "Empty seating plan";
      }
    }

    public string EnableSeatingPlan
    {
      get
      {
        return _language == "de"
          ? "Sitzplan anzeigen"
          : "Show seating plan";
      }
    }

    /// <summary>
    /// Validation text for an end date that is not later than the start date.
    /// </summary>
    public string EndsAtIsTooEarlyError
    {
      get
      {
        return _language == "de"
          ? "Das Kursende muss nach dem Kursbeginn liegen."
          : "The end date has to be later than the start date.";
      }
    }

    public string Enter
    {
      get
      {
        return _language == "de" ? "Eintragen" : "Enter";
      }
    }

    public string EnterAttendance
    {
      get
      {
        return _language == "de"
          ? "Anwesenheit eintragen"
          : "Enter attendance";
      }
    }

    public string EnterAttendanceShort
    {
      get
      {
        return _language == "de" ? "Anwesenheit" : "Attendance";
      }
    }

    /// <summary>
    /// Password prompt for the backup. EnterSyncPassword has the same wording but refers to the
    /// data instead of the backup.
    /// </summary>
    public string EnterBackupPassword
    {
      get
      {
        return _language == "de"
          ? "Passwort zum Ver- und Entschlüsseln eingeben"
          : "Enter password to encrypt and decrypt the backup";
      }
    }

    public string EnterSyncPassword
    {
      get
      {
        return _language == "de"
          ? "Passwort eingeben, um die Daten zu ver- und entschlüsseln"
          : "Enter password to encrypt and decrypt the data";
      }
    }

    public string ErrorLog
    {
      get
      {
        return _language == "de" ? "Fehlerbericht" : "Error log";
      }
    }

    /// <summary>
    /// Explains that the error-log button becomes usable after an error occurs. ErrorLogSend is the
    /// label for the action.
    /// </summary>
    public string ErrorLogDescription
    {
      get
      {
        return _language == "de"
          ? "Diese Schaltfläche ist sichtbar, wenn Fehler aufgetreten sind. Bitte sende uns das Fehler-Log damit wir den Fehler schnell beheben können."
          : "This button becomes active when an error has occurred. Please send us the error log so that we can fix the error quickly.";
      }
    }

    public string ErrorLogSend
    {
      get
      {
        return _language == "de"
          ? "Fehlerbericht senden"
          : "Send error log";
      }
    }

    /// <summary>
    /// The Event labels from here on are short single words or phrases for the appointment editor,
    /// such as time, date, start, end and range.
    /// </summary>
    public string EventAt
    {
      get
      {
        return _language == "de" ? "Um" : "At";
      }
    }

    public string EventDate
    {
      get
      {
        return _language == "de" ? "Datum" : "Date";
      }
    }

    public string EventEnd
    {
      get
      {
        return _language == "de" ? "Letzter Tag" : "Last day";
      }
    }

    public string EventFrom
    {
      get
      {
        return _language == "de" ? "Von" : "From";
      }
    }

    /// <summary>
    /// Option text for an appointment that spans several days. EventMultipleDays is the short form.
    /// </summary>
    public string EventHasMultipleDays
    {
      get
      {
        return _language == "de"
          ? "Mehrtägigen Termin eintragen"
          : "Appointment is longer than one day";
      }
    }

    public string EventHasTime
    {
      get
      {
        return _language == "de" ? "Uhrzeit angeben" : "Set time";
      }
    }

    public string EventMove
    {
      get
      {
        return _language == "de" ? "Verschieben" : "Move";
      }
    }

    public string EventMultipleDays
    {
      get
      {
        return _language == "de" ? "Mehrtägig" : "Multiple days";
      }
    }

    public string EventStart
    {
      get
      {
        return _language == "de" ? "Startzeit" : "Start";
      }
    }

    public string EventUntil
    {
      get
      {
        return _language == "de" ? "Bis" : "Until";
      }
    }

    public string EventWhen
    {
      get
      {
        return _language == "de" ? "Wann" : "When";
      }
    }

    /// <summary>
    /// The German description is longer and adds an end-of-year course book example that the
    /// English text lacks.
    /// </summary>
    public string ExcelExportDescription
    {
      get
      {
        return _language == "de"
          ? "Der Export erzeugt eine Excel-Datei mit den gewählten Daten. Diese können dann weiterverwendet oder direkt in Excel ausgedruckt werden. So kann z.B. zum Ende des Jahres ein Kursheft aus TeacherStudio erstellt werden."
          : "The export create an excel file which can be used to process the data or print it.";
      }
    }

    public string ExcelExportFailed
    {
      get
      {
        return _language == "de" ? "Export fehlgeschlagen" : "Export failed";
      }
    }

    /// <summary>
    /// Export option labels. Some English texts begin with "Include" while their German
    /// counterparts are plain nouns.
    /// </summary>
    public string ExcelExportIncludeAttendance
    {
      get
      {
        return _language == "de" ? "Anwesenheiten" : "Include attendance";
      }
    }

    public string ExcelExportIncludeContactList
    {
      get
      {
        return _language == "de"
          ? "Klassenliste mit Kontaktinformationen"
          : "Include contact list";
      }
    }

    /// <summary>
    /// Same literals as GradesOverview. The next option matches GradesAndCategoriesOverview.
    /// </summary>
    public string ExcelExportIncludeGradesOverview
    {
      get
      {
        return _language == "de"
          ? "Notenübersicht"
          : "Grades overview";
      }
    }

    public string ExcelExportIncludeGradesAndCategoriesOverview
    {
      get
      {
        return _language == "de"
          ? "Notenübersicht mit Kategorien"
          : "Grades overview with categories";
      }
    }

    public string ExcelExportIncludeRealGrades
    {
      get
      {
        return _language == "de"
          ? "Berechnete Noten darstellen"
          : "Show calculated Grades";
      }
    }

    public string ExcelExportGradesAndCategoriesUseColor
    {
      get
      {
        return _language == "de"
          ? "Notenkategorien farblich hervorheben"
          : "Show colors for categories";
      }
    }

    public string ExcelExportIncludeLessonPlan
    {
      get
      {
        return _language == "de" ? "Unterrichtsplanung" : "Lesson plan";
      }
    }

    public string ExcelExportIncludeSeparateStudents
    {
      get
      {
        return _language == "de"
          ? "Schüler einzeln (1 Schüler pro Seite)"
          : "Include students (1 page per student)";
      }
    }

    public string ExcelExportNoData
    {
      get
      {
        return _language == "de"
          ? "Möglicherweise wurden nicht alle nötigen Daten eingetragen."
          : "Make sure all data is correctly entered.";
      }
    }

    /// <summary>
    /// Step labels, probably shown as the export progresses. Most end with "..." in both languages,
    /// but the English ContactList one has no trailing dots.
    /// </summary>
    public string ExcelExportStepAttendance
    {
      get
      {
        return _language == "de" ? "Anwesenheit..." : "Attendance...";
      }
    }

    public string ExcelExportStepContactList
    {
      get
      {
        return _language == "de" ? "Kontaktliste..." : "Contact list";
      }
    }

    public string ExcelExportStepCreateFile
    {
      get
      {
        return _language == "de"
          ? "Erzeuge Datei..."
          : "Creating file...";
      }
    }

    public string ExcelExportStepLessonPlan
    {
      get
      {
        return _language == "de" ? "Unterrichtsplanung..." : "Lesson plan...";
      }
    }

    public string ExcelExportStepSaveFile
    {
      get
      {
        return _language == "de" ? "Speichere..." : "Save file...";
      }
    }

    /// <summary>
    /// {0} is filled in per student; the German text wraps it in parentheses and the English one
    /// does not. With 7 the German result is "Schüler: (7)..." and the English one "Student: 7...".
    /// </summary>
    public string ExcelExportStepSeparateStudents
    {
      get
      {
        return _language == "de"
          ? "Schüler: ({0})..."
          : "Student: {0}...";
      }
    }

    public string ExcelExportStepStudents
    {
      get
      {
        return _language == "de" ? "Schüler..." : "Students...";
      }
    }

    public string ExcelVersion
    {
      get
      {
        return _language == "de" ? "Excel-Version" : "Excel version";
      }
    }

    public string Excused
    {
      get
      {
        return _language == "de" ? "Entschuldigt" : "Excused";
      }
    }

    public string Execute
    {
      get
      {
        return _language == "de" ? "Ausführen" : "Execute";
      }
    }

    public string Export
    {
      get
      {
        return _language == "de" ? "Exportieren" : "Export";
      }
    }

    public string ExportToExcel
    {
      get
      {
        return _language == "de"
          ? "Nach Excel exportieren"
          : "Export to Excel";
      }
    }

    public string ExportToHtml
    {
      get
      {
        return _language == "de" ? "Als HTML exportieren" : "Export to HTML";
      }
    }

    /// <summary>
    /// Returns "Feedback" for every language, with no check on _language.
    /// </summary>
    public string Feedback
    {
      get
      {
        return "Feedback";
      }
    }

    public string FeedbackLogMailContent
    {
      get
      {
        return _language == "de"
          ? "Bitte umschreibe kurz, was du getan hast, bevor der Fehler auftrat. Nur so können wir diesen beheben."
          : "Please elaborate what you did at the time the error happened. This way we have a good chance to fix it.";
      }
    }

    public string FeedbackMessage
    {
      get
      {
        return _language == "de"
          ? "Wir würden uns sehr über Feedback auf einem dieser Netzwerke oder per Mail freuen."
          : "We appreciate any feedback.";
      }
    }

    public string FinalScore
    {
      get
      {
        return _language == "de" ? "Endnote" : "Final score";
      }
    }

    public string FindAdress
    {
      get
      {
        return _language == "de" ? "Adresse zuordnen" : "Find Adress";
      }
    }

    public string FirstName
    {
      get
      {
        return _language == "de" ? "Vorname" : "First name";
      }
    }

    public string FirstNameWatermark
    {
      get
      {
        return _language == "de"
          ? "Der Vorname wird benötigt..."
          : "The first name is required...";
      }
    }

    /// <summary>
    /// Returns the same literals as FoundABugInTeacherStudioMessage; only the two title properties
    /// differ.
    /// </summary>
    public string FoundABugInTeacherStudioBetaMessage
    {
      get
      {
        return _language == "de"
          ? "Schicke uns eine Mail und wir kümmern uns darum."
          : "Send a mail and we'll find a way to help you.";
      }
    }

    public string FoundABugInTeacherStudioBetaTitle
    {
      get
      {
        return _language == "de"
          ? "Fehler gefunden/Feedback?"
          : "Got feedback?";
      }
    }

    public string FoundABugInTeacherStudioMessage
    {
      get
      {
        return _language == "de"
          ? "Schicke uns eine Mail und wir kümmern uns darum."
          : "Send a mail and we'll find a way to help you.";
      }
    }

    public string FoundABugInTeacherStudioTitle
    {
      get
      {
        return _language == "de" ? "Fehler gefunden?" : "Found a bug?";
      }
    }

    public string FullTime
    {
      get
      {
        return _language == "de" ? "Ganztägig" : "Full-time";
      }
    }

    public string Grade
    {
      get
      {
        return _language == "de" ? "Note" : "Grade";
      }
    }

    public string GradeAll
    {
      get
      {
        return _language == "de" ? "Alle benoten" : "Grade all";
      }
    }

    public string GradeAllStudents
    {
      get
      {
        return _language == "de" ? "Alle Schüler benoten" : "Grade all students";
      }
    }

    public string GradeCalculation
    {
      get
      {
        return _language == "de" ? "Notenberechnung" : "Grade calculation";
      }
    }

    /// <summary>
    /// Labels for the grade-calculation choices. The number in each name matches the fraction in
    /// its text: 10 shows "1/10" and 100 shows "1/100".
    /// </summary>
    public string GradeCalculationBehaviorExact
    {
      get
      {
        return _language == "de" ? "Exakt" : "Exact";
      }
    }

    public string GradeCalculationBehaviorRound10
    {
      get
      {
        return _language == "de" ? "Runden auf 1/10" : "Round 1/10";
      }
    }

    public string GradeCalculationBehaviorRound100
    {
      get
      {
        return _language == "de" ? "Runden auf 1/100" : "Round 1/100";
      }
    }

    public string GradeCalculationBehaviorRoundDownGrade
    {
      get
      {
        return _language == "de" ? "Auf Note abrunden" : "Round down to grade";
      }
    }

    public string GradeCalculationBehaviorRoundGrade
    {
      get
      {
        return _language == "de" ? "Auf Note runden" : "Round to grade";
      }
    }

    public string GradeCalculationBehaviorRoundUpGrade
    {
      get
      {
        return _language == "de" ? "Auf Note aufrunden" : "Round up to grade";
      }
    }

    public string GradeCalculationBehaviorTrunc
    {
      get
      {
        return _language == "de" ? "Abschneiden" : "Truncate";
      }
    }

    public string GradeCalculationBehaviorTrunc10
    {
      get
      {
        return _language == "de" ? "Abschneiden auf 1/10" : "Truncate 1/10";
      }
    }

    public string GradeCalculationBehaviorTrunc100
    {
      get
      {
        return _language == "de" ? "Abschneiden auf 1/100" : "Truncate 1/100";
      }
    }

    /// <summary>
    /// {0} is inserted after "Graded at". GradedOn shares the same German literal and differs only
    /// in the English preposition.
    /// </summary>
    public string GradedAt
    {
      get
      {
        return _language == "de" ? "Benotet am {0}" : "Graded at {0}";
      }
    }

    /// <summary>
    /// Label with no placeholder, the form used where the value is shown separately.
    /// </summary>
    public string GradeDate
    {
      get
      {
        return _language == "de" ? "Benotet am" : "Graded at";
      }
    }

    public string GradedOn
    {
      get
      {
        return _language == "de" ? "Benotet am {0}" : "Graded on {0}";
      }
    }

    public string GradeFor
    {
      get
      {
        return _language == "de" ? "Note für" : "Grade for";
      }
    }

    public string GradeMoreStudents
    {
      get
      {
        return _language == "de" ? "Weitere Schüler..." : "Grade more students";
      }
    }

    public string GradeNow
    {
      get
      {
        return _language == "de" ? "Benoten" : "Grade now";
      }
    }

    public string Grades
    {
      get
      {
        return _language == "de" ? "Noten" : "Grades";
      }
    }

    /// <summary>
    /// Same literals as ExcelExportIncludeGradesOverview, and the next property matches the export
    /// option with categories.
    /// </summary>
    public string GradesOverview
    {
      get
      {
        return _language == "de" ? "Notenübersicht" : "Grades overview";
      }
    }

    public string GradesAndCategoriesOverview
    {
      get
      {
        return _language == "de"
          ? "Notenübersicht mit Kategorien"
          : "Grades overview with categories";
      }
    }

    public string GradeStatistics
    {
      get
      {
        return _language == "de" ? "Notenspiegel" : "Grade statistics";
      }
    }

    /// <summary>
    /// Two placeholders, {0} for the graded count and {1} for the total, in the same order in both
    /// languages. With 5 and 20 the English result is "Grade 5 of 20 students".
    /// </summary>
    public string GradeStudentSelection
    {
      get
      {
        return _language == "de"
          ? "{0} von {1} Schülern benoten"
          : "Grade {0} of {1} students";
      }
    }

    public string Grading
    {
      get
      {
        return _language == "de" ? "Notenvergabe" : "Grading";
      }
    }

    public string GradingCategory
    {
      get
      {
        return _language == "de" ? "Kategorie" : "Category";
      }
    }

    public string GradingCriteriaWatermark
    {
      get
      {
        return _language == "de"
          ? "z.B. Tests, Hausarbeiten... (benötigt)"
          : "e.g. Tests, Homework... (mandatory)";
      }
    }

    public string GradingRecordTitleWatermark
    {
      get
      {
        return _language == "de" ? "z.B. Klausur" : "e.g. Test";
      }
    }

    public string GradingSystem
    {
      get
      {
        return _language == "de" ? "Notenschema" : "Grading system";
      }
    }

    /// <summary>
    /// Grading-system names follow the pattern country - scale - variant, and each German and
    /// English pair keeps the same scale bounds.
    /// </summary>
    public string GradingSystemAustria1To5
    {
      get
      {
        return _language == "de"
          ? "Österreich - Noten 1 - 5"
          : "Austria - Grades 1 - 5";
      }
    }

    public string GradingSystemAustria1To5QuarterGrades
    {
      get
      {
        return _language == "de"
          ? "Österreich - Noten 1.00 - 5.00 Viertelnoten"
          : "Austria - Grades 1.00 to 5.00 Quarter Grades";
      }
    }

    public string GradingSystemAustria1To5Tendency
    {
      get
      {
        return _language == "de"
          ? "Österreich - Noten 1 - 5 mit Tendenz"
          : "Austria - Grades 1 - 5 with Tendency";
      }
    }

    public string GradingSystemAustria1vTo5gQuarterGrades
    {
      get
      {
        return _language == "de"
          ? "Österreich - Noten 1v - 5g Viertelnoten"
          : "Austria - Grades 1v - 5g Quarter Grades";
      }
    }

    public string GradingSystemAustria1vTo5gTendency
    {
      get
      {
        return _language == "de"
          ? "Österreich - Noten 1v - 5g mit Tendenz"
          : "Austria - Grades 1v - 5g with Tendency";
      }
    }

    public string GradingSystemAustria4To0
    {
      get
      {
        return _language == "de" ? "Österreich - Punkte 4 - 0" : "Austria - Points 4 - 0";
      }
    }

    public string GradingSystemGermany15Points
    {
      get
      {
        return _language == "de" ? "Deutschland - Punkte 0 - 15" : "Germany - Points 0 - 15";
      }
    }

    public string GradingSystemGermany1To10HalfGrades
    {
      get
      {
        return _language == "de"
          ? "Deutschland - Noten 1 - 10 Halbe Noten"
          : "Germany - Grades 1 - 10 Half grades";
      }
    }

    public string GradingSystemGermany1To6
    {
      get
      {
        return _language == "de" ? "Deutschland - Noten 1 - 6" : "Germany - Grades 1 - 6";
      }
    }

    public string GradingSystemGermany1To6QuarterGrades
    {
      get
      {
        return _language == "de"
          ? "Deutschland - Noten 1.00 - 6.00 Viertelnoten"
          : "Germany - Grades 1.00 - 6.00 Quarter grades";
      }
    }

    public string GradingSystemGermany1To6Tendency
    {
      get
      {
        return _language == "de"
          ? "Deutschland - Noten 1 - 6 mit Tendenz"
          : "Germany - Grades 1 - 6 with Tendency";
      }
    }

    public string GradingSystemGermany1To8Decimal
    {
      get
      {
        return _language == "de"
          ? "Deutschland - Noten 1 - 8 Dezimal"
          : "Germany - Grades 1 - 8 Decimal";
      }
    }

    public string GradingSystemGermanyDecimal
    {
      get
      {
        return _language == "de"
          ? "Deutschland - Noten 1 - 6 Dezimal"
          : "Germany - Grades 1 - 6 Decimal";
      }
    }

    public string GradingSystemGermanyHalf1To6
    {
      get
      {
        return _language == "de"
          ? "Deutschland - Noten 1-6 Halbe Noten"
          : "Germany - Grades 1 - 6 Half grades";
      }
    }

    /// <summary>
    /// The German and English literals are identical here.
    /// </summary>
    public string GradingSystemGermanyHamburg
    {
      get
      {
        return _language == "de"
          ? "Deutschland - Hamburg Stadtteilschule E1 - G6"
          : "Germany - Hamburg Stadtteilschule E1 - G6";
      }
    }
  }
}

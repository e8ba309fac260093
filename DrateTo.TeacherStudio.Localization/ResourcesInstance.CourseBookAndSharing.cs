/*
 * Supplies user-facing text as read-only string properties of the partial resource class. The text
 * covers course book export, sharing, notifications, settings, cloud calendars, appointment and
 * lesson series, grading keys and licensing. Every property compares the instance field _language
 * with "de" using ordinal, case-sensitive string equality. It returns the German literal on a
 * match and the English literal otherwise, so null, "DE" or "de-DE" all yield English. Nothing is
 * cached: each read evaluates the comparison again, so a change to _language shows on the next
 * read. Texts containing {0}, {1} and so on are returned unformatted, and callers fill them with
 * composite formatting.
 */
namespace DrateTo.TeacherStudio.Localization;

public partial class ResourcesInstance
{
    /// <summary>
    /// Composite-format template with two slots: {0} takes the count of first names and {1} the
    /// count of last names. For example, string.Format with 2 and 5 gives "Fixed 2 empty first
    /// names and 5 empty last names." in English. Passing only one argument makes string.Format
    /// throw FormatException because {1} has no value.
    /// </summary>
    public string FixDataBaseNames { get { return _language == "de" ? "{0} leere Vornamen und {1} leere Nachnamen eingetragen" : "Fixed {0} empty first names and {1} empty last names."; } }
    /// <summary>
    /// These two labels name the same course book item. The first is the plain form and the second
    /// adds three trailing dots in both languages, so a rename has to touch both properties.
    /// </summary>
    public string ExcelExportIncludeCourseBook { get { return _language == "de" ? "Kursbuch" : "Course book"; } }
    public string ExcelExportStepCourseBook { get { return _language == "de" ? "Kursbuch..." : "Course book..."; } }
    /// <summary>
    /// These labels have no placeholders, so the returned text can be shown as is without
    /// formatting.
    /// </summary>
    public string AboutSettings { get { return _language == "de" ? "Über" : "About"; } }
    public string Eula { get { return _language == "de" ? "Endbenutzer-Lizenzvertrag" : "End User License Agreement"; } }
    public string PrivacyPolicy { get { return _language == "de" ? "Datenschutzerklärung" : "Privacy Policy"; } }
    /// <summary>
    /// Captions for the course book layout. Date, period length, topic, description and signature
    /// carry no slots.
    /// </summary>
    public string CourseBookDate { get { return _language == "de" ? "Datum" : "Date"; } }
    public string CourseBookSinglePeriod { get { return _language == "de" ? "Einzelstunde" : "Single period"; } }
    public string CourseBookDoublePeriod { get { return _language == "de" ? "Doppelstunde" : "Double period"; } }
    public string CourseBookTopic { get { return _language == "de" ? "Thema" : "Topic"; } }
    public string CourseBookDescription { get { return _language == "de" ? "Beschreibung" : "Description"; } }
    /// <summary>
    /// The "a)" and "b)" prefixes on this caption and the next are literal text in both languages.
    /// Any ordering they express comes from the strings themselves, not from code.
    /// </summary>
    public string CourseBookMissingStundents { get { return _language == "de" ? "a) Fehlende Schüler" : "a) Missing students"; } }
    public string CourseBookRemarks { get { return _language == "de" ? "b) Bemerkungen" : "b) Remarks"; } }
    public string CourseBookSignature { get { return _language == "de" ? "Zeichen" : "Signature"; } }
    public string NotificationCatgegorySync { get { return _language == "de" ? "Synchronisierung" : "Synchronization"; } }
    public string ShareBackup { get { return _language == "de" ? "Sicherung teilen" : "Share backup"; } }
    /// <summary>
    /// A plain literal in both branches with no slots. The expression-bodied form behaves exactly
    /// like the block getters above.
    /// </summary>
    public string HintBoxCSVImportTextiOS => _language == "de" ? "Um den Import zu starten, öffnest du deine CSV-Datei per AirDrop in TeacherStudio."  : "To start the import open your CSV-file via AirDrop in TeacherStudio.";
    public string OpenCSVExampleFile => _language == "de" ? "Beispieldatei öffnen"  : "Open example file";
    public string ShareBackupBody => _language == "de" ? "Diese TeacherStudio-Sicherung ist verschlüsselt und kann auf anderen Gerät mit TeacherStudio importiert werden." : "This is an encrypted TeacherStudio backup which can be imported on another device with TeacherStudio.";
    /// <summary>
    /// The property returns one long literal whose \n escapes build the layout. The order is an
    /// intro sentence, a blank line, the six-column header row, a blank line, four sample rows one
    /// per line, a blank line and the note on mandatory columns. The German sample writes dates
    /// day-first with dots and the English sample month-first with slashes, so the example follows
    /// the date order of the chosen language.
    /// </summary>
    public string HintBoxCSVImportHeaderXF
    {
        get
        {
            return _language == "de" ? "Schüler können mittels einer CSV-Datei eingelesen werden. Diese muss folgendes Format haben.\n\nVorname,Nachname,Adresse,Geburtsdatum,Email,Telefon\n\nJutta,Schmidt,Mauerweg 12 13456 Berlin,12.04.1990,jutta@outlook.com,48583835\nBernd,Müller,Schönwalder Straß4 5 12634,3.6.1992,bernd@googlemail.com,857485\nMax,Mustermann,Hamburg,11.04.94,max@hotmail.com,93872905\nMichaela,Musterfrau,Winkelgasse 4 11456 Hamburg,05.01.1993,michaela@gmx.de,1564073\n\nVorname und Nachname sind obligatorisch."
                                      : "Students can by imported with a CSV-file which is formatted like this:\n\nFirstname,Lastname,Address,Birthday,Email,Phone\n\nJennifer,Jones,14543 Bostonstreet,03/31/1987,jennifer@hotmail.com,45643356\nBen,Miller,15435 Denver,06/23/1984,ben@googlemail.com,4857843784\nMax,Madlock,Stanley Boulevard 12455,1/4/1978,max@gmx.com,9889574\nMandy,Moore,New York,12/04/1982,mandy@outlook.com,87225455\n\nFirstname and Lastname are mandatory.";
        }
    }
    /// <summary>
    /// The threshold 3 is literal text in each of these four settings labels, not a slot. It never
    /// varies with any argument, unlike the notification templates below, which take the count as
    /// {1}.
    /// </summary>
    public string CheckForUnexcusedAbsence { get { return _language == "de" ? "Bei 3 unentschuldigten Abwesenheiten benachrichtigen" : "Notify when a student is absent without excuse 3x"; } }
    public string CheckForUnexcusedLateness { get { return _language == "de" ? "Bei 3 unentschuldigten Verspätungen benachrichtigen" : "Notify when a student is late 3x"; } }
    public string CheckForNoHomework { get { return _language == "de" ? "Bei 3 vergessenen Hausarbeiten benachrichtigen" : "Notify when a student did not do homework 3x"; } }
    public string CheckForNoMaterial { get { return _language == "de" ? "Bei 3x vergessenem Material benachrichtigen" : "Notify when a student did not bring material 3x"; } }
    /// <summary>
    /// Slots: {0} is the subject of the sentence, {1} the number written before "x" and {2} the
    /// name after "in". For example, string.Format(template, "Student A", 3, "Course B") yields
    /// "Student A was absent without excuse 3x in Course B." in English. The three templates that
    /// follow use the same three slots in the same roles.
    /// </summary>
    public string NotificationUnexcusedAbsence { get { return _language == "de" ? "{0} hat {1}x unentschuldigt in {2} gefehlt." : "{0} was absent without excuse {1}x in {2}."; } }
    public string NotificationUnexcusedLateness { get { return _language == "de" ? "{0} war {1}x unentschuldigt in {2} verspätet." : "{0} was late without excuse {1}x in {2}."; } }
    public string NotificationNoHomework { get { return _language == "de" ? "{0} hatte {1}x keine Hausarbeiten in {2}." : "{0} did not bring homework {1}x in {2}."; } }
    public string NotificationNoMaterial { get { return _language == "de" ? "{0} hatte {1}x kein Material  in {2} dabei." : "{0} did not bring material {1}x in {2}."; } }
    public string NotificationCatgegoryStudent { get { return _language == "de" ? "Schüler" : "Student"; } }
    /// <summary>
    /// A plain settings label. Whether rounding actually favours anyone is decided wherever the
    /// setting is read, not here.
    /// </summary>
    public string FavorStudentsWhenRounding { get { return _language == "de" ? "Bevorteile Schüler beim Runden auf Noten" : "Favor students when rounding to grades"; } }
    public string ShowGradesList { get { return _language == "de" ? "Liste anzeigen" : "Show list"; } }
    public string ShowGradesTable { get { return _language == "de" ? "Tabelle anzeigen" : "Show table"; } }
    public string MiscSettings { get { return _language == "de" ? "Weitere Einstellungen" : "Miscellaneous settings"; } }
    /// <summary>
    /// A single sentence pair with no slots. The warning about losing data without the password is
    /// fixed text in both languages.
    /// </summary>
    public string SyncPasswordHint { get { return _language == "de" ? "Alle Sicherungen müssen mit einem Passwort ver- und wieder entschlüsselt werden. Bei Verlust des Passworts können die Daten nicht wiederhergestellt werden." : "All backups have to be encrypted and decrypted with a password. Without this password the data can't be restored."; } }
    /// <summary>
    /// {0} sits inside escaped double quotes, so the folder name appears quoted in both languages.
    /// For a folder named Backups the English result is: Daily automatic backup in folder
    /// "Backups".
    /// </summary>
    public string AutomaticBackupDaily { get { return _language == "de" ? "Täglich automatisch in den Ordner \"{0}\" sichern" : "Daily automatic backup in folder \"{0}\""; } }
    /// <summary>
    /// Short action labels without slots. They are used next to the folder text above only if the
    /// caller places them there.
    /// </summary>
    public string ChangeFolder { get { return _language == "de" ? "Anderen Ordner wählen" : "Change folder"; } }
    public string OpenFolder { get { return _language == "de" ? "Ordner öffnen" : "Open folder"; } }
    public string ConnectToCalendarHeader { get { return _language == "de" ? "Termine aus Cloud-Dienst abrufen" : "Retrieve appointments from a cloud service"; } }
    /// <summary>
    /// The \n\n pair splits the text into two paragraphs in both languages, with an empty line
    /// between the statement and the explanation.
    /// </summary>
    public string ConnectToCalendarText { get { return _language == "de" ? "Du kannst bestehende Kalender-Dienste in TeacherStudio einbinden.\n\nSo können Termine, die im Dienst hinterlegt wurden, in TeacherStudio angezeigt werden." : "You can connect TeacherStudio to existing online calendar services.\n\nThis way you can see your events in TeacherStudio alongside your lessons."; } }
    /// <summary>
    /// {0} is a count. The "(s)" and "(n)" suffixes cover singular and plural in one template,
    /// because no branch here depends on the number. The next property follows the same pattern.
    /// </summary>
    public string FixOprhanedGradingCriterias { get { return _language == "de" ? "{0} verwaiste Note(n) entfernt" : "Pruned {0} orphaned grade(s)"; } }
    public string FixOprhanedGradingRecords { get { return _language == "de" ? "{0} verwaiste Benotungen entfernt" : "Pruned {0} orphaned grade entries(s)"; } }
    public string MicrosoftAccount { get { return _language == "de" ? "Mit Microsoft Konto anmelden" : "Sign in with Microsoft account"; } }
    /// <summary>
    /// Unlike the other sign-in label, this one carries a deprecated marker inside the text itself
    /// in both languages.
    /// </summary>
    public string GoogleAccount { get { return _language == "de" ? "Mit Google Konto anmelden (veraltet)" : "Sign in with Google account (deprecated)"; } }
    public string RefreshCalendar { get { return _language == "de" ? "Termine aus Cloud aktualisieren" : "Refresh appointments from cloud service"; } }
    public string GetCloudAppointmentsFailedCaption { get { return _language == "de" ? "Fehler beim Laden von Cloudterminen" : "Loading of cloud appointments failed"; } }
    public string ChooseCalendars { get { return _language == "de" ? "Kalender auswählen" : "Choose calendars"; } }
    /// <summary>
    /// The rule that the primary calendar loads when none is chosen is stated here as text only.
    /// The behaviour itself is not decided in this property.
    /// </summary>
    public string ChooseCalendarHint { get { return _language == "de" ? "Wenn kein Kalender ausgewählt wird, wird der primäre Kalender geladen" : "When no calendar is chosen the primary calendar will be loaded."; } }
    public string EditLessonPlanQuick { get { return _language == "de" ? "Schnell bearbeiten" : "Quick edit"; } }
    public string NotEnoughAvailableCloudSpace { get { return _language == "de" ? "Zu wenig Cloud-Speicherplatz" : "Cloud storage quota reached" ; } }
    /// <summary>
    /// {0} is inserted in parentheses after the storage term. The property supplies only the
    /// template, and what fills {0} is up to the caller.
    /// </summary>
    public string NotEnoughAvailableCloudSpaceDescription { get { return _language == "de" ? "Der Cloud-Speicherplatz ({0}) reicht nicht mehr aus, um die Sicherung zu speichern." : "The available storage space on your cloud drive ({0}) is not sufficient to upload backups."; } }
    public string AddCourseError { get { return _language == "de" ? "Kurs konnte nicht angelegt werden" : "Course could not be created"; } }
    /// <summary>
    /// The \n\n pair puts the error text given as {0} into its own paragraph below the introductory
    /// sentence.
    /// </summary>
    public string AddCourseErrorDescription { get { return _language == "de" ? "Bei Anlage des Kurses ist ein Fehler aufgetreten:\n\n{0}" : "The creation of the course failed due to an error:\n\n{0}"; } }
    public string SearchFilterForActiveStudents { get { return _language == "de" ? "Nur aktive Schüler anzeigen" : "Only show active students"; } }
    /// <summary>
    /// The tooltip explains the filter in the previous property. It has no slots, so it can be
    /// bound directly.
    /// </summary>
    public string SearchFilterForActiveStudentsTooltip { get { return _language == "de" ? "Zeigt nur Schüler, die sich in nicht archivierten Kursen des jeweils aktuellsten Zeitraums befinden." : "Only shows students in non archived courses of the current term."; } }
    /// <summary>
    /// {0} is the expected size and {1} the actual size. With 1024 and 1000 the English result ends
    /// in "Expected: 1024 Actual: 1000".
    /// </summary>
    public string BackupFailedWrongFilesize { get { return _language == "de" ? "Sicherung fehlgeschlagen: Die Dateigröße der Sicherung ist nicht korrekt. Erwartet: {0} Tatsächlich: {1}" : "Backuo failed. The filesize of the backup is not valid. Expected: {0} Actual: {1}"; } }
    /// <summary>
    /// {0} sits inside escaped quotes, so the backup name appears quoted in the message.
    /// </summary>
    public string BackupNotValid { get { return _language == "de" ? "Die Sicherung \"{0}\" wurde erstellt, ist, aber nicht valide." : "The backup \"{0}\" has been create but is not valid."; } }
    public string AppointmentDescriptionWatermark { get { return _language == "de" ? "Beschreibung eingeben..." : "Enter description..."; } }
    public string AppointmentChangeLocation { get { return _language == "de" ? "Ort / Raum ändern" : "Change location / room"; } }
    public string AppointmentChangeDay { get { return _language == "de" ? "Auf anderen Tag verschieben" : "Move to different day"; } }
    public string AppointmentChangeTime { get { return _language == "de" ? "Uhrzeit anpassen" : "Change time"; } }
    public string AppointmentChangeColor { get { return _language == "de" ? "Farbe ändern" : "Change color"; } }
    /// <summary>
    /// Three scopes for editing an appointment: the single occurrence, the whole series, and this
    /// occurrence with all later ones. The lesson texts that follow mirror the same three scopes.
    /// </summary>
    public string AppointmentChange { get { return _language == "de" ? "Diesen Termin bearbeiten" : "Change this appointment"; } }
    public string AppointmentChangeSeries { get { return _language == "de" ? "Alle Termine in der Serie bearbeiten" : "Change all appointments in series"; } }
    public string AppointmentChangeSeriesBeginningHere { get { return _language == "de" ? "Diesen und alle folgenden Termine bearbeiten" : "Change this and all following appointments"; } }
    public string LessonChange { get { return _language == "de" ? "Diese Unterrichtsstunde bearbeiten" : "Change this lesson"; } }
    public string LessonChangeSeries { get { return _language == "de" ? "Alle Unterrichtsstunden in dieser Serie bearbeiten" : "Change all lessons in series"; } }
    public string LessonChangeSeriesBeginningHere { get { return _language == "de" ? "Diese und alle folgenden Unterrichtsstunden bearbeiten" : "Change this and all following lessons"; } }
    public string AppointmentChangeWeekDayBeginningHere { get { return _language == "de" ? "Wochentag verändern" : "Change weekday"; } }
    public string AppointmentEdit { get { return _language == "de" ? "Titel / Beschreibung ändern" : "Change title / description"; } }
    /// <summary>
    /// These six appointment scope labels pair with the lesson labels further down. The "Explicit"
    /// variants add {0} and {1} slots to the plain wording.
    /// </summary>
    public string AppointmentThis { get { return _language == "de" ? "Dieser Termin" : "This appointment"; } }
    public string AppointmentsFromHere { get { return _language == "de" ? "Dieser und alle folgenden Termine" : "This and all following appointments"; } }
    /// <summary>
    /// {0} and {1} fill the day and the time. Both languages put their hour word after the time.
    /// For example, with Monday and 8:00 the English text reads "This and all following
    /// appointments on Monday at 8:00 o'clock".
    /// </summary>
    public string AppointmentsFromHereExplicit { get { return _language == "de" ? "Dieser und alle folgenden Termine am {0} um {1} Uhr" : "This and all following appointments on {0} at {1} o'clock"; } }
    public string AppointmentsInSeries { get { return _language == "de" ? "Alle Termine dieser Serie" : "All appointments in this series"; } }
    public string AppointmentsInSeriesExplicit { get { return _language == "de" ? "Alle Termine am {0} um {1} Uhr" : "All appointment on {0} at {1}o'clock"; } }
    public string LessonThis { get { return _language == "de" ? "Diese Unterrichtsstunde" : "This lesson"; } }
    public string LessonsFromHere { get { return _language == "de" ? "Diese und alle folgenden Unterrichtsstunden" : "This and all following lessons"; } }
    public string LessonsFromHereExplicit { get { return _language == "de" ? "Diese und alle folgenden Stunden am {0} um {1} Uhr" : "This and all following lessons on {0} at {1}o'clock"; } }
    public string LessonsInSeries { get { return _language == "de" ? "Alle Unterrichtsstunden dieser Serie" : "All lessons in series"; } }
    /// <summary>
    /// Inside a double-quoted literal, \' is just an apostrophe, so the output reads "o'clock" the
    /// same as a plain ' would.
    /// </summary>
    public string LessonsInSeriesExplicit { get { return _language == "de" ? "Alle Unterrichtsstunden am {0} um {1} Uhr" : "All lessons on {0} at {1} o\'clock"; } }
    public string DatabaseMigrationErrorCaption { get { return _language == "de" ? "Fehler bei Datenbankmigration" : "Database migration error"; } }
    /// <summary>
    /// Five slots, {0} through {4}: the source version, the target version, then the values
    /// labelled Settings, Metadata and determined. string.Format throws FormatException when fewer
    /// than five arguments are supplied, so every caller must pass all five.
    /// </summary>
    public string DatabaseMigrationErrorMessage { get { return _language == "de" ? "Migration von Version {0} zu {1} war nicht erfolgreich. Settings: {2} Metadata: {3}, ermittelt: {4}" : "Migration from version {0} to {1} failed. Settings: {2}, Metadata: {3}, determined: {4}"; } }
    public string OpenLessonsOnMouseClickDirectly { get { return _language == "de" ? "Unterrichtsstunden bei Mausklick direkt anzeigen" : "Open lessons directly by clicking"; } }
    public string WebDavAccount { get { return _language == "de" ? "Bei WebDAV-Server anmelden" : "Connect to WebDAV server"; } }
    public string UsernamePlaceholderText { get { return _language == "de" ? "Benutzername" : "Username"; } }
    /// <summary>
    /// Both branches return the same text, so the language check has no visible effect here.
    /// </summary>
    public string ServerUrlPlaceholderText { get { return _language == "de" ? "Server-Url" : "Server-Url"; } }
    /// <summary>
    /// {0} is shown in escaped quotes, so the rejected URL appears quoted exactly as the caller
    /// passes it.
    /// </summary>
    public string InvalidUrl { get { return _language == "de" ? "Die eingegebene Url \"{0}\" ist ungültig." : "The entered Url \"{0}\" is invalid."; } }
    public string DontSaveCredentials { get { return _language == "de" ? "Zugangsdaten nicht dauerhaft speichern" : "Don't save credentials"; } }
    public string DeleteLocalDataAfterUpload { get { return _language == "de" ? "Lokale Daten nach Hochladen löschen" : "Delete local data after upload"; } }
    public string AllowDeleteDatabase { get { return _language == "de" ? "Löschen der Datenbank in Seitenleiste freischalten" : "Activate on demand deletion of data via side menu"; } }
    public string DeleteDatabase { get { return _language == "de" ? "Datenbank löschen" : "Delete database"; } }
    public string DeleteDatabaseConfirmation { get { return _language == "de" ? "Sollen alle lokalen Daten endgültig gelöscht werden?" : "Do you want to delete all local data? This can not be undone."; } }
    public string ChoosePhotoFromApp { get { return _language == "de" ? "Aus Photos App" : "From Photos App"; } }
    public string IgnoreCertificateErrors { get { return _language == "de" ? "Zertifikatsfehler ignorieren" : "Ignore certificate errors"; } }
    public string CsvImportError { get { return _language == "de" ? "Fehler beim Import" : "Error while importing"; } }
    /// <summary>
    /// {0} is the number of corrected items. There is no plural handling, so the same wording is
    /// used for any count, including 0 and 1.
    /// </summary>
    public string FixDatabaseAppointmentRulesWrongFormat { get { return _language == "de" ? "{0} Terminregeln mit falschem Format korrigiert" : "Fix {0} appointment rules with wrong format"; } }
    public string FixDatabaseAppointmentsWrongFormat { get { return _language == "de" ? "{0} Termine mit falschem Format korrigiert" : "Fix {0} appointments with wrong format"; } }
    public string MicrosoftAccountShortDisplayName { get { return _language == "de" ? "Microsoft Konto" : "Microsoft Account"; }}
    public string GoogleAccountShortDisplayName { get { return _language == "de" ? "Google Konto" : "Google Account"; } }
    public string NewLessonIsBlockedWarningTitle { get { return _language == "de" ? "Anlage nicht möglich" : "Lesson can't be created"; } }
    /// <summary>
    /// {0} is the appointment title in escaped quotes. The quoted checkbox caption later in the
    /// sentence is literal text, not a slot.
    /// </summary>
    public string NewLessonIsBlockedWarningDescription { get { return _language == "de" ? "Der Termin \"{0}\", verhindert Unterricht an diesem Tag (gesetzter Haken bei \"Verhindert Unterricht\")." : "The appointment \"{0}\", prevents lessons on this day (Checkbox at \"Prevents lessons\")."; } }
    public string AutomaticBackupDailyInApp { get { return _language == "de" ? "Täglich automatisch sichern" : "Daily automatic backup"; } }
    public string DeleteBackups { get { return _language == "de" ? "Sicherungen löschen" : "Delete backups"; } }
    public string DeleteBackupsDescription { get { return _language == "de" ? "Sollen alle lokalen Sicherungen endgültig gelöscht werden?" : "Do you want to delete all local backups? This can not be undone."; } }
    public string ExtendAppointmentRule { get { return _language == "de" ? "Fortsetzen" : "Continue"; } }
    /// <summary>
    /// Labels for computing grades from points. RemovePointsKey returns exactly the same text as
    /// NoGradingKey in each language, so both choices look identical to the user.
    /// </summary>
    public string UsePointskey { get { return _language == "de" ? "Noten aus Punkten errechnen" : "Calculate grade by points";  } }
    public string MaximumPoints { get { return _language == "de" ? "Maximal erreichbar:" : "Possible maximum:"; } }
    public string PointsKeyUsePercent { get { return _language == "de" ? "Mit Prozent rechnen" : "Calculate with percentages"; } }
    public string Points { get { return _language == "de" ? "Punkte" : "Points"; } }
    /// <summary>
    /// Both branches return the same percent sign, so the language check changes nothing.
    /// </summary>
    public string Percent { get { return _language == "de" ? "%" : "%"; } }
    public string RemovePointsKey { get { return _language == "de" ? "Noten direkt eingeben" : "Enter grades directly";  } }
    public string InvalidPointsKey { get { return _language == "de" ? "Ungültiger Notenschlüssel" : "Invalid points key"; } }
    /// <summary>
    /// The header and footer form one hint shown when no grading keys exist. Neither has slots.
    /// </summary>
    public string HintBoxNoGradingKeysHeader { get { return _language == "de" ? "Bisher wurden keine Notenschlüssel angelegt." : "There are no grading keys yet." ; } }
    public string HintBoxNoGradingKeysFooter { get { return _language == "de" ? "Du kannst in der App-Leiste jederzeit weitere Notenschlüssel anlegen." : "You can add additional grading keys by using the app bar."; } }
    public string AddGradingKey { get { return _language == "de" ? "Notenschlüssel anlegen" : "Add grading key"; } }
    public string GradingKeys { get { return _language == "de" ? "Notenschlüssel" : "Grading keys"; } }
    public string EditGradingKey { get { return _language == "de" ? "Notenschlüssel bearbeiten" : "Edit grading key"; } }
    public string NoGradingKey { get { return _language == "de" ? "Noten direkt eingeben" : "Enter grades directly";  } }
    public string DeleteGradingKey { get { return _language == "de" ? "Notenschlüssel löschen" : "Delete grading key"; } }
    public string DeleteGradingKeyDescription { get { return _language == "de" ? "Der Notenschlüssel wird unwiderruflich gelöscht." : "This grading key will be deleted which cannot be undone"; } }
    /// <summary>
    /// {0} is the number of grades deleted along with the key. The description without grades, just
    /// above, has no slot and serves keys that no grades depend on.
    /// </summary>
    public string DeleteGradingKeyWithGradesDescription { get { return _language == "de" ? "Der Notenschlüssel wird unwiderruflich gelöscht. Das löscht {0} Noten, die mit diesem Notenschlüssel angelegt worden sind" : "This grading key will be deleted which cannot be undone. This also deletes {0} grades, which depend on it."; } }
    /// <summary>
    /// The title and message pair for a pending purchase. The unlock after restart is described as
    /// text only.
    /// </summary>
    public string PuchasePendingTitle { get { return _language == "de" ? "Kauf noch nicht abgeschlossen" : "Purchase pending"; } }
    public string PuchasePendingMessage { get { return _language == "de" ? "Sofern der Kauf abgeschlossen wurde, wird die App automatisch nach einem Neustart freigeschaltet." : "When the purchase has been completed the app will unlock after a restart."; } }
    public string PermissionsInsufficientTitle { get { return _language == "de" ? "Berechtigungen unzureichend" : "No permissions"; } }
    public string PermissionsInsufficientMessage { get { return _language == "de" ? "Die Berechtigungen für diese Funktion wurden deaktiviert. Die Berechtigungen müssen in den Betriebssystemeinstellungen aktiviert werden, bevor diese Funktion genutzt werden kann." : "The permissions for this functionality have been deactivated. Activate them in the operating systems settings to use this functionality again."; } }
    public string StudentsPreview { get { return _language == "de" ? "Schüler - Vorschau" : "Students - Preview"; } }
    public string Overview { get { return _language == "de" ? "Übersicht" : "Overview"; } }
    public string ShowAllTerms { get { return _language == "de" ? "Alle Zeiträume anzeigen" : "Show all terms"; } }
    public string AddPhone { get { return _language == "de" ? "Telefonnummer hinzufügen" : "Add phone number"; } }
    public string AddEmail { get { return _language == "de" ? "Email-Adresse hinzufügen" : "Add email address"; } }
    public string Information { get { return _language == "de" ? "Informationen" : "Information"; } }
    /// <summary>
    /// A plain confirmation text with no slot. The photo it refers to is identified by the
    /// surrounding UI, not by this string.
    /// </summary>
    public string DeletePhotoConfirmation { get { return _language == "de" ? "Soll das Foto endgültig gelöscht werden?" : "This photo will be deleted."; } }
    public string SortFilter { get { return _language == "de" ? "Sortieren/Filtern" : "Sort/Filter"; } }
    public string LessonsPreview { get { return _language == "de" ? "Unterrichtsstunden - Vorschau" : "Lessons - Preview"; } }
    public string AllLessonsAndAppointments { get { return _language == "de" ? "Alle Unterrichtsstunden und Termine" : "All lessons and appointments"; } }
    public string AttendancesAndGrades => _language == "de" ? "Anwesenheit & Noten" : "Anwesenheit & Noten";
    public string Material => _language == "de" ? "Arbeitsmittel" : "Material";
    public string CoursesPreview { get { return _language == "de" ? "Kurse - Vorschau" : "Courses - Preview"; } }
    public string SetupGradingTree => _language == "de" ? "Benotung einrichten" : "Setup Grading";
    public string ActivatePreviewFeatures => _language == "de" ? "Vorschau-Features aktivieren" : "Activate Preview Features";
    public string ShowLesson => _language == "de" ? "Unterrichtsstunde öffnen" : "Show lesson";
    public string Licensing => _language == "de" ? "Lizenzierung" : "Licensing";
    /// <summary>
    /// {0} follows "for" in both languages and names what the license applies to. The next property
    /// uses the same shape for the plus license.
    /// </summary>
    public string LicenseForStore => _language == "de" ? "TeacherStudio-Lizenz für {0}" : "TeacherStudio license for {0}";
    public string PlusLicenseForCustomer
    {
        get
        {
            return _language == "de" ? "TeacherStudio+ Lizenz für {0}" : "TeacherStudio+ license for {0}";
        }
    }
    /// <summary>
    /// Four distinct license load outcomes: could not be loaded, empty, corrupted and manipulated.
    /// Each returns a fixed sentence without slots, so callers pick the property that matches the
    /// failure they detected.
    /// </summary>
    public string LicenseFileNotFound => _language == "de" ? "Die Lizenz konnte nicht geladen werden." : "The license could not be loaded.";
    public string LicenseFileEmpty => _language == "de" ? "Leere Lizenz gefunden." : "Empty license found.";
    public string LicenseFileCorrupt => _language == "de" ? "Lizenz beschädigt." : "License has been corrupted.";
    public string LicenseFileTampered => _language == "de" ? "Lizenz manipuliert." : "License has been manipulated.";
    public string PlusLicense
    {
        get
        {
            // The literal is split across two lines only for length. The ternary still picks one
            // of two constant strings.
            return _language == "de" ? "TeacherStudio+ Abonnement-Lizenz"
                                     : "TeacherStudio+ Subscription License";
        }
    }
    public string PlusLicenseShort
    {
        get
        {
            return _language == "de" ? "TeacherStudio+ Lizenz"
                                     : "TeacherStudio+ License";
        }
    }
    public string PlusLicenseInfomation
    {
        get
        {
            // The + operators join constant literals, so each branch is a single compile-time
            // string. Both branches produce an intro line, a blank line, four platform lines each
            // starting with " - ", a blank line and the device-limit line. The English branch
            // splits its last break across two pieces, the end of the macOS piece and the start of
            // the next, which gives the same two line breaks.
            return _language == "de" ? "Ein TeacherStudio+ Abonnement ermöglicht die Nutzung von TeacherStudio mit:" +
                                        "\n\n - Windows 10/11" +
                                        "\n - Android >= 9" +
                                        "\n - iOS >= 14" +
                                        "\n - macOS >= 10.15" +
                                        "\n\nDabei können bis zu 3 Geräte gleichzeitig verwendet werden."
                                     : "A TeacherStudio+ license allows you to use TeacherStudio with: " +
                                        "\n\n - Windows 10/11" +
                                        "\n - Android >= 9" +
                                        "\n - iOS >= 14" +
                                        "\n - macOS >= 10.15\n" +
                                        "\nYou can use up to 3 devices at the same time.";
        }
    }
    public string LegacyLicenseInfomation
    {
        get
        {
            // Only the slot {1} appears in the text. A composite-format call must therefore supply
            // at least two arguments, or string.Format throws FormatException, and the first
            // argument never shows in the output.
            return _language == "de" ? "Eine Betriebssystemlizenz ermöglicht die Nutzung von TeacherStudio unter {1}."
                                     : "An operating system license for TeacherStudio allows you to use TeacherStudio on {1}";
        }
    }
    /// <summary>
    /// Prices are literal text in each branch and do not come from any argument. Changing a price
    /// means editing these strings directly.
    /// </summary>
    public string BuyOnOurWebsite => _language == "de" ? "TeacherStudio+ Abonnement abschließen (24,99€/Jahr)" : "Buy on our website (24,99€/year)";
    public string BuyOnOurWebsiteSale => _language == "de" ? "TeacherStudio+ Abonnement abschließen (14,99€ im ersten Jahr)" : "Buy on our website (24,99€ in first year)";
    /// <summary>
    /// {0} names what the store purchase is for, and the price beside it stays fixed text.
    /// </summary>
    public string BuyInStore => _language == "de" ? "TeacherStudio für {0} kaufen (29,99€)" : "Buy TeacherStudio for {0} only (29,99€)";
    public string StoreLicenseActive => _language == "de" ? "Lizenz für Betriebssystem aktiviert" : "License for operating system is active";
    /// <summary>
    /// Short action and status labels for device activation and the license key, with no slots.
    /// </summary>
    public string ActivatePlusLicense => _language == "de" ? "Dieses Gerät aktivieren" : "Activate this device";
    public string DeactivatePlusLicense => _language == "de" ? "Dieses Gerät deaktivieren" : "Deactivate this device";
    public string Activate => _language == "de" ? "Aktivieren" : "Activate";
    public string LicenseKey => _language == "de" ? "Lizenzschlüssel" : "License key";
    public string MachineActivated => _language == "de" ? "Dieses Gerät ist aktiviert" : "Device is activated";
    public string DownloadPlusLicense => _language == "de" ? "TeacherStudio+ Lizenz herunterladen" : "Download TeacherStudio+ license";
}

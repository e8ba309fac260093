/*
 * Supplies the user-interface text for keys running alphabetically from remarks through sync, time
 * filters and to-dos, followed by a group of password prompts. Each key is a read-only static
 * property whose getter runs on every read, and nothing here caches a result. Most getters compare
 * the shared _language field with "de" and return German on a match and English otherwise, so a
 * change to _language shows up on the next read. A few keys return one fixed string in both
 * languages. Several strings carry composite-format placeholders for callers to fill, and the
 * attendance letters must stay in step with the legend text.
 */
namespace DrateTo.TeacherStudio.Localization;

public partial class Resources
{
    /// <summary>
    /// The test is an exact, case-sensitive ordinal string comparison with "de". Values such as
    /// "DE", "de-DE" or null fall through to the English text, so English is the fallback for any
    /// language value this code does not recognise.
    /// </summary>
    public static string RemarksMissingNoExcuse { get => _language == "de" ? "Unentschuldigt" : "No excuse"; }
    public static string RemarksNoHomework { get => _language == "de" ? "Ohne Hausarbeit" : "Homework missing"; }
    public static string RemarksNoMaterial { get => _language == "de" ? "Ohne Arbeitsmittel" : "No working material"; }
    public static string RemarksOnTime { get => _language == "de" ? "Pünktlich" : "On time"; }
    public static string RemarkWatermark { get => _language == "de" ? "Bemerkung..." : "Remark..."; }
    public static string Remove { get => _language == "de" ? "Entfernen" : "Remove"; }
    public static string RemoveDemoData { get => _language == "de" ? "Demodaten entfernen" : "Remove demo data"; }
    /// <summary>
    /// The two languages phrase this differently, but both describe the same operation: demo
    /// courses and students go, and manually entered data stays. Keep that meaning aligned when
    /// editing either text.
    /// </summary>
    public static string RemoveDemoDataDescription { get => _language == "de" ? "Entfernt alle Demokurse und -schüler. Manuell angelegte Kurse und weitere Daten bleiben dabei erhalten." : "Removes all demo courses and students. All additional data which has been entered manually is preserved."; }
    public static string RemoveGrade { get => _language == "de" ? "Note entfernen" : "Remove grade"; }
    public static string RemoveGradeHeader { get => _language == "de" ? "Note löschen" : "Delete grade"; }
    public static string RemoveGradeMessage { get => _language == "de" ? "Die Note wird entfernt." : "The grade will be removed."; }
    public static string RemoveGradingCriteriaHeader { get => _language == "de" ? "Kategorie löschen" : "Delete category"; }
    /// <summary>
    /// {0} is a composite-format slot for the category name, and the escaped quotes wrap it in
    /// literal quotation marks. For example, formatting with Oral yields "Oral" will be deleted
    /// permanently.
    /// </summary>
    public static string RemoveGradingCriteriaMessage { get => _language == "de" ? "\"{0}\" wird unwiderruflich gelöscht." : "\"{0}\" will be deleted permanently."; }
    public static string RemoveOverwrittenGrade { get => _language == "de" ? "Note berechnen lassen" : "Calculate grade"; }
    public static string RemoveOverwrittenGradeMessage { get => _language == "de" ? "Die pädagogische Note wird entfernt, so dass die Note wieder berechnet wird." : "The pedagogic grade will be removed and the grade calculated."; }
    public static string RemoveStudentFromCourse { get => _language == "de" ? "Aus Kurs/Klasse entfernen" : "Remove from course/class"; }
    public static string RemoveStudentFromCourseHeader { get => _language == "de" ? "Schüler entfernen" : "Remove student"; }
    /// <summary>
    /// {0} receives the course or class name. The same single slot appears in both languages, so
    /// one format call works for either.
    /// </summary>
    public static string RemoveStudentMessage { get => _language == "de" ? "Der Schüler wird unwiderruflich aus Kurs/Klasse {0} gelöscht." : "The student will be deleted from course/class {0} permanently."; }
    /// <summary>
    /// Both languages use {0} for the student and {1} for the course or class, in the same order. A
    /// caller's argument list therefore lines up whichever text is returned.
    /// </summary>
    public static string RemoveStundentFromCourse { get => _language == "de" ? "Soll \"{0}\" aus Kurs/Klasse \"{1}\" entfernt werden?" : "Do you want to remove \"{0}\" from course/class \"{1}\"?"; }
    /// <summary>
    /// Returns E in both languages with no _language check, because both legend texts below use E
    /// for the excused mark.
    /// </summary>
    public static string ReportAttendanceAcronymExcused { get => "E"; }

    /// <summary>
    /// V is the German late letter and L the English one. Each must match the letter the legend
    /// gives for late in the same language.
    /// </summary>
    public static string ReportAttendanceAcronymLate { get => _language == "de" ? "V" : "L"; }

    /// <summary>
    /// The combined mark is the late letter followed by the excused letter: V plus E gives VE in
    /// German, and L plus E gives LE in English. Changing either single letter means changing this
    /// one too.
    /// </summary>
    public static string ReportAttendanceAcronymLateExcused { get => _language == "de" ? "VE" : "LE"; }

    /// <summary>
    /// The German letter comes from the German word the legend gives for "missing". The English
    /// letter comes from "Absent".
    /// </summary>
    public static string ReportAttendanceAcronymMissing { get => _language == "de" ? "F" : "A"; }

    /// <summary>
    /// H is fixed for both languages. Both legend texts map H to missing homework, so no language
    /// switch is needed.
    /// </summary>
    public static string ReportAttendanceAcronymNoHomework { get => "H"; }

    /// <summary>
    /// M is fixed for both languages. Both legend texts map M to missing material.
    /// </summary>
    public static string ReportAttendanceAcronymNoMaterial { get => "M"; }
    /// <summary>
    /// The legend must spell out exactly the letters the acronym keys above return. Traced for
    /// German: Missing gives F, Excused E, Late V, LateExcused VE, NoHomework H, NoMaterial M, and
    /// the German legend lists F, E, V, VE, H, M. For English the keys give A, E, L, LE, H, M,
    /// which matches the English legend. Editing an acronym without editing this text leaves the
    /// legend describing letters that no longer appear.
    /// </summary>
    public static string ReportAttendanceLegend { get => _language == "de" ? "Legende: F - Fehlt, E - Entschuldigt, V - Verspätet, VE - Verspätet entschuldigt, H - keine Hausarbeiten, M - kein Material" : "Legend: A - Absent, E - Excused, L - Late, LE - Late excused, H - no Homework, M - no Material"; }

    public static string RequiresRestart { get => _language == "de" ? "Erfordert Neustart" : "Requires restart"; }

    public static string Reschedule { get => _language == "de" ? "Termin verschieben" : "Reschedule"; }
    public static string RescheduleAll { get => _language == "de" ? "Folgende Stunden verschieben" : "Move following lessons"; }
    public static string RescheduleAppointment { get => _language == "de" ? "Termin verschieben" : "Reschedule appointment"; }
    public static string RescheduleLesson { get => _language == "de" ? "Bearbeiten/Verschieben" : "Reschedule this lesson"; }
    public static string RestoreBackupDecryptionNotPossibleCaption { get => _language == "de" ? "Import nicht erfolgreich" : "Import failed"; }
    /// <summary>
    /// The text is identical to the sync decryption message below. The German version names the
    /// password as the one for synchronisation and backup, which ties in with the single shared
    /// password described in the settings update message.
    /// </summary>
    public static string RestoreBackupDecryptionNotPossibleMessage { get => _language == "de" ? "Überprüfe das eingegebene Passwort für Synchronisierung/Sicherung" : "Check your password"; }
    public static string RestoreFailed { get => _language == "de" ? "Wiederherstellen fehlgeschlagen" : "Restore failed"; }
    public static string RestoreSuccessfull { get => _language == "de" ? "Sicherung wurde wiederhergestellt" : "Backup has been restored"; }
    public static string RestoreSyncDecryptionNotPossibleCaption { get => _language == "de" ? "Synchronisierung nicht erfolgreich" : "Synchronization failed"; }

    public static string RestoreSyncDecryptionNotPossibleMessage { get => _language == "de" ? "Überprüfe das eingegebene Passwort für Synchronisierung/Sicherung" : "Check your password"; }
    public static string RestoreSyncNotPossibleWrongDataModelVersionCaption { get => _language == "de" ? "Datenmodell-Diskrepanz" : "Datamodel-Mismatch"; }

    /// <summary>
    /// The data-model and protocol mismatch keys return the same message text, so the user can tell
    /// the two cases apart only by their caption keys.
    /// </summary>
    public static string RestoreSyncNotPossibleWrongDataModelVersionMessage { get => _language == "de" ? "Bitte aktualisiere TeacherStudio" : "You need a newer version of TeacherStudio."; }

    public static string RestoreSyncNotPossibleWrongProtocolVersionCaption { get => _language == "de" ? "Protokoll-Diskrepanz" : "Protocol-Mismatch"; }

    public static string RestoreSyncNotPossibleWrongProtocolVersionMessage { get => _language == "de" ? "Bitte aktualisiere TeacherStudio" : "You need a newer version of TeacherStudio."; }
    public static string Save { get => _language == "de" ? "Speichern" : "Save"; }
    public static string SaveAs { get => _language == "de" ? "Speichern unter..." : "Save as..."; }
    public static string Schedule { get => _language == "de" ? "Kalender" : "Schedule"; }
    public static string ScheduleOptions { get => _language == "de" ? "Kalenderoptionen" : "Schedule options"; }
    /// <summary>
    /// The end-hour and start-hour labels are separate keys, so each field gets its own text.
    /// </summary>
    public static string ScheduleWorkEndHour { get => _language == "de" ? "Letzte Stunde" : "Last hour"; }

    public static string ScheduleWorkStartHour { get => _language == "de" ? "Erste Stunde" : "First hour"; }
    public static string SearchStudentNameWatermark { get => _language == "de" ? "Nach Namen suchen..." : "Search by name..."; }
    public static string SearchTitle { get => _language == "de" ? "Suchen" : "Search"; }

    public static string SeatedStudents { get => _language == "de" ? "Sitzplan" : "Seating plan"; }
    public static string SeatStudent { get => _language == "de" ? "Hinsetzen" : "Seat"; }
    public static string SelectAll { get => _language == "de" ? "Alle" : "All"; }

    public static string SendBackupMailBody { get => _language == "de" ? "Diese Email enthält eine verschlüsselte TeacherStudio-Sicherung. Diese Datei kann auf einem anderen Gerät mit TeacherStudio importiert werden." : "This email contains a TeacherStudio backup. This backup can be imported on another device with TeacherStudio."; }
    public static string SendEmail { get => _language == "de" ? "E-Mail versenden" : "Send Email"; }

    public static string SendingOfMailNotPossible { get => _language == "de" ? "Mailversand nicht möglich" : "Sending of mail not possible"; }

    public static string SendMailToCourse { get => _language == "de" ? "Mail an alle Schüler" : "Send mail to all students"; }

    public static string Settings { get => _language == "de" ? "Einstellungen" : "Settings"; }
    public static string SettingsShowAllGrades { get => _language == "de" ? "Einzelnoten anzeigen" : "Show all grades"; }
    public static string SettingsShowHideAllGrades { get => _language == "de" ? "Einzelnoten anzeigen/ausblenden" : "Show/hide all grades"; }
    /// <summary>
    /// The message covers moving from separate backup and sync passwords to one. It states that the
    /// former sync password becomes the shared one and that the setting can be changed again to
    /// restore older backups. Both languages say this, so any change to that behaviour should be
    /// reflected in both texts.
    /// </summary>
    public static string SettingsUpdateDifferentPasswordsMessage { get => _language == "de" ? "Du verwendest verschiedene Passwörter für Sicherungen und Synchronisierung. Ab sofort benötigst du nur noch ein Passwort für beides. Das Synchronisierungspasswort wird voreingestellt. Wenn du dies ändern möchtest oder ältere Sicherungen mit dem alten Passwort einspielen möchtest, kann dies in deinen Einstellungen angepasst werden." : "You use different passwords for backups and synchronization. From now on there is only one password for backups and synchronization which is set to your former synchronization password. If you have to restore older backups you can easily change it again in the settings."; }
    public static string SettingsUpdateDifferentPasswordsTitle { get => _language == "de" ? "Password-Aktualisierung" : "Password update"; }

    public static string ShowAppointment { get => _language == "de" ? "Termin anzeigen" : "Show appointment"; }
    public static string ShowAttendanceLegend { get => _language == "de" ? "Legende anzeigen" : "Show legend"; }
    public static string ShowFurtherOptions { get => _language == "de" ? "Optionen anzeigen" : "Show options"; }
    public static string ShowPrintPreview { get => _language == "de" ? "Druckvorschau" : "Print preview"; }
    public static string SkipGrading { get => _language == "de" ? "Überspringen" : "Skip"; }
    public static string SocialNetworks { get => _language == "de" ? "Soziale Netzwerke" : "Social Networks"; }
    public static string SocialNetworksText { get => _language == "de" ? "Du findest uns auf folgenden sozialen Netzwerken. Wir freuen uns über jedes Like, jedes Plus und jeden Follower. So bist du immer informiert." : "We are active on the following social networks. Stay up do date and help us out by giving us a like, a plus or becoming our follower."; }
    public static string StartsAtIsTooEarlyError { get => _language == "de" ? "Der erste Tag des Termins muss sich im Kurszeitraum befinden." : "The start date has to be in the time range of the course."; }

    public static string Student { get => _language == "de" ? "Schüler" : "Student"; }

    public static string StudentGeneralRemarks { get => _language == "de" ? "Allgemeine Bemerkungen" : "General remarks"; }

    public static string StudentCourseRemarks { get => _language == "de" ? "Bemerkungen zum Kurs" : "Remarks regarding this course"; }

    public static string StudentGrades { get => _language == "de" ? "Notenstand" : "Grades"; }
    public static string StudentGradesRemarks { get => _language == "de" ? "Übersicht" : "Grades/Remarks"; }
    public static string StudentID { get => _language == "de" ? "Kennung" : "ID"; }
    public static string StudentLessonRemarks { get => _language == "de" ? "Bemerkungen zu Unterrichtsstunden" : "Remarks in lessons"; }
    public static string StudentRemarks { get => _language == "de" ? "Übersicht" : "Overview"; }

    public static string Students { get => _language == "de" ? "Schüler" : "Students"; }

    /// <summary>
    /// {0} is the number graded and {1} the total. For example, 12 and 25 give "12 of 25 students
    /// graded", or "12 von 25 Schülern benotet" in German. Argument order matters because both
    /// slots are numbers.
    /// </summary>
    public static string StudentsAlreadyGraded { get => _language == "de" ? "{0} von {1} Schülern benotet" : "{0} of {1} students graded"; }

    /// <summary>
    /// {0} takes the student's name and {1} the course term. Both are wrapped in escaped quotes, so
    /// the formatted text shows them quoted.
    /// </summary>
    public static string StundentIsNotMemberInCourseTermMessage { get => _language == "de" ? "\"{0}\" hat nicht in \"{1}\" teilgenommen." : "\"{0}\" has not attended \"{1}\"."; }

    public static string StundentIsNotMemberInCourseTermTitle { get => _language == "de" ? "Schüler nicht gefunden" : "Student not found"; }

    public static string StudentsPerformance { get => _language == "de" ? "Schüler" : "Students"; }
    public static string Sync { get => _language == "de" ? "Synchronisierung" : "Sync"; }
    public static string SyncButton { get => _language == "de" ? "Sichern/Synchr." : "Backup/Sync"; }

    public static string SyncDescription { get => _language == "de" ? "Mehrere Geräte können bequem mithilfe eines Cloud-Dienstleister synchronisiert werden. Sollte dies aus datenschutzrechtlichen Gründen nicht möglich sein, können die Sicherungen manuell z.B. per Bluetooth zwischen den Geräten ausgetauscht werden." : "Multiple devices can be synchronized easily by using a cloud provider. If this is not possible due to data privacy concerns the synchronization can be executed manally by transferring backups between devices."; }

    public static string SyncDownloadCanceledCaption { get => _language == "de" ? "Herunterladen abgebrochen" : "Download canceled"; }
    public static string SyncDownloadFailedCaption { get => _language == "de" ? "Download fehlgeschlagen" : "Download failed"; }
    public static string SyncDownloadSuccessfulCaption { get => _language == "de" ? "Herunterladen erfolgreich" : "Download successful"; }
    public static string SyncDownloadSuccessfulMessage { get => _language == "de" ? "Die lokalen Daten sind jetzt aktuell." : "Your local data is now up to date."; }

    /// <summary>
    /// Two quoted slots follow the invalid-data prefix. The text itself does not say what each slot
    /// holds; the caller decides.
    /// </summary>
    public static string SyncErrorDataNotValid { get => _language == "de" ? "Ungültige Daten: \"{0}\" : \"{1}\"" : "Invalid data: \"{0}\" : \"{1}\""; }
    public static string SyncErrorLine { get => _language == "de" ? "Zeile" : "Line"; }

    public static string SyncErrorNoDataMessage { get => _language == "de" ? "Keine Dateien gefunden" : "No files to download found"; }
    public static string SyncErrorNoLicense { get => _language == "de" ? "\"Unbegrenzte Kurse\" nicht erworben" : "No license for more than two courses"; }

    public static string SyncErrorNoSyncFileCreated { get => _language == "de" ? "Keine Datei zum Hochladen gefunden." : "No file for upload found"; }

    /// <summary>
    /// The German text adds the word Uhr after {0} inside the quotes, and the English one does not.
    /// A value of 14:30 reads "14:30 Uhr" in German but just "14:30" in English, so the argument
    /// should be a bare time without its own suffix.
    /// </summary>
    public static string SyncFileConfirmationMessage { get => _language == "de" ? "Möchtest du Daten vom \"{0} Uhr\" importieren? Dabei werden alle lokalen Daten überschrieben." : "Do you want to import data from \"{0}\"? This will overwrite your local data."; }

    /// <summary>
    /// {0} fills in the source the user would import from, in quotes. Because this is a title, the
    /// string carries no trailing explanation, unlike the confirmation message above.
    /// </summary>
    public static string SyncFileConfirmationTitle { get => _language == "de" ? "Von \"{0}\" importieren?" : "Synchronize from \"{0}\""; }
    public static string SyncImportFailedCaption { get => _language == "de" ? "Synchronisierung - Import fehlgeschlagen" : "Import not successfull"; }
    public static string SyncInProgressCaption { get => _language == "de" ? "Synchronisierung läuft..." : "Synchronization running..."; }
    public static string SyncLoginFailed { get => _language == "de" ? "Anmeldung fehlgeschlagen" : "Login failed"; }
    public static string SyncOpenSettings { get => _language == "de" ? "Einrichten..." : "Settings..."; }

    /// <summary>
    /// The string only formats what it is given and computes no percentage itself. {0} and {1} are
    /// counts and {2} is a percentage the caller has already worked out; for example, 3, 4 and 75
    /// give "3 of 4 synchronized - 75% complete."
    /// </summary>
    public static string SyncProgress { get => _language == "de" ? "{0} von {1} synchronisiert - {2}% fertig" : "{0} of {1} synchronized - {2}% complete."; }

    /// <summary>
    /// Carries a single count with no total or percentage, unlike the progress text above.
    /// </summary>
    public static string SyncProgressImprecise { get => _language == "de" ? "{0} synchronisiert" : "{0} synchronized"; }
    public static string SyncSettings { get => _language == "de" ? "Sichern/Synchr." : "Backup/Sync"; }
    public static string SyncSettingsPassword { get => _language == "de" ? "Passwort" : "Password"; }
    public static string SyncSettingsPasswordMissing { get => _language == "de" ? "Zum Synchronisieren wird ein Passwort benötigt." : "Please enter a password for synchronisation."; }
    public static string SyncSettingsPhone { get => _language == "de" ? "Sichern/Synchr." : "Backup/Sync"; }
    public static string SyncSettingsProvider { get => _language == "de" ? "Cloud-Dienst" : "Cloud-Provider"; }
    public static string SyncSettingsProviderHeaderText { get => _language == "de" ? "Wähle einen Cloud-Dienst über den die Daten verschlüsselt zu Deinen Endgeräten synchronisiert werden sollen." : "Choose a cloud provider which will be used to synchronize data encrypted between your devices."; }
    public static string SyncSettingsProviderPlaceholderText { get => _language == "de" ? "Dienst auswählen" : "Choose Provider"; }
    /// <summary>
    /// The SyncStep keys are status labels ending in an ellipsis. The order in which they are
    /// declared here says nothing about the order in which the steps run.
    /// </summary>
    public static string SyncStepCancel { get => _language == "de" ? "Wird abgebrochen..." : "Canceling..."; }
    public static string SyncStepCheckExistingFiles { get => _language == "de" ? "Auf neuere Daten prüfen..." : "Checking for newer data..."; }
    public static string SyncStepCheckLogin { get => _language == "de" ? "Anmeldung prüfen..." : "Check login..."; }
    public static string SyncStepCheckOrCreateFolders { get => _language == "de" ? "Ordner erzeugen..." : "Create folders..."; }
    public static string SyncStepCheckAvailableSpace { get => _language == "de" ? "Verfügbaren Speicherplatz ermitteln..." : "Check available space..."; }
    public static string SyncStepCompressData { get => _language == "de" ? "Daten komprimieren..." : "Compress data..."; }
    public static string SyncStepDecompressData { get => _language == "de" ? "Daten entpacken..." : "Decompress data..."; }
    public static string SyncStepDecryptData { get => _language == "de" ? "Daten entschlüsseln..." : "Decrypt data..."; }
    public static string SyncStepDetermineFiles { get => _language == "de" ? "Dateien ermitteln..." : "Determine files..."; }
    public static string SyncStepDetermineFolders { get => _language == "de" ? "Ordner ermitteln..." : "Determine folders..."; }
    public static string SyncStepDownload { get => _language == "de" ? "Herunterladen..." : "Download..."; }
    public static string SyncStepEncryptData { get => _language == "de" ? "Daten verschlüsseln..." : "EncryptData..."; }
    public static string SyncStepImportData { get => _language == "de" ? "Daten importieren..." : "Import data..."; }
    public static string SyncStepPerformLogin { get => _language == "de" ? "Anmeldung durchführen..." : "Logging in..."; }
    public static string SyncStepPrepareData { get => _language == "de" ? "Daten vorbereiten..." : "Prepare data..."; }
    public static string SyncStepUpload { get => _language == "de" ? "Hochladen..." : "Upload..."; }
    public static string SyncStepVerifyData { get => _language == "de" ? "Daten verifizieren..." : "Verify data..."; }
    public static string SyncUploadCanceledCaption { get => _language == "de" ? "Hochladen abgebrochen" : "Upload canceled"; }
    public static string SyncUploadFailedCaption { get => _language == "de" ? "Hochladen fehlgeschlagen" : "Uploading error"; }
    /// <summary>
    /// Caption paired with the invalid-model message below. The caption has no placeholder; the
    /// detail goes into the message.
    /// </summary>
    public static string SyncUploadModelInvalidCaption { get => _language == "de" ? "Upload nicht möglich - Datenfehler" : "Upload not possible - data error"; }

    /// <summary>
    /// The whole message is wrapped in escaped quotes, and \n\n puts a blank line between the
    /// explanation and {0}, which receives the data problem text.
    /// </summary>
    public static string SyncUploadModelInvalidMessage { get => _language == "de" ? "\"Folgender Fehler in den Daten muss korrigiert werden, bevor ein Upload möglich ist:\n\n {0}\"" : "\"You have to fix the following data problem before continuing:\n\n {0}\""; }
    public static string SyncUploadOverwriteConfirmationCaption { get => _language == "de" ? "Neuere Daten online gefunden" : "Newer data online found"; }

    /// <summary>
    /// {0} is the timestamp of the cloud data that would be overwritten. The German text also says
    /// where that data lives, and the English one does not.
    /// </summary>
    public static string SyncUploadOverwriteConfirmationMessage { get => _language == "de" ? "Sollen die Daten vom {0} in der Cloud überschrieben werden?" : "Do you want to overwrite your data from {0}?"; }
    public static string SyncUploadSuccessfulCaption { get => _language == "de" ? "Hochladen erfolgreich" : "Upload successful"; }

    public static string SyncUploadSuccessfulMessage { get => _language == "de" ? "Die Daten in der Cloud sind jetzt aktuell." : "Your online data is now up to date."; }
    /// <summary>
    /// Returns the same text regardless of _language, so the backup label does not change with the
    /// language setting.
    /// </summary>
    public static string TeacherStudioBackupFile { get => "TeacherStudio Backup"; }
    /// <summary>
    /// Fixed in both languages, since the German and English words are the same here.
    /// </summary>
    public static string Tests { get => "Tests"; }
    public static string ThisWeekAgenda { get => _language == "de" ? "Diese Woche" : "This week"; }
    public static string TimeFilter { get => _language == "de" ? "Zeitraum" : "Time range"; }

    public static string TimeFilter1Week { get => _language == "de" ? "1 Woche" : "1 week"; }

    public static string TimeFilter1Year { get => _language == "de" ? "1 Jahr" : "1 year"; }

    public static string TimeFilter2Weeks { get => _language == "de" ? "2 Wochen" : "2 weeks"; }

    /// <summary>
    /// Reads as three workdays, not three calendar days, in both languages.
    /// </summary>
    public static string TimeFilter3Days { get => _language == "de" ? "3 Werktage" : "3 workdays"; }

    /// <summary>
    /// The key name says 90 days, but the label text reads three months in both languages.
    /// </summary>
    public static string TimeFilter90Days { get => _language == "de" ? "3 Monate" : "3 months"; }

    public static string Title { get => _language == "de" ? "Titel" : "Title"; }

    /// <summary>
    /// This placeholder hint tells the user the field is required. The text only informs; it
    /// enforces nothing.
    /// </summary>
    public static string TitleWatermark { get => _language == "de" ? "Der Titel wird benötigt..." : "The title is required..."; }

    public static string Today { get => _language == "de" ? "Heute" : "Today"; }
    public static string Todo { get => _language == "de" ? "Aufgabenliste" : "Todo"; }
    public static string TodoListNoCourse { get => _language == "de" ? "Allgemeine Aufgabenliste" : "General todo"; }
    public static string Todos { get => _language == "de" ? "Aufgabenliste" : "Todos"; }
    /// <summary>
    /// \n breaks the hint into lines, one example task per line, to show the user that tasks are
    /// entered one per line.
    /// </summary>
    public static string TodosWatermark { get => _language == "de" ? "Aufgaben einfach hintereinander eingeben z.B.\nArbeitsblätter ausdrucken\nKlausuren einstecken\nTafelbild vorbereiten" : "\"Enter todos line by line e.g.\nPrint working sheet\nPack exams\nPrepare black board\""; }
    public static string Topic { get => _language == "de" ? "Thema" : "Topic"; }

    public static string TopicWatermark { get => _language == "de" ? "Thema der Unterrichtsstunde..." : "Topic of the lesson..."; }
    public static string UnknownName { get => _language == "de" ? "Unbekannt" : "Unknown"; }
    public static string Unpin { get => _language == "de" ? "Von Start lösen" : "Unpin"; }
    public static string UnseatedStudents { get => _language == "de" ? "Schüler ohne Sitz" : "Students without seat"; }
    public static string UnseatStudent { get => _language == "de" ? "Aus Sitzplan entfernen" : "Remove from seating plan"; }
    public static string UpdateHistory { get => _language == "de" ? "Was ist neu?" : "What's new?"; }
    /// <summary>
    /// \n splits the desktop rating prompt over two lines. The Android and iOS variants below are
    /// single-line keys chosen by separate property names, not by _language.
    /// </summary>
    public static string UpdateRatingAdvice { get => _language == "de" ? "Gefallen dir diese Verbesserungen?\nDann bewerte TeacherStudio im Microsoft Store!" : "Do you like these improvements?\nHead over to the Microsoft Store and rate TeacherStudio."; }
    public static string UpdateRatingAdviceAndroid { get => _language == "de" ? "Gefällt es? Dann bewerte TeacherStudio im Google Play Store!" : "Like it? Rate us in the Google Play Store!"; }

    public static string UpdateRatingAdviceiOS { get => _language == "de" ? "Gefällt es? Dann bewerte TeacherStudio im Apple App Store!" : "Like it? Rate us in the Apple App Store!"; }
    public static string Upload { get => _language == "de" ? "Hochladen" : "Upload"; }
    public static string UseCsvExport { get => _language == "de" ? "Als CSV exportieren" : "Export to CSV"; }

    public static string ValidationErrorStudentWithNameExists { get => _language == "de" ? "Es existiert bereits ein Schüler mit diesem Namen." : "There is already a student with this name."; }

    /// <summary>
    /// Pairs with the start-date error above: one reports a first day outside the course range, the
    /// other a last day outside it.
    /// </summary>
    public static string ValidUntilIsTooLateError { get => _language == "de" ? "Der letzte Tag des Termins muss sich im Kurszeitraum befinden." : "The end date has to be in the time range of the course."; }

    public static string VisitUsOnline { get => _language == "de" ? "Besuche uns online" : "Visit us online"; }

    public static string Weight { get => _language == "de" ? "Gewichtung" : "Weight"; }

    public static string Welcome { get => _language == "de" ? "Willkommen" : "Welcome"; }

    public static string WizardNext { get => _language == "de" ? "Weiter" : "Next"; }

    public static string WrittenExams { get => _language == "de" ? "Arbeiten" : "Written exam"; }

    public static string Yes { get => _language == "de" ? "Ja" : "Yes"; }
    public static string LoginPassword { get => _language == "de" ? "Login-Passwort" : "Login-Password"; }
    /// <summary>
    /// Describes the password asked for at app start. The startup prompt and the change-password
    /// fields below belong to the same group.
    /// </summary>
    public static string LoginPasswordDescription { get => _language == "de" ? "Dieses Passwort sichert die App beim Start vor unberechtigtem Zugriff ab." : "This password secures the app against malicious intent."; }
    public static string OldPassword { get => _language == "de" ? "Altes Passwort" : "Old password"; }
    public static string NewPassword { get => _language == "de" ? "Neues Passwort" : "New password"; }
    /// <summary>
    /// Confirmation field for the new password. Its text is what the mismatch message below refers
    /// to when the two entries differ.
    /// </summary>
    public static string NewPasswordConfirm { get => _language == "de" ? "Neues Passwort wiederholen" : "Repeat new password"; }

    public static string ProtectStartup { get => _language == "de" ? "Bei Start nach Passwort fragen" : "Ask for password on startup"; }
    public static string ChangePassword { get => _language == "de" ? "Passwort ändern" : "Change password"; }
    /// <summary>
    /// The message states that the two entered passwords differ; the comparison itself is made by
    /// whichever caller shows this text.
    /// </summary>
    public static string PasswordsDontMatch { get => _language == "de" ? "Die eingegeben Passwörter unterscheiden sich." : "The entered passwords don't match."; }
    public static string WrongPasswordTitle { get => _language == "de" ? "Falsches Passwort" : "Wrong Password"; }

    /// <summary>
    /// Shown alongside the wrong-password title above. Neither string carries a placeholder, so it
    /// can be displayed without formatting.
    /// </summary>
    public static string WrongPasswordMessage { get => _language == "de" ? "Du hast das falsche Passwort eingegeben." : "You entered the wrong password."; }
}

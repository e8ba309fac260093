namespace DrateTo.TeacherStudio.Localization {
    public partial class ResourcesInstance {
        
        
        /// <summary>
        ///   Looks up a localized string similar to Entfernt alle Demokurse und -schüler. Manuell angelegte Kurse und weitere Daten bleiben dabei erhalten..
        /// </summary>
        public string RemoveDemoDataDescription {
            get {
                if(_language == "de")
                    return "Entfernt alle Demokurse und -schüler. Manuell angelegte Kurse und weitere Daten bleiben dabei erhalten.";
                else
                    return "Removes all demo courses and students. All additional data which has been entered manually is preserved.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note entfernen.
        /// </summary>
        public string RemoveGrade {
            get {
                if(_language == "de")
                    return "Note entfernen";
                else
                    return "Remove grade";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note löschen.
        /// </summary>
        public string RemoveGradeHeader {
            get {
                if(_language == "de")
                    return "Note löschen";
                else
                    return "Delete grade";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Note wird entfernt..
        /// </summary>
        public string RemoveGradeMessage {
            get {
                if(_language == "de")
                    return "Die Note wird entfernt.";
                else
                    return "The grade will be removed.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kategorie löschen.
        /// </summary>
        public string RemoveGradingCriteriaHeader {
            get {
                if(_language == "de")
                    return "Kategorie löschen";
                else
                    return "Delete category";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; wird unwiderruflich gelöscht..
        /// </summary>
        public string RemoveGradingCriteriaMessage {
            get {
                if(_language == "de")
                    return "\"{0}\" wird unwiderruflich gelöscht.";
                else
                    return "\"{0}\" will be deleted permanently.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note berechnen lassen.
        /// </summary>
        public string RemoveOverwrittenGrade {
            get {
                if(_language == "de")
                    return "Note berechnen lassen";
                else
                    return "Calculate grade";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die pädagogische Note wird entfernt, so dass die Note wieder berechnet wird..
        /// </summary>
        public string RemoveOverwrittenGradeMessage {
            get {
                if(_language == "de")
                    return "Die pädagogische Note wird entfernt, so dass die Note wieder berechnet wird.";
                else
                    return "The pedagogic grade will be removed and the grade calculated.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aus Kurs/Klasse entfernen.
        /// </summary>
        public string RemoveStudentFromCourse {
            get {
                if(_language == "de")
                    return "Aus Kurs/Klasse entfernen";
                else
                    return "Remove from course/class";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schüler entfernen.
        /// </summary>
        public string RemoveStudentFromCourseHeader {
            get {
                if(_language == "de")
                    return "Schüler entfernen";
                else
                    return "Remove student";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Schüler wird unwiderruflich aus Kurs/Klasse {0} gelöscht..
        /// </summary>
        public string RemoveStudentMessage {
            get {
                if(_language == "de")
                    return "Der Schüler wird unwiderruflich aus Kurs/Klasse {0} gelöscht.";
                else
                    return "The student will be deleted from course/class {0} permanently.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soll &quot;{0}&quot; aus Kurs/Klasse &quot;{1}&quot; entfernt werden?.
        /// </summary>
        public string RemoveStundentFromCourse {
            get {
                if(_language == "de")
                    return "Soll \"{0}\" aus Kurs/Klasse \"{1}\" entfernt werden?";
                else
                    return "Do you want to remove \"{0}\" from course/class \"{1}\"?";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E.
        /// </summary>
        public string ReportAttendanceAcronymExcused {
            get {
                if(_language == "de")
                    return "E";
                else
                    return "E";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to V.
        /// </summary>
        public string ReportAttendanceAcronymLate {
            get {
                if(_language == "de")
                    return "V";
                else
                    return "L";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to VE.
        /// </summary>
        public string ReportAttendanceAcronymLateExcused {
            get {
                if(_language == "de")
                    return "VE";
                else
                    return "LE";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to F.
        /// </summary>
        public string ReportAttendanceAcronymMissing {
            get {
                if(_language == "de")
                    return "F";
                else
                    return "A";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H.
        /// </summary>
        public string ReportAttendanceAcronymNoHomework {
            get {
                if(_language == "de")
                    return "H";
                return "H";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to M.
        /// </summary>
        public string ReportAttendanceAcronymNoMaterial {
            get {
                if(_language == "de")
                    return "M";
                return "M";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legende: F - Fehlt, E - Entschuldigt, V - Verspätet, VE - Verspätet entschuldigt, H - keine Hausarbeiten, M - kein Material.
        /// </summary>
        public string ReportAttendanceLegend {
            get {
                if(_language == "de")
                    return "Legende: F - Fehlt, E - Entschuldigt, V - Verspätet, VE - Verspätet entschuldigt, H - keine Hausarbeiten, M - kein Material";
                else
                    return "Legend: A - Absent, E - Excused, L - Late, LE - Late excused, H - no Homework, M - no Material";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erfordert Neustart.
        /// </summary>
        public string RequiresRestart {
            get {
                if(_language == "de")
                    return "Erfordert Neustart";
                else
                    return "Requires restart";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Termin verschieben.
        /// </summary>
        public string Reschedule {
            get {
                if(_language == "de")
                    return "Termin verschieben";
                else
                    return "Reschedule";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folgende Stunden verschieben.
        /// </summary>
        public string RescheduleAll {
            get {
                if(_language == "de")
                    return "Folgende Stunden verschieben";
                else
                    return "Move following lessons";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Termin verschieben.
        /// </summary>
        public string RescheduleAppointment {
            get {
                if(_language == "de")
                    return "Termin verschieben";
                else
                    return "Reschedule appointment";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bearbeiten/Verschieben.
        /// </summary>
        public string RescheduleLesson {
            get {
                if(_language == "de")
                    return "Bearbeiten/Verschieben";
                else
                    return "Reschedule this lesson";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import nicht erfolgreich.
        /// </summary>
        public string RestoreBackupDecryptionNotPossibleCaption {
            get {
                if(_language == "de")
                    return "Import nicht erfolgreich";
                else
                    return "Import failed";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Überprüfe das eingegebene Passwort für Synchronisierung/Sicherung.
        /// </summary>
        public string RestoreBackupDecryptionNotPossibleMessage {
            get {
                if(_language == "de")
                    return "Überprüfe das eingegebene Passwort für Synchronisierung/Sicherung";
                else
                    return "Check your password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wiederherstellen fehlgeschlagen.
        /// </summary>
        public string RestoreFailed {
            get {
                if(_language == "de")
                    return "Wiederherstellen fehlgeschlagen";
                else
                    return "Restore failed";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sicherung wurde wiederhergestellt.
        /// </summary>
        public string RestoreSuccessfull {
            get {
                if(_language == "de")
                    return "Sicherung wurde wiederhergestellt";
                else
                    return "Backup has been restored";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronisierung nicht erfolgreich.
        /// </summary>
        public string RestoreSyncDecryptionNotPossibleCaption {
            get {
                if(_language == "de")
                    return "Synchronisierung nicht erfolgreich";
                else
                    return "Synchronization failed";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Überprüfe das eingegebene Passwort für Synchronisierung/Sicherung.
        /// </summary>
        public string RestoreSyncDecryptionNotPossibleMessage {
            get {
                if(_language == "de")
                    return "Überprüfe das eingegebene Passwort für Synchronisierung/Sicherung";
                else
                    return "Check your password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Datenmodell-Diskrepanz.
        /// </summary>
        public string RestoreSyncNotPossibleWrongDataModelVersionCaption {
            get {
                if(_language == "de")
                    return "Datenmodell-Diskrepanz";
                else
                    return "Datamodel-Mismatch";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte aktualisiere TeacherStudio.
        /// </summary>
        public string RestoreSyncNotPossibleWrongDataModelVersionMessage {
            get {
                if(_language == "de")
                    return "Bitte aktualisiere TeacherStudio";
                else
                    return "You need a newer version of TeacherStudio.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protokoll-Diskrepanz.
        /// </summary>
        public string RestoreSyncNotPossibleWrongProtocolVersionCaption {
            get {
                if(_language == "de")
                    return "Protokoll-Diskrepanz";
                else
                    return "Protocol-Mismatch";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bitte aktualisiere TeacherStudio.
        /// </summary>
        public string RestoreSyncNotPossibleWrongProtocolVersionMessage {
            get {
                if(_language == "de")
                    return "Bitte aktualisiere TeacherStudio";
                else
                    return "You need a newer version of TeacherStudio.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speichern.
        /// </summary>
        public string Save {
            get {
                if(_language == "de")
                    return "Speichern";
                else
                    return "Save";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speichern unter....
        /// </summary>
        public string SaveAs {
            get {
                if(_language == "de")
                    return "Speichern unter...";
                else
                    return "Save as...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kalender.
        /// </summary>
        public string Schedule {
            get {
                if(_language == "de")
                    return "Kalender";
                else
                    return "Schedule";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kalenderoptionen.
        /// </summary>
        public string ScheduleOptions {
            get {
                if(_language == "de")
                    return "Kalenderoptionen";
                else
                    return "Schedule options";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Letzte Stunde.
        /// </summary>
        public string ScheduleWorkEndHour {
            get {
                if(_language == "de")
                    return "Letzte Stunde";
                else
                    return "Last hour";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erste Stunde.
        /// </summary>
        public string ScheduleWorkStartHour {
            get {
                if(_language == "de")
                    return "Erste Stunde";
                else
                    return "First hour";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nach Namen suchen....
        /// </summary>
        public string SearchStudentNameWatermark {
            get {
                if(_language == "de")
                    return "Nach Namen suchen...";
                else
                    return "Search by name...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suchen.
        /// </summary>
        public string SearchTitle {
            get {
                if(_language == "de")
                    return "Suchen";
                else
                    return "Search";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sitzplan.
        /// </summary>
        public string SeatedStudents {
            get {
                if(_language == "de")
                    return "Sitzplan";
                else
                    return "Seating plan";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hinsetzen.
        /// </summary>
        public string SeatStudent {
            get {
                if(_language == "de")
                    return "Hinsetzen";
                else
                    return "Seat";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alle.
        /// </summary>
        public string SelectAll {
            get {
                if(_language == "de")
                    return "Alle";
                else
                    return "All";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Email enthält eine verschlüsselte TeacherStudio-Sicherung. Diese Datei kann auf einem anderen Gerät mit TeacherStudio importiert werden..
        /// </summary>
        public string SendBackupMailBody {
            get {
                if(_language == "de")
                    return "Diese Email enthält eine verschlüsselte TeacherStudio-Sicherung. Diese Datei kann auf einem anderen Gerät mit TeacherStudio importiert werden.";
                else
                    return "This email contains a TeacherStudio backup. This backup can be imported on another device with TeacherStudio.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E-Mail versenden.
        /// </summary>
        public string SendEmail {
            get {
                if(_language == "de")
                    return "E-Mail versenden";
                else
                    return "Send Email";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mailversand nicht möglich.
        /// </summary>
        public string SendingOfMailNotPossible {
            get {
                if(_language == "de")
                    return "Mailversand nicht möglich";
                else
                    return "Sending of mail not possible";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mail an alle Schüler.
        /// </summary>
        public string SendMailToCourse {
            get {
                if(_language == "de")
                    return "Mail an alle Schüler";
                else
                    return "Send mail to all students";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einstellungen.
        /// </summary>
        public string Settings {
            get {
                if(_language == "de")
                    return "Einstellungen";
                else
                    return "Settings";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einzelnoten anzeigen.
        /// </summary>
        public string SettingsShowAllGrades {
            get {
                if(_language == "de")
                    return "Einzelnoten anzeigen";
                else
                    return "Show all grades";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einzelnoten anzeigen/ausblenden.
        /// </summary>
        public string SettingsShowHideAllGrades {
            get {
                if(_language == "de")
                    return "Einzelnoten anzeigen/ausblenden";
                else
                    return "Show/hide all grades";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Du verwendest verschiedene Passwörter für Sicherungen und Synchronisierung. Ab sofort benötigst du nur noch ein Passwort für beides. Das Synchronisierungspasswort wird voreingestellt. Wenn du dies ändern möchtest oder ältere Sicherungen mit dem alten Passwort einspielen möchtest, kann dies in deinen Einstellungen angepasst werden..
        /// </summary>
        public string SettingsUpdateDifferentPasswordsMessage {
            get {
                if(_language == "de")
                    return "Du verwendest verschiedene Passwörter für Sicherungen und Synchronisierung. Ab sofort benötigst du nur noch ein Passwort für beides. Das Synchronisierungspasswort wird voreingestellt. Wenn du dies ändern möchtest oder ältere Sicherungen mit dem alten Passwort einspielen möchtest, kann dies in deinen Einstellungen angepasst werden.";
                else
                    return "You use different passwords for backups and synchronization. From now on there is only one password for backups and synchronization which is set to your former synchronization password. If you have to restore older backups you can easily change it again in the settings.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Password-Aktualisierung.
        /// </summary>
        public string SettingsUpdateDifferentPasswordsTitle {
            get {
                if(_language == "de")
                    return "Password-Aktualisierung";
                else
                    return "Password update";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Termin anzeigen.
        /// </summary>
        public string ShowAppointment {
            get {
                if(_language == "de")
                    return "Termin anzeigen";
                else
                    return "Show appointment";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Legende anzeigen.
        /// </summary>
        public string ShowAttendanceLegend {
            get {
                if(_language == "de")
                    return "Legende anzeigen";
                else
                    return "Show legend";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optionen anzeigen.
        /// </summary>
        public string ShowFurtherOptions {
            get {
                if(_language == "de")
                    return "Optionen anzeigen";
                else
                    return "Show options";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Druckvorschau.
        /// </summary>
        public string ShowPrintPreview {
            get {
                if(_language == "de")
                    return "Druckvorschau";
                else
                    return "Print preview";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Überspringen.
        /// </summary>
        public string SkipGrading {
            get {
                if(_language == "de")
                    return "Überspringen";
                else
                    return "Skip";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Soziale Netzwerke.
        /// </summary>
        public string SocialNetworks {
            get {
                if(_language == "de")
                    return "Soziale Netzwerke";
                else
                    return "Social Networks";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Du findest uns auf folgenden sozialen Netzwerken. Wir freuen uns über jedes Like, jedes Plus und jeden Follower. So bist du immer informiert..
        /// </summary>
        public string SocialNetworksText {
            get {
                if(_language == "de")
                    return "Du findest uns auf folgenden sozialen Netzwerken. Wir freuen uns über jedes Like, jedes Plus und jeden Follower. So bist du immer informiert.";
                else
                    return "We are active on the following social networks. Stay up do date and help us out by giving us a like, a plus or becoming our follower.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der erste Tag des Termins muss sich im Kurszeitraum befinden..
        /// </summary>
        public string StartsAtIsTooEarlyError {
            get {
                if(_language == "de")
                    return "Der erste Tag des Termins muss sich im Kurszeitraum befinden.";
                else
                    return "The start date has to be in the time range of the course.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schüler.
        /// </summary>
        public string Student {
            get {
                if(_language == "de")
                    return "Schüler";
                else
                    return "Student";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allgemeine Bemerkungen.
        /// </summary>
        public string StudentGeneralRemarks {
            get {
                if(_language == "de")
                    return "Allgemeine Bemerkungen";
                else
                    return "General remarks";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkungen zum Kurs.
        /// </summary>
        public string StudentCourseRemarks {
            get {
                if(_language == "de")
                    return "Bemerkungen zum Kurs";
                else
                    return "Remarks regarding this course";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notenstand.
        /// </summary>
        public string StudentGrades {
            get {
                if(_language == "de")
                    return "Notenstand";
                else
                    return "Grades";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Übersicht.
        /// </summary>
        public string StudentGradesRemarks {
            get {
                if(_language == "de")
                    return "Übersicht";
                else
                    return "Grades/Remarks";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kennung.
        /// </summary>
        public string StudentID {
            get {
                if(_language == "de")
                    return "Kennung";
                else
                    return "ID";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bemerkungen zu Unterrichtsstunden.
        /// </summary>
        public string StudentLessonRemarks {
            get {
                if(_language == "de")
                    return "Bemerkungen zu Unterrichtsstunden";
                else
                    return "Remarks in lessons";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Übersicht.
        /// </summary>
        public string StudentRemarks {
            get {
                if(_language == "de")
                    return "Übersicht";
                else
                    return "Overview";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schüler.
        /// </summary>
        public string Students {
            get {
                if(_language == "de")
                    return "Schüler";
                else
                    return "Students";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} von {1} Schülern benotet.
        /// </summary>
        public string StudentsAlreadyGraded {
            get {
                if(_language == "de")
                    return "{0} von {1} Schülern benotet";
                else
                    return "{0} of {1} students graded";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; hat nicht in &quot;{1}&quot; teilgenommen..
        /// </summary>
        public string StundentIsNotMemberInCourseTermMessage {
            get {
                if(_language == "de")
                    return "\"{0}\" hat nicht in \"{1}\" teilgenommen.";
                else
                    return "\"{0}\" has not attended \"{1}\".";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schüler nicht gefunden.
        /// </summary>
        public string StundentIsNotMemberInCourseTermTitle {
            get {
                if(_language == "de")
                    return "Schüler nicht gefunden";
                else
                    return "Student not found";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schüler.
        /// </summary>
        public string StudentsPerformance {
            get {
                if(_language == "de")
                    return "Schüler";
                else
                    return "Students";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronisierung.
        /// </summary>
        public string Sync {
            get {
                if(_language == "de")
                    return "Synchronisierung";
                else
                    return "Sync";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sichern/Synchr..
        /// </summary>
        public string SyncButton {
            get {
                if(_language == "de")
                    return "Sichern/Synchr.";
                else
                    return "Backup/Sync";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mehrere Geräte können bequem mithilfe eines Cloud-Dienstleister synchronisiert werden. Sollte dies aus datenschutzrechtlichen Gründen nicht möglich sein, können die Sicherungen manuell z.B. per Bluetooth zwischen den Geräten ausgetauscht werden.
        ///.
        /// </summary>
        public string SyncDescription {
            get {
                if(_language == "de")
                    return "Mehrere Geräte können bequem mithilfe eines Cloud-Dienstleister synchronisiert werden. Sollte dies aus datenschutzrechtlichen Gründen nicht möglich sein, können die Sicherungen manuell z.B. per Bluetooth zwischen den Geräten ausgetauscht werden.";
                else
                    return "Multiple devices can be synchronized easily by using a cloud provider. If this is not possible due to data privacy concerns the synchronization can be executed manally by transferring backups between devices.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Herunterladen abgebrochen.
        /// </summary>
        public string SyncDownloadCanceledCaption {
            get {
                if(_language == "de")
                    return "Herunterladen abgebrochen";
                else
                    return "Download canceled";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download fehlgeschlagen.
        /// </summary>
        public string SyncDownloadFailedCaption {
            get {
                if(_language == "de")
                    return "Download fehlgeschlagen";
                else
                    return "Download failed";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Herunterladen erfolgreich.
        /// </summary>
        public string SyncDownloadSuccessfulCaption {
            get {
                if(_language == "de")
                    return "Herunterladen erfolgreich";
                else
                    return "Download successful";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die lokalen Daten sind jetzt aktuell..
        /// </summary>
        public string SyncDownloadSuccessfulMessage {
            get {
                if(_language == "de")
                    return "Die lokalen Daten sind jetzt aktuell.";
                else
                    return "Your local data is now up to date.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ungültige Daten: &quot;{0}&quot; : &quot;{1}&quot;.
        /// </summary>
        public string SyncErrorDataNotValid {
            get {
                if(_language == "de")
                    return "Ungültige Daten: \"{0}\" : \"{1}\"";
                else
                    return "Invalid data: \"{0}\" : \"{1}\"";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zeile.
        /// </summary>
        public string SyncErrorLine {
            get {
                if(_language == "de")
                    return "Zeile";
                else
                    return "Line";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Dateien gefunden.
        /// </summary>
        public string SyncErrorNoDataMessage {
            get {
                if(_language == "de")
                    return "Keine Dateien gefunden";
                else
                    return "No files to download found";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;Unbegrenzte Kurse&quot; nicht erworben.
        /// </summary>
        public string SyncErrorNoLicense {
            get {
                if(_language == "de")
                    return "\"Unbegrenzte Kurse\" nicht erworben";
                else
                    return "No license for more than two courses";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keine Datei zum Hochladen gefunden..
        /// </summary>
        public string SyncErrorNoSyncFileCreated {
            get {
                if(_language == "de")
                    return "Keine Datei zum Hochladen gefunden.";
                else
                    return "No file for upload found";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Möchtest du Daten vom &quot;{0} Uhr&quot; importieren? Dabei werden alle lokalen Daten überschrieben..
        /// </summary>
        public string SyncFileConfirmationMessage {
            get {
                if(_language == "de")
                    return "Möchtest du Daten vom \"{0} Uhr\" importieren? Dabei werden alle lokalen Daten überschrieben.";
                else
                    return "Do you want to import data from \"{0}\"? This will overwrite your local data.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Von &quot;{0}&quot; importieren?.
        /// </summary>
        public string SyncFileConfirmationTitle {
            get {
                if(_language == "de")
                    return "Von \"{0}\" importieren?";
                else
                    return "Synchronize from \"{0}\"";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronisierung - Import fehlgeschlagen.
        /// </summary>
        public string SyncImportFailedCaption {
            get {
                if(_language == "de")
                    return "Synchronisierung - Import fehlgeschlagen";
                else
                    return "Import not successfull";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synchronisierung läuft....
        /// </summary>
        public string SyncInProgressCaption {
            get {
                if(_language == "de")
                    return "Synchronisierung läuft...";
                else
                    return "Synchronization running...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anmeldung fehlgeschlagen.
        /// </summary>
        public string SyncLoginFailed {
            get {
                if(_language == "de")
                    return "Anmeldung fehlgeschlagen";
                else
                    return "Login failed";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Einrichten....
        /// </summary>
        public string SyncOpenSettings {
            get {
                if(_language == "de")
                    return "Einrichten...";
                else
                    return "Settings...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} von {1} synchronisiert - {2}% fertig..
        /// </summary>
        public string SyncProgress {
            get {
                if(_language == "de")
                    return "{0} von {1} synchronisiert - {2}% fertig";
                else
                    return "{0} of {1} synchronized - {2}% complete.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} synchronisiert.
        /// </summary>
        public string SyncProgressImprecise {
            get {
                if(_language == "de")
                    return "{0} synchronisiert";
                else
                    return "{0} synchronized";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sichern/Synchr..
        /// </summary>
        public string SyncSettings {
            get {
                if(_language == "de")
                    return "Sichern/Synchr.";
                else
                    return "Backup/Sync";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwort.
        /// </summary>
        public string SyncSettingsPassword {
            get {
                if(_language == "de")
                    return "Passwort";
                else
                    return "Password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zum Synchronisieren wird ein Passwort benötigt..
        /// </summary>
        public string SyncSettingsPasswordMissing {
            get {
                if(_language == "de")
                    return "Zum Synchronisieren wird ein Passwort benötigt.";
                else
                    return "Please enter a password for synchronisation.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sichern/Synchr..
        /// </summary>
        public string SyncSettingsPhone {
            get {
                if(_language == "de")
                    return "Sichern/Synchr.";
                else
                    return "Backup/Sync";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cloud-Dienst.
        /// </summary>
        public string SyncSettingsProvider {
            get {
                if(_language == "de")
                    return "Cloud-Dienst";
                else
                    return "Cloud-Provider";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wähle einen Cloud-Dienst über den die Daten verschlüsselt zu Deinen Endgeräten synchronisiert werden sollen..
        /// </summary>
        public string SyncSettingsProviderHeaderText {
            get {
                if(_language == "de")
                    return "Wähle einen Cloud-Dienst über den die Daten verschlüsselt zu Deinen Endgeräten synchronisiert werden sollen.";
                else
                    return "Choose a cloud provider which will be used to synchronize data encrypted between your devices.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dienst auswählen.
        /// </summary>
        public string SyncSettingsProviderPlaceholderText {
            get {
                if(_language == "de")
                    return "Dienst auswählen";
                else
                    return "Choose Provider";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wird abgebrochen....
        /// </summary>
        public string SyncStepCancel {
            get {
                if(_language == "de")
                    return "Wird abgebrochen...";
                else
                    return "Canceling...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auf neuere Daten prüfen....
        /// </summary>
        public string SyncStepCheckExistingFiles {
            get {
                if(_language == "de")
                    return "Auf neuere Daten prüfen...";
                else
                    return "Checking for newer data...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anmeldung prüfen....
        /// </summary>
        public string SyncStepCheckLogin {
            get {
                if(_language == "de")
                    return "Anmeldung prüfen...";
                else
                    return "Check login...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ordner erzeugen....
        /// </summary>
        public string SyncStepCheckOrCreateFolders {
            get {
                if(_language == "de")
                    return "Ordner erzeugen...";
                else
                    return "Create folders...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verfügbaren Speicherplatz ermitteln....
        /// </summary>
        public string SyncStepCheckAvailableSpace {
            get {
                if(_language == "de")
                    return "Verfügbaren Speicherplatz ermitteln...";
                else
                    return "Check available space...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten komprimieren....
        /// </summary>
        public string SyncStepCompressData {
            get {
                if(_language == "de")
                    return "Daten komprimieren...";
                else
                    return "Compress data...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten entpacken....
        /// </summary>
        public string SyncStepDecompressData {
            get {
                if(_language == "de")
                    return "Daten entpacken...";
                else
                    return "Decompress data...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten entschlüsseln....
        /// </summary>
        public string SyncStepDecryptData {
            get {
                if(_language == "de")
                    return "Daten entschlüsseln...";
                else
                    return "Decrypt data...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dateien ermitteln....
        /// </summary>
        public string SyncStepDetermineFiles {
            get {
                if(_language == "de")
                    return "Dateien ermitteln...";
                else
                    return "Determine files...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ordner ermitteln....
        /// </summary>
        public string SyncStepDetermineFolders {
            get {
                if(_language == "de")
                    return "Ordner ermitteln...";
                else
                    return "Determine folders...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Herunterladen....
        /// </summary>
        public string SyncStepDownload {
            get {
                if(_language == "de")
                    return "Herunterladen...";
                else
                    return "Download...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten verschlüsseln....
        /// </summary>
        public string SyncStepEncryptData {
            get {
                if(_language == "de")
                    return "Daten verschlüsseln...";
                else
                    return "EncryptData...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten importieren....
        /// </summary>
        public string SyncStepImportData {
            get {
                if(_language == "de")
                    return "Daten importieren...";
                else
                    return "Import data...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anmeldung durchführen....
        /// </summary>
        public string SyncStepPerformLogin {
            get {
                if(_language == "de")
                    return "Anmeldung durchführen...";
                else
                    return "Logging in...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten vorbereiten....
        /// </summary>
        public string SyncStepPrepareData {
            get {
                if(_language == "de")
                    return "Daten vorbereiten...";
                else
                    return "Prepare data...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hochladen....
        /// </summary>
        public string SyncStepUpload {
            get {
                if(_language == "de")
                    return "Hochladen...";
                else
                    return "Upload...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daten verifizieren....
        /// </summary>
        public string SyncStepVerifyData {
            get {
                if(_language == "de")
                    return "Daten verifizieren...";
                else
                    return "Verify data...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hochladen abgebrochen.
        /// </summary>
        public string SyncUploadCanceledCaption {
            get {
                if(_language == "de")
                    return "Hochladen abgebrochen";
                else
                    return "Upload canceled";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hochladen fehlgeschlagen.
        /// </summary>
        public string SyncUploadFailedCaption {
            get {
                if(_language == "de")
                    return "Hochladen fehlgeschlagen";
                else
                    return "Uploading error";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload nicht möglich - Datenfehler.
        /// </summary>
        public string SyncUploadModelInvalidCaption {
            get {
                if(_language == "de")
                    return "Upload nicht möglich - Datenfehler";
                else
                    return "Upload not possible - data error";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;Folgender Fehler in den Daten muss korrigiert werden, bevor ein Upload möglich ist:
        ///
        /// {0}&quot;.
        /// </summary>
        public string SyncUploadModelInvalidMessage {
            get {
                if(_language == "de")
                    return "\"Folgender Fehler in den Daten muss korrigiert werden, bevor ein Upload möglich ist:\n\n {0}\"";
                else
                    return "\"You have to fix the following data problem before continuing:\n\n {0}\"";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neuere Daten online gefunden.
        /// </summary>
        public string SyncUploadOverwriteConfirmationCaption {
            get {
                if(_language == "de")
                    return "Neuere Daten online gefunden";
                else
                    return "Newer data online found";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sollen die Daten vom {0} in der Cloud überschrieben werden?.
        /// </summary>
        public string SyncUploadOverwriteConfirmationMessage {
            get {
                if(_language == "de")
                    return "Sollen die Daten vom {0} in der Cloud überschrieben werden?";
                else
                    return "Do you want to overwrite your data from {0}?";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hochladen erfolgreich.
        /// </summary>
        public string SyncUploadSuccessfulCaption {
            get {
                if(_language == "de")
                    return "Hochladen erfolgreich";
                else
                    return "Upload successful";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die Daten in der Cloud sind jetzt aktuell..
        /// </summary>
        public string SyncUploadSuccessfulMessage {
            get {
                if(_language == "de")
                    return "Die Daten in der Cloud sind jetzt aktuell.";
                else
                    return "Your online data is now up to date.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TeacherStudio Backup.
        /// </summary>
        public string TeacherStudioBackupFile {
            get {
                if(_language == "de")
                    return "TeacherStudio Backup";
                return "TeacherStudio Backup";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tests.
        /// </summary>
        public string Tests {
            get {
                if(_language == "de")
                    return "Tests";
                return "Tests";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diese Woche.
        /// </summary>
        public string ThisWeekAgenda {
            get {
                if(_language == "de")
                    return "Diese Woche";
                else
                    return "This week";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zeitraum.
        /// </summary>
        public string TimeFilter {
            get {
                if(_language == "de")
                    return "Zeitraum";
                else
                    return "Time range";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 Woche.
        /// </summary>
        public string TimeFilter1Week {
            get {
                if(_language == "de")
                    return "1 Woche";
                else
                    return "1 week";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 Jahr.
        /// </summary>
        public string TimeFilter1Year {
            get {
                if(_language == "de")
                    return "1 Jahr";
                else
                    return "1 year";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2 Wochen.
        /// </summary>
        public string TimeFilter2Weeks {
            get {
                if(_language == "de")
                    return "2 Wochen";
                else
                    return "2 weeks";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3 Werktage.
        /// </summary>
        public string TimeFilter3Days {
            get {
                if(_language == "de")
                    return "3 Werktage";
                else
                    return "3 workdays";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 3 Monate.
        /// </summary>
        public string TimeFilter90Days {
            get {
                if(_language == "de")
                    return "3 Monate";
                else
                    return "3 months";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Titel.
        /// </summary>
        public string Title {
            get {
                if(_language == "de")
                    return "Titel";
                else
                    return "Title";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der Titel wird benötigt....
        /// </summary>
        public string TitleWatermark {
            get {
                if(_language == "de")
                    return "Der Titel wird benötigt...";
                else
                    return "The title is required...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heute.
        /// </summary>
        public string Today {
            get {
                if(_language == "de")
                    return "Heute";
                else
                    return "Today";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aufgabenliste.
        /// </summary>
        public string Todo {
            get {
                if(_language == "de")
                    return "Aufgabenliste";
                else
                    return "Todo";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allgemeine Aufgabenliste.
        /// </summary>
        public string TodoListNoCourse {
            get {
                if(_language == "de")
                    return "Allgemeine Aufgabenliste";
                else
                    return "General todo";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aufgabenliste.
        /// </summary>
        public string Todos {
            get {
                if(_language == "de")
                    return "Aufgabenliste";
                else
                    return "Todos";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aufgaben einfach hintereinander eingeben z.B.
        ///Arbeitsblätter ausdrucken
        ///Klausuren einstecken
        ///Tafelbild vorbereiten.
        /// </summary>
        public string TodosWatermark {
            get {
                if(_language == "de")
                    return "Aufgaben einfach hintereinander eingeben z.B.\nArbeitsblätter ausdrucken\nKlausuren einstecken\nTafelbild vorbereiten";
                else
                    return "\"Enter todos line by line e.g.\nPrint working sheet\nPack exams\nPrepare black board\"";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thema.
        /// </summary>
        public string Topic {
            get {
                if(_language == "de")
                    return "Thema";
                else
                    return "Topic";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thema der Unterrichtsstunde....
        /// </summary>
        public string TopicWatermark {
            get {
                if(_language == "de")
                    return "Thema der Unterrichtsstunde...";
                else
                    return "Topic of the lesson...";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unbekannt.
        /// </summary>
        public string UnknownName {
            get {
                if(_language == "de")
                    return "Unbekannt";
                else
                    return "Unknown";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Von Start lösen.
        /// </summary>
        public string Unpin {
            get {
                if(_language == "de")
                    return "Von Start lösen";
                else
                    return "Unpin";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schüler ohne Sitz.
        /// </summary>
        public string UnseatedStudents {
            get {
                if(_language == "de")
                    return "Schüler ohne Sitz";
                else
                    return "Students without seat";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aus Sitzplan entfernen.
        /// </summary>
        public string UnseatStudent {
            get {
                if(_language == "de")
                    return "Aus Sitzplan entfernen";
                else
                    return "Remove from seating plan";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Was ist neu?.
        /// </summary>
        public string UpdateHistory {
            get {
                if(_language == "de")
                    return "Was ist neu?";
                else
                    return "What's new?";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gefallen dir diese Verbesserungen?
        ///Dann bewerte TeacherStudio im Microsoft Store!.
        /// </summary>
        public string UpdateRatingAdvice {
            get {
                if(_language == "de")
                    return "Gefallen dir diese Verbesserungen?\nDann bewerte TeacherStudio im Microsoft Store!";
                else
                    return "Do you like these improvements?\nHead over to the Microsoft Store and rate TeacherStudio.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gefällt es? Dann bewerte TeacherStudio im Google Play Store!.
        /// </summary>
        public string UpdateRatingAdviceAndroid {
            get {
                if(_language == "de")
                    return "Gefällt es? Dann bewerte TeacherStudio im Google Play Store!";
                else
                    return "Like it? Rate us in the Google Play Store!";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gefällt es? Dann bewerte TeacherStudio im Apple App Store!.
        /// </summary>
        public string UpdateRatingAdviceiOS {
            get {
                if(_language == "de")
                    return "Gefällt es? Dann bewerte TeacherStudio im Apple App Store!";
                else
                    return "Like it? Rate us in the Apple App Store!";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hochladen.
        /// </summary>
        public string Upload {
            get {
                if(_language == "de")
                    return "Hochladen";
                else
                    return "Upload";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Als CSV exportieren.
        /// </summary>
        public string UseCsvExport {
            get {
                if(_language == "de")
                    return "Als CSV exportieren";
                else
                    return "Export to CSV";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es existiert bereits ein Schüler mit diesem Namen..
        /// </summary>
        public string ValidationErrorStudentWithNameExists {
            get {
                if(_language == "de")
                    return "Es existiert bereits ein Schüler mit diesem Namen.";
                else
                    return "There is already a student with this name.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Der letzte Tag des Termins muss sich im Kurszeitraum befinden..
        /// </summary>
        public string ValidUntilIsTooLateError {
            get {
                if(_language == "de")
                    return "Der letzte Tag des Termins muss sich im Kurszeitraum befinden.";
                else
                    return "The end date has to be in the time range of the course.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Besuche uns online.
        /// </summary>
        public string VisitUsOnline {
            get {
                if(_language == "de")
                    return "Besuche uns online";
                else
                    return "Visit us online";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gewichtung.
        /// </summary>
        public string Weight {
            get {
                if(_language == "de")
                    return "Gewichtung";
                else
                    return "Weight";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Willkommen.
        /// </summary>
        public string Welcome {
            get {
                if(_language == "de")
                    return "Willkommen";
                else
                    return "Welcome";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weiter.
        /// </summary>
        public string WizardNext {
            get {
                if(_language == "de")
                    return "Weiter";
                else
                    return "Next";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arbeiten.
        /// </summary>
        public string WrittenExams {
            get {
                if(_language == "de")
                    return "Arbeiten";
                else
                    return "Written exam";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ja.
        /// </summary>
        public string Yes {
            get {
                if(_language == "de")
                    return "Ja";
                else
                    return "Yes";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login-Passwort.
        /// </summary>
        public string LoginPassword {
            get {
                if(_language == "de")
                    return "Login-Passwort";
                else
                    return "Login-Password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dieses Passwort sichert die App beim Start vor unberechtigtem Zugriff ab..
        /// </summary>
        public string LoginPasswordDescription {
            get {
                if(_language == "de")
                    return "Dieses Passwort sichert die App beim Start vor unberechtigtem Zugriff ab.";
                else
                    return "This password secures the app against malicious intent.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Altes Passwort.
        /// </summary>
        public string OldPassword {
            get {
                if(_language == "de")
                    return "Altes Passwort";
                else
                    return "Old password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neues Passwort.
        /// </summary>
        public string NewPassword {
            get {
                if(_language == "de")
                    return "Neues Passwort";
                else
                    return "New password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neues Passwort wiederholen.
        /// </summary>
        public string NewPasswordConfirm {
            get {
                if(_language == "de")
                    return "Neues Passwort wiederholen";
                else
                    return "Repeat new password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bei Start nach Passwort fragen.
        /// </summary>
        public string ProtectStartup {
            get {
                if(_language == "de")
                    return "Bei Start nach Passwort fragen";
                else
                    return "Ask for password on startup";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwort ändern.
        /// </summary>
        public string ChangePassword {
            get {
                if(_language == "de")
                    return "Passwort ändern";
                else
                    return "Change password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Die eingegeben Passwörter unterscheiden sich..
        /// </summary>
        public string PasswordsDontMatch {
            get {
                if(_language == "de")
                    return "Die eingegeben Passwörter unterscheiden sich.";
                else
                    return "The entered passwords don't match.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Falsches Passwort.
        /// </summary>
        public string WrongPasswordTitle {
            get {
                if(_language == "de")
                    return "Falsches Passwort";
                else
                    return "Wrong Password";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Du hast das falsche Passwort eingegeben..
        /// </summary>
        public string WrongPasswordMessage {
            get {
                if(_language == "de")
                    return "Du hast das falsche Passwort eingegeben.";
                else
                    return "You entered the wrong password.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Passwort zum Entsperren eingeben.
        /// </summary>
        public string UnlockPasswordWatermark {
            get {
                if(_language == "de")
                    return "Passwort zum Entsperren eingeben";
                else
                    return "Enter password to unlock.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entsperren.
        /// </summary>
        public string Unlock {
            get {
                if(_language == "de")
                    return "Entsperren";
                else
                    return "Unlock";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Programmstart.
        /// </summary>
        public string Startup {
            get {
                if(_language == "de")
                    return "Programmstart";
                else
                    return "Startup";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Anonymisierte Sicherung speichern.
        /// </summary>
        public string ImportExportSettingsAnonymousBackupCommand {
            get {
                if(_language == "de")
                    return "Anonymisierte Sicherung speichern";
                else
                    return "Save anonymized backup";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to anonymisiert.
        /// </summary>
        public string Anonymized {
            get {
                if(_language == "de")
                    return "anonymisiert";
                else
                    return "anonymized";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Das Anhängen von Dateien aus anderen Apps wird nicht von jedem Mailprogramm unterstützt.
        /// </summary>
        public string SendBackupWarning {
            get {
                if(_language == "de")
                    return "Das Anhängen von Dateien aus anderen Apps wird nicht von jedem Mailprogramm unterstützt";
                else
                    return "File attachements via another application are not supported in every mail application";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Es läuft bereits eine Sicherung.
        /// </summary>
        public string BackupIsRunning {
            get {
                if(_language == "de")
                    return "Es läuft bereits eine Sicherung";
                else
                    return "There is already a backup running.";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App-Update.
        /// </summary>
        public string BackupReasonUpdate {
            get {
                if(_language == "de")
                    return "App-Update";
                return "App-Update";
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Täglich.
        /// </summary>
        public string BackupReasonDaily {
            get {
                if(_language == "de")
                    return "Täglich";
                else
                    return "daily";
            }
        }
    }
}

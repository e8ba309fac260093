/*
 * Supplies the application's user-interface text in German or English. Every static property
 * compares _language with "de" each time it is read and returns the German literal on a match, or
 * the English literal otherwise. Nothing is cached, so a change to _language shows up on the next
 * read of any property, with no notification to anything already displayed. Some texts contain
 * composite-format placeholders such as {0} and {1} for the caller to fill in, and the rest are
 * ready to display. The texts cover unlocking, backups, terms, courses, grading systems, database
 * repair, purchases, OneNote linking, seating plans and birthday notifications.
 */
namespace DrateTo.TeacherStudio.Localization
{
    public partial class Resources
	{
		/// <summary>
		/// Watermark text for the password box used to unlock. Like every property in this class,
		/// it is recomputed on each read, so it always reflects the current _language.
		/// </summary>
		public static string UnlockPasswordWatermark
		{
			get
			{
				// String == is an ordinal, case-sensitive comparison that yields false for null.
				// So "DE", "de-DE" or an unset null value all fall through to the English return
				// below, and only the exact value "de" selects German.
				if (_language == "de") return "Passwort zum Entsperren eingeben";
                
                return "Enter password to unlock.";
			}
		}

		public static string Unlock
		{
			get
			{
				if (_language == "de") return "Entsperren";
                
                return "Unlock";
			}
		}

		public static string Startup
		{
			get
			{
				if (_language == "de") return "Programmstart";
                
                return "Startup";
			}
        }

        /// <summary>
        /// Command label for writing an anonymized backup. The bare adjective lives separately in
        /// Anonymized, so editing one text leaves the other unchanged.
        /// </summary>
        public static string ImportExportSettingsAnonymousBackupCommand
        {
            get
            {
				if (_language == "de") return "Anonymisierte Sicherung speichern";

                return "Save anonymized backup";
            }
        }

        /// <summary>
        /// Returns the adjective in lower case in both languages, unlike most labels here, which
        /// start with a capital.
        /// </summary>
        public static string Anonymized
        {
            get
            {
				if (_language == "de") return "anonymisiert";

                return "anonymized";
            }
        }

        /// <summary>
        /// Plain warning text with no placeholder, returned exactly as written.
        /// </summary>
        public static string SendBackupWarning
        {
            get
            {
				if (_language == "de") return "Das Anhängen von Dateien aus anderen Apps wird nicht von jedem Mailprogramm unterstützt";

                return "File attachements via another application are not supported in every mail application";
            }
        }

        /// <summary>
        /// Message text stating that a backup is already in progress. It carries no placeholder.
        /// </summary>
        public static string BackupIsRunning
        {
            get
            {
				if (_language == "de") return "Es läuft bereits eine Sicherung";

                return "There is already a backup running.";
            }
        }

        /// <summary>
        /// Both branches return the identical text "App-Update", so this backup reason reads the
        /// same whatever _language holds.
        /// </summary>
        public static string BackupReasonUpdate
        {
            get
            {
				if (_language == "de") return "App-Update";

                return "App-Update";
            }
        }

        /// <summary>
        /// Together with the other BackupReason properties, returns a short label for the occasion
        /// of a backup as its text states: app update, daily, manual, database update, before a
        /// restore, or copied.
        /// </summary>
        public static string BackupReasonDaily
        {
            get
            {
				if (_language == "de") return "Täglich";
                
                return "daily";
            }
        }

        public static string BackupReasonManually
        {
            get
            {
				if (_language == "de") return "Manuell";
                
                return "manually";
            }
        }

        public static string BackupReasonForceDbUpdate
        {
            get
            {
				if (_language == "de") return "Datenbank-Update";
                
                return "Database update";
            }
        }

        /// <summary>
        /// Short title shown when no backups are found. NoAutomaticBackupsFoundMessage below holds
        /// the longer body text, whose wording refers to local backups available for restore.
        /// </summary>
        public static string NoAutomaticBackupsFound
        {
            get
            {
				if (_language == "de") return "Keine Sicherungen gefunden";
                
                return "No backups found";
            }
        }

        public static string NoAutomaticBackupsFoundMessage
        {
            get
            {
				if (_language == "de") return "Es konnten keine lokalen Sicherungen zum Wiedeherstellen gefunden werden.";
                
                return "There are no local backups to restore.";
            }
        }

        /// <summary>
        /// Reason label whose text marks a backup taken before a restore of another backup.
        /// </summary>
        public static string BackupReasonRestore
        {
            get
            {
				if (_language == "de") return "Vor Wiederherstellung";
                
                return "Before restore of backup";
            }
        }

        /// <summary>
        /// Title text for deleting a term. DeleteTermDescription holds the matching confirmation
        /// body.
        /// </summary>
        public static string DeleteTerm
        {
            get
            {
				if (_language == "de") return "Kurszeitraum löschen";
                
                return "Delete term";
            }
        }

        /// <summary>
        /// Confirmation text with one {0} placeholder inside quotation marks. Formatting it with a
        /// term name such as "Autumn" gives: Do you want to delete the term "Autumn"? You can't
        /// undo this…
        /// </summary>
        public static string DeleteTermDescription
        {
            get
            {
				// These are regular (non-verbatim) literals, so \" produces a literal quotation
				// mark. In a verbatim @"…" literal the same character would have to be written as
				// "".
				if (_language == "de") return "Soll der Kurszeitraum \"{0}\" endgültig gelöscht werden? Dies kann nicht rückgängig gemacht werden und löscht alle Eintragungen wie Unterrichtsplanungen und Noten in diesem Kurszeitraum.";
                
                return "Do you want to delete the term \"{0}\"? You can't undo this. All information regarding the term like lesson plans and grades will be deleted.";
            }
        }

        /// <summary>
        /// The returned text itself begins and ends with a quotation-mark character in both
        /// languages, because the \" escapes sit at the outer edges of each literal.
        /// </summary>
        public static string CSVImportNoCourses
        {
            get
            {
                if (_language == "de") return "\"Der Import von Schülern kann nur durchgeführt werden, wenn Kurse/Klassen angelegt wurden.\"";
                
                return "\"To import students you need to create a course/class first.\"";
            }
        }

        /// <summary>
        /// One label covers both synchronization and backup, so the same password wording applies
        /// to both as the text presents it.
        /// </summary>
        public static string ChangeSyncPassword
        {
            get
            {
                if (_language == "de") return "Passwort für Synchronisierung/Sicherung ändern";

                return "Change synchronization/backup password";
            }
        }

        public static string IsDoubleLesson
        {
            get
            {
                if (_language == "de") return "Als Doppelstunde zählen";

                return "\"Count as block period\"";
            }
        }

        /// <summary>
        /// Command labels for hiding a course and showing it again. The German texts call this
        /// archiving, which matches the "archived courses" wording of the three properties that
        /// follow.
        /// </summary>
        public static string HideCourse
        {
            get
            {
                if (_language == "de") return "Kurs archivieren";

                return "Hide course";
            }
        }

        public static string UnhideCourse
        {
            get
            {
                if (_language == "de") return "Kurs wieder anzeigen";

                return "Show course";
            }
        }

        /// <summary>
        /// Returns exactly the same text as ShowHiddenCoursesCommandLabel in both languages. The
        /// two are separate properties, so changing one does not change the other.
        /// </summary>
        public static string SettingsShowHideAllCourses
        {
            get
            {
                if (_language == "de") return "Archivierte Kurse anzeigen";

                return "Show archived courses";
            }
        }

        public static string ShowHiddenCoursesCommandLabel
        {
            get
            {
                if (_language == "de") return "Archivierte Kurse anzeigen";

                return "Show archived courses";
            }
        }

        /// <summary>
        /// Counterpart of ShowHiddenCoursesCommandLabel. Its English text phrases the opposite
        /// action as "Don't show" rather than "Hide".
        /// </summary>
        public static string HideHiddenCoursesCommandLabel
        {
            get
            {
                if (_language == "de") return "Archivierte Kurse verstecken";

                return "Don't show archived courses";
            }
        }

        /// <summary>
        /// First of several GradingSystem properties, each returning a grading-system display name.
        /// The range in the property name matches the range in the text, here 0 to 20.
        /// </summary>
        public static string GradingSystemGermany0To20
        {
            get
            {
                if (_language == "de") return "Deutschland - Noten 0 - 20";

                return "Germany Grades 0 - 20";
        }
        }

        /// <summary>
        /// Display name for a 0 to 15 point scale that allows half points.
        /// </summary>
        public static string GradingSystemGermany0To15HalfGrades
        {
            get
            {
                if (_language == "de") return "Deutschland - Punkte 0 - 15 Halbe Punkte";
                
                return "Germany - Points 0 - 15 Half points";
            }
        }

        /// <summary>
        /// Display name for grades 1 to 5 with tendency. The 1To7Tendency, 1To8Tendency and 1To8
        /// variants further down follow the same wording pattern.
        /// </summary>
        public static string GradingSystemGermany1To5Tendency
        {
            get
            {
                if (_language == "de") return "Deutschland - Noten 1 - 5 mit Tendenz";

                return "Germany - Grades 1 - 5 with Tendency";
            }
        }

        /// <summary>
        /// Label for the database repair action. The FixDatabase and FixDataBase properties below
        /// supply its result messages.
        /// </summary>
        public static string FixDatabase
        {
            get
            {
                if (_language == "de") return "Datenbank reparieren";

                return "Fix database";
            }
        }

        /// <summary>
        /// Result text that carries no count and is returned as-is, unlike the counting FixDataBase
        /// messages that follow.
        /// </summary>
        public static string FixDatabaseNoErrors
        {
            get
            {
                if (_language == "de") return "Keine Fehler gefunden";

                return "No errors found";
            }
        }

        /// <summary>
        /// Each FixDataBase result message takes one {0} count. Formatting this one with 3 yields
        /// "Pruned 3 redundant attendances" in English and "3 redundante Anwesenheiten entfernt" in
        /// German.
        /// </summary>
        public static string FixDataBasePruneRedundantAttendance
        {
            get
            {
                if (_language == "de") return "{0} redundante Anwesenheiten entfernt";

                return "Pruned {0} redundant attendances";
            }
        }

        /// <summary>
        /// Count message for merged attendances. For example, 2 gives "Merged 2 attendances".
        /// </summary>
        public static string FixDataBaseMergeAttendance
        {
            get
            {
                if (_language == "de") return "{0} Anwesenheiten zusammengeführt";

                return "Merged {0} attendances";
            }
        }

        /// <summary>
        /// Count message for pruned grades. For example, 5 gives "Pruned 5 redundant grades".
        /// </summary>
        public static string FixDataBasePruneRedundantGradingRecords
        {
            get
            {
                if (_language == "de") return "{0} redundante Noten entfernt";

                return "Pruned {0} redundant grades";
            }
        }

        /// <summary>
        /// Count message for merged grades. For example, 1 gives "Merged 1 grades", because the
        /// plural is fixed in the text whatever the count.
        /// </summary>
        public static string FixDataBaseMergeGradingRecords
        {
            get
            {
                if (_language == "de") return "{0} Noten zusammengeführt";

                return "Merged {0} grades";
            }
        }

        /// <summary>
        /// Count message for grading trees that were created. For example, 4 gives "Added 4 missing
        /// grading trees".
        /// </summary>
        public static string FixDataBaseMissingGradingTrees
        {
            get
            {
                if (_language == "de") return "{0} fehlende Notenbäume erstellt";

                return "Added {0} missing grading trees";
            }
        }

        /// <summary>
        /// Grading-system display name for grades 1 to 7 with tendency.
        /// </summary>
        public static string GradingSystemGermany1To7Tendency
        {
            get
            {
                if (_language == "de") return "Deutschland - Noten 1 - 7 mit Tendenz";

                return "Germany - Grades 1 - 7 with Tendency";
            }
        }

        /// <summary>
        /// Grading-system display name for grades 1 to 8 with tendency. It differs from
        /// GradingSystemGermany1To8 only by the added tendency wording.
        /// </summary>
        public static string GradingSystemGermany1To8Tendency
        {
            get
            {
                if (_language == "de") return "Deutschland - Noten 1 - 8 mit Tendenz";

                return "Germany - Grades 1 - 8 with Tendency";
            }
        }

        /// <summary>
        /// Title text for a failed picture optimization. OptimizePicturesErrorMessage below holds
        /// the matching body sentence.
        /// </summary>
        public static string OptimizePicturesError
        {
            get
            {
                if (_language == "de") return "Optimieren fehlgeschlagen";

                return "Optimizing failed";
            }
        }

        public static string OptimizePicturesErrorMessage
        {
            get
            {
                if (_language == "de") return "Die Bilder konnten nicht optimiert werden.";

                return "The pictures could not be optimized.";
            }
        }

        /// <summary>
        /// Grading-system display name for grades 1 to 8 without tendency.
        /// </summary>
        public static string GradingSystemGermany1To8
        {
            get
            {
                if (_language == "de") return "Deutschland - Noten 1 - 8";

                return "Germany - Grades 1 - 8";
            }
        }

        /// <summary>
        /// Short text stating that a file is in use. It carries no placeholder.
        /// </summary>
        public static string FileInUse
        {
            get
            {
                if (_language == "de") return "Datei in Benutzung";

                return "File in use";
            }
        }

        /// <summary>
        /// Option label. NoPresentStudentsGradedHintMessage quotes this exact text in both
        /// languages, so rewording it here means editing the quoted copy in that message as well.
        /// </summary>
        public static string GradeMissingStudents
        {
            get
            {
                if (_language == "de") return "Benote abwesende Schüler";

                return "Grade missing students";
            }
        }

        /// <summary>
        /// Count message for reassigned attendances, with {0} at the start. For example, 6 gives "6
        /// Attendances reassociated".
        /// </summary>
        public static string FixDataBaseReassociateAttendances
        {
            get
            {
                if (_language == "de") return "{0} Anwesenheiten neu zugewiesen";

                return "{0} Attendances reassociated";
            }
        }

        /// <summary>
        /// Title text for the hint shown when no present student received a grade. The message
        /// property below holds the body.
        /// </summary>
        public static string NoPresentStudentsGradedHintTitle
        {
            get
            {
                if (_language == "de") return "Keine Schüler benotet";

                return "No students graded";
            }
        }

        /// <summary>
        /// Body text that repeats the GradeMissingStudents label inside escaped quotation marks.
        /// The two texts only stay in step if both are edited together.
        /// </summary>
        public static string NoPresentStudentsGradedHintMessage
        {
            get
            {
                if (_language == "de") return "Alle zu benotenden Schüler waren in dieser Stunde abwesend. Wenn \"Benote abwesende Schüler\" angehakt ist, könne auch fehlende Schüler benotet werden.";

                return "All selected students were missing in this lesson. If you check \"Grade missing students\" even missing students will be graded.";
            }
        }

        /// <summary>
        /// Progress text with one {0} course name in quotation marks. For example, "Math" gives:
        /// Archiving Course/Class "Math"...
        /// </summary>
        public static string HideCourseProgress
        {
            get
            {
                if (_language == "de") return "Kurs/Klasse \"{0}\" wird archiviert";

                return "Archiving Course/Class \"{0}\"...";

            }
        }

        /// <summary>
        /// Backup reason in lower case in both languages, like BackupReasonDaily and
        /// BackupReasonManually in English.
        /// </summary>
        public static string BackupReasonCopied
        {
            get
            {
                if (_language == "de") return "kopiert";

                return "copied";
            }
        }

        public static string Menu
        {
            get
            {
                if (_language == "de") return "Menü";

                return "Menu";
            }
        }

        /// <summary>
        /// Loading text, which ends with three dots in both languages.
        /// </summary>
        public static string IsLoading
        {
            get
            {
                if (_language == "de") return "Lädt...";

                return "Loading...";
            }
        }

        /// <summary>
        /// From here on the properties are expression-bodied, but they behave exactly like the
        /// getter blocks above: the conditional is evaluated on every read. An @ prefix makes a
        /// literal verbatim, so backslashes are kept as written.
        /// </summary>
        public static string ConnectToOneNoteHeader => _language == "de"
                    ? @"Mit Microsoft OneNote verbinden"
                    : "Connect to Microsoft OneNote";

        /// <summary>
        /// Both branches are verbatim literals with no escape sequences, so @ changes nothing in
        /// the result here.
        /// </summary>
        public static string ConnectToOneNote => _language == "de"
                    ? @"Anmelden bei Microsoft OneNote, um erweiterte Features wie Dateianhänge zu verwenden..."
                    : @"Connect to Microsoft OneNote to use sophisticated functions and file attachments...";

        public static string Connect => _language == "de"
                    ? @"Verbinden"
                    : "Connect";

        /// <summary>
        /// Regular literals, so each \n becomes a line break. \n\n leaves an empty line, and the "-
        /// " lines appear as a list. Inside an @-literal the same \n would be shown as a backslash
        /// and an n.
        /// </summary>
        public static string ConnectToOneNoteText => _language == "de"
                    ? "Du kannst eine erweiterte Unterrichtsplanung in Microsoft OneNote vornehmen.\n\nDabei verbindet sich TeacherStudio mit OneNote, so dass du erweiterte Funktionen wie z.B.:\n\n- Das Anhängen von Dateien und Bildern\n- Vielfältige Formatierungsmöglichkeiten\n- Stiftbedienung\n\nnutzen kannst.\n\nDie Planung einer Unterrichtsstunde ist dabei eine Seite in deinem OneNote-Notizbuch. So kannst du deine Planungen jederzeit auch außerhalb von TeacherStudio vornehmen, diese wiederverwenden und weitergeben.\nAlle eingegeben Daten werden unabhängig von TeacherStudio mit OneDrive synchronisiert, du kommst also von überall an deine Daten. Die TeacherStudio-Datenbank bleibt dabei klein und schnell."
                    : "You can use advanced planing features with Onenote.\n\nTeacherStudio will be connected to OneNote which enables:\n\n- Attaching images/files\n- More formatting capabilities\n- Pen support\n\nEvery lesson is linked to one page in a OneNote notebook. That way you can plan your lessons outside of TeacherStudio, reuse it in multiple lessons and share it with your colleagues.\nThe data is synchronized by OneDrive so you can access it everywhere. The TeacheStudio database remains small and fast.";

        /// <summary>
        /// Instruction text for picking the OneNote page to link to a lesson. It carries no
        /// placeholder.
        /// </summary>
        public static string ChooseOneNotePageText => _language == "de"
                    ? @"Wähle die OneNote-Seite, die mit dieser Unterrichtsstunde verbunden werden soll"
                    : @"Choose the OneNote page you want to link to this lesson";

        /// <summary>
        /// The parentheses around the comparison only group it and do not change the result.
        /// Properties written with or without them behave the same.
        /// </summary>
        public static string ChooseOneNotePage => (_language == "de")
                    ? @"OneNote-Seite verknüpfen"
                    : "Link page";

        public static string Select => _language == "de"
                    ? @"Auswählen"
                    : "Select";

        /// <summary>
        /// Command label for removing a page link. RemoveOneNotePageText holds the matching
        /// confirmation question, which says the page itself is kept.
        /// </summary>
        public static string RemoveOneNotePage => (_language == "de")
                    ? @"OneNote-Seite lösen"
                    : "Remove page link";

        public static string RemoveOneNotePageText => _language == "de"
                    ? "Soll die Verbindung zu der OneNote-Seite gelöst werden ohne diese zu löschen?"
                    : "Shall the link to the OneNote page be removed without deleting it?";

        /// <summary>
        /// Command label for opening the linked page in OneNote itself.
        /// </summary>
        public static string OpenOneNotePage => (_language == "de")
                    ? @"In OneNote bearbeiten"
                    : "Launch page in OneNote";

        /// <summary>
        /// Backup hint text that names iTunes, mail and cloud synchronization as ways to move local
        /// backups off the device.
        /// </summary>
        public static string iOSBackupDescription => (_language == "de")
                    ? @"Lokale Sicherungen werden beim Löschen von TeacherStudio ebenfalls entfernt, sollten also per iTunes, Mail oder Cloud-Synchronisierung regelmäßig extern gesichert werden."
                    : "Local backups are removed when TeacherStudio is deleted. Make sure to transfer them via iTunes, Mail or Cloud synchronization regularly.";

        /// <summary>
        /// Purchase-related texts follow. RestoreBuyUnlimitedCourses is the command label, and
        /// RestoreUnlimitedCoursesDescription explains it.
        /// </summary>
        public static string RestoreBuyUnlimitedCourses => _language == "de"
                    ? @"Kauf wiederherstellen"
                    : "Restore purchase";
                
        public static string BuyInformation => _language == "de"
                    ? @"Käufe"
                    : "Purchases";

        /// <summary>
        /// Title text for the purchase that removes the course limit. UnlimitedCoursesDescription
        /// holds the body.
        /// </summary>
        public static string UnlimitedCourses => _language == "de"
                    ? @"Unbegrenzte Kurse"
                    : "Unlimited courses";

        public static string UnlimitedCoursesDescription => (_language == "de")
                    ? @"Kaufe TeacherStudio, um unbegrenzt viele Kurse zu verwalten."
                    : "Buy TeacherStudio to administer as many courses/classes as you want.";

        public static string RestoreUnlimitedCoursesDescription => (_language == "de")
                    ? @"Wenn du TeacherStudio bereits mit demselben Konto erworben hast, kannst du die Lizenz für dieses Gerät wiederherstellen."
                    : "If you already bought TeacherStudio with this account you can restore the purchase for this device.";

        /// <summary>
        /// Title and description pair shown once the purchase exists, stating that every function
        /// is available.
        /// </summary>
        public static string UnlimitedCoursesPurchased => _language == "de"
                    ? @"TeacherStudio freigeschaltet"
                    : "TeacherStudio unlocked";

        public static string UnlimitedCoursesPurchasedDescription => (_language == "de")
                    ? @"TeacherStudio wurde bereits erworben. Alle Funktionen stehen zur Verfügung."
                    : "You did already purchase TeacherStudio. All functions are unlocked.";

        /// <summary>
        /// Title text for a failed restore. RestorePurchaseNotPossible holds the body, which asks
        /// the user to check the signed-in account.
        /// </summary>
        public static string RestorePurchaseNotPossibleTitle => _language == "de"
                    ? @"Wiederherstellung fehlgeschlagen"
                    : "Restore failed";

        public static string RestorePurchaseNotPossible => (_language == "de")
                    ? @"Der Kauf konnte nicht wiederhergestellt werden. Stelle sicher, dass TeacherStudio mit dem Konto erworben wurde, das auf diesem Gerät angemeldet ist."
                    : "The purchase could not be restored. Make sure your are logged in with the same account you purchased TeacherStudio with.";

        /// <summary>
        /// Title and message pair for a failed purchase. This is distinct from the restore pair
        /// above.
        /// </summary>
        public static string PurchaseNotPossibleTitle => _language == "de"
                    ? @"Kauf fehlgeschlagen"
                    : "Purchase failed";

        public static string PurchaseNotPossible => _language == "de"
                    ? @"Der Kauf konnte nicht durchgeführt werden"
                    : "The purchase could not be completed.";

        public static string Refresh => _language == "de"
                    ? @"Aktualisieren"
                    : "Refresh";
        
        public static string Notebooks => _language == "de"
                    ? @"Notizbücher"
                    : "Notebooks";

        /// <summary>
        /// Pages, Sections and Notebooks return plain plural nouns used as list headings for the
        /// OneNote structure.
        /// </summary>
        public static string Pages => _language == "de"
                    ? @"Seiten"
                    : "Pages";

        public static string Sections => _language == "de"
                    ? @"Abschnitte"
                    : "Sections";

        /// <summary>
        /// Text for a OneNote page that has no title.
        /// </summary>
        public static string OneNotePageWithoutTitle => _language == "de"
                    ? @"Seite ohne Title"
                    : "Page without title";

        /// <summary>
        /// Title and description pair for an app that could not be launched because it is not
        /// installed.
        /// </summary>
        public static string LaunchApplicationNotInstalled => _language == "de"
                    ? @"Die zu startende App ist nicht installiert."
                    : "The app you tried to start is not installed.";

        public static string LaunchApplicationNotInstalledDescription => (_language == "de")
                    ? @"Installiere die App aus dem Store, um sie starten zu können."
                    : "Install the needed app from the Store.";

        /// <summary>
        /// OneNote-specific title and description pair, parallel to the
        /// LaunchApplicationNotInstalled pair.
        /// </summary>
        public static string OneNoteNotInstalled => _language == "de"
                    ? @"OneNote ist nicht installiert"
                    : "OneNote not installed";

        public static string OneNoteNotInstalledDescription => (_language == "de")
                    ? @"Installiere OneNote, um diese Funktion verwenden zu können."
                    : "Install OneNote to use this function.";

        /// <summary>
        /// Title text for a failed mail send. MailSendAdressesError holds the hint about invalid
        /// addresses.
        /// </summary>
        public static string SendEmailFailed => _language == "de"
                    ? @"Versand fehlgeschlagen"
                    : "Mail could not be sent";

        public static string MailSendAdressesError => (_language == "de")
                    ? @"Stelle sicher, dass alle Email-Adressen gültig sind."
                    : "Make sure that all email adresses are valid.";

        /// <summary>
        /// Regular literals. The German text places two line breaks before its second sentence, and
        /// the English text is a single line.
        /// </summary>
        public static string OneNotePageButNotSignedIn => (_language == "de")
                    ? "Die verknüpfte OneNote-Seite konnte nicht geladen werden.\n\nMelde dich bei OneNote an und stelle sicher, dass deine Internetverbindung stabil ist."
                    : "The linked OneNote page could not be loaded. Make sure you are signed in and have a stable internet connection";

        /// <summary>
        /// DeleteCache is the command label and DeletedCache the confirmation title.
        /// DeletedCacheSize adds the amount freed.
        /// </summary>
        public static string DeleteCache => _language == "de"
                    ? @"Cache leeren"
                    : "Delete cache";

        public static string DeletedCache => _language == "de"
                    ? @"Cache geleert"
                    : "Cache deleted";

        /// <summary>
        /// The {0} argument is inserted as it is given, so any unit must already be part of it. For
        /// example, "12 MB" gives "Es wurden 12 MB freigegeben." or "12 MB have been deleted."
        /// </summary>
        public static string DeletedCacheSize => _language == "de"
                    ? @"Es wurden {0} freigegeben."
                    : "{0} have been deleted.";

        /// <summary>
        /// Title and description pair for a missing Internet connection. The description mentions
        /// firewall settings.
        /// </summary>
        public static string NoInternetConnection => _language == "de"
                    ? @"Keine Internetverbindung"
                    : "No Internet connection";

        public static string NoInternetConnectionDescription => (_language == "de")
                    ? "Es konnte keine Verbindung mit dem Internet hergestellt werden. Prüfe deine Verbindung und ggf. Firewalleinstellungen."
                    : "We could not connect to the Internet. Please check your connection and firewall settings.";
                
        /// <summary>
        /// Text shown when the OneNote account has no notebooks.
        /// </summary>
        public static string NoNotebooksFound => _language == "de"
                    ? @"Es wurden keine Notebooks gefunden."
                    : "You don't have any notebooks yet.";

        /// <summary>
        /// Grading-system display name whose scale runs from v to n with tendency, as its text
        /// states.
        /// </summary>
        public static string GradingSystemGermanyVToN => _language == "de"
                    ? @"Deutschland Gesamtschule NDS - v bis n mit Tendenz"
                    : "Germany NDS - v to n with Tendency";

        /// <summary>
        /// Sign-in choices for a private account or a school/work account. There is one pair for
        /// OneDrive and one for OneNote.
        /// </summary>
        public static string OneDrivePersonalAccount => _language == "de"
                    ? @"OneDrive - Privates Konto"
                    : "OneDrive - private account";

        public static string OneDriveBusinessAccount => _language == "de"
                    ? @"Office 365 - Schul- oder Arbeitskonto"
                    : "Office 365 - school or workaccount";

        public static string OneNotePersonalAccount => _language == "de"
                    ? @"Mit Microsoft Konto anmelden - Privates Konto"
                    : "Sign in with Microsoft - private account";

        public static string OneNoteBusinessAccount => _language == "de"
                    ? @"Mit Microsoft Konto anmelden - Schul- oder Arbeitskonto"
                    : "Sign in with Microsoft - school or workaccount";

        /// <summary>
        /// Both branches return the identical text "Service".
        /// </summary>
        public static string Service => _language == "de"
                    ? @"Service"
                    : "Service";

        /// <summary>
        /// Despite the name, both branches return the full word for week, not an abbreviation.
        /// </summary>
        public static string CalendarWeekAcronym => _language == "de"
                    ? @"Woche"
                    : "Week";

        /// <summary>
        /// Option label for showing students' last names before first names.
        /// </summary>
        public static string OptionsSettingsShowStudentsLastNameFirst => (_language == "de")
                    ? @"Nachnamen zuerst anzeigen"
                    : "Show last name first";

        /// <summary>
        /// The first of three labels for the gender sorting choices: ignore gender, girls first,
        /// and boys first.
        /// </summary>
        public static string GenderSortingStrategyIgnore => (_language == "de")
                    ? @"Nicht nach Geschlecht sortieren"
                    : "Don't sort by gender";

        public static string GenderSortingStrategyFemaleFirst => (_language == "de")
                    ? @"Mädchen zuerst"
                    : "Girls first";

        public static string GenderSortingStrategyMaleFirst => (_language == "de")
                    ? @"Jungs zuerst"
                    : "Boys first";

        /// <summary>
        /// Plain field label for gender.
        /// </summary>
        public static string Gender => (_language == "de")
                    ? @"Geschlecht"
                    : "Gender";
                
        /// <summary>
        /// CancelDays and AcceptDays are paired action labels. Their Description properties state
        /// that every appointment and lesson in the chosen range is cancelled or accepted.
        /// </summary>
        public static string CancelDays => _language == "de"
                    ? @"Tage absagen"
                    : "Cancel days";
                
        public static string AcceptDays => _language == "de"
                    ? @"Tage zusagen"
                    : "Accept days";

        public static string CancelDaysDescription => (_language == "de")
                    ? @"Alle Termine und Unterrichtsstunden im gewählten Zeitraum werden abgesagt."
                    : "All appointments and lessons at the specified dates will be cancelled.";
                
        public static string AcceptDaysDescription => (_language == "de")
                    ? @"Alle Termine und Unterrichtsstunden im gewählten Zeitraum werden zugesagt."
                    : "All appointments and lessons at the specified dates will be accepted.";

        /// <summary>
        /// Label for the text entered as the reason for a cancellation.
        /// </summary>
        public static string CancelReason => _language == "de"
                    ? @"Begründung"
                    : "Reason";
                
        /// <summary>
        /// Heading for the seating plan settings. The following properties name its layout choices
        /// and the option to show names.
        /// </summary>
        public static string SeatingPlanOptions => _language == "de"
                    ? @"Sitzplanoptionen"
                    : "Seating plan options";

        /// <summary>
        /// Both branches return the identical text "Horizontal". The German and English words are
        /// the same.
        /// </summary>
        public static string SeatingPlanLayoutHorizontal => _language == "de"
                    ? @"Horizontal"
                    : "Horizontal";

        public static string SeatingPlanLayoutVertical => _language == "de"
                    ? @"Vertikal"
                    : "Vertical";

        public static string SeatingPlanShowNames => _language == "de"
                    ? @"Namen anzeigen"
                    : "Show names";

        public static string SeatingPlanLayout => _language == "de"
                    ? @"Ausrichtung der Sitze"
                    : "Layout of seats";

        /// <summary>
        /// Option label for dialog animations. The text itself names no platform.
        /// </summary>
        public static string OptionsSettingsUseAndroidPopupAnimations =>
            (_language == "de")
                ? @"Verwende Animationen für Dialoge"
                : "Use animations for dialogs";

        /// <summary>
        /// Command label for opening a file attached to a OneNote page.
        /// </summary>
        public static string OpenOneNoteFile => _language == "de" ? "Datei öffnen" : "Open file";

        public static string OneNotePageHasFiles =>
            _language == "de"
                ? "Beinhaltet Anhänge"
                : "Contains attachments";

        /// <summary>
        /// {0} is placed between the fixed sentences, so a caller-built list ending in "\n" keeps
        /// the closing sentence on its own line. For example, "a.pdf\n" yields
        /// "…attachments:\na.pdf\n\nOpen OneNote…".
        /// </summary>
        public static string OneNotePageFileInfo => _language == "de"
                                                        ? "Diese OneNote-Seite beinhaltet folgende Anhänge:\n\n{0}\nÖffne OneNote, um Zugriff auf diese zu erhalten."
                                                        : "This OneNote page contains attachments:\n{0}\nOpen OneNote to access them.";

        /// <summary>
        /// Short marker text for a page that contains drawings. OneNotePageHasInkInfo holds the
        /// long explanation.
        /// </summary>
        public static string OneNotePageHasInk =>
            _language == "de" ? "Enthält Zeichnungen" : "Contains drawings";

        /// <summary>
        /// A long regular literal split into paragraphs by \n\n. The quoted OneNote menu and option
        /// names use \" escapes, so the text has no composite placeholder and can be shown without
        /// formatting.
        /// </summary>
        public static string OneNotePageHasInkInfo =>
            _language == "de"
                ? "Diese OneNote-Seite enthält Zeichnungen.\n\nZeichnungen werden in der von Microsoft bereitgestellten OneNote-Programmiererschnittstelle als Beta-Funktion unterstützt.\n\nEs können also noch Fehler in der Darstellung auftreten.\n\nSo werden einige Zeichnungen z.B. nicht dargestellt. Das betrifft insbesondere einige Formate, die mit Desktop-OneNote erstellt wurden. Diese Zeichnungen können per Kontextmenü-Funktion \"Ausgewähltes Freihandelement als Zeichnung behandeln\" umgewandelt werden. Dieses Verhalten kann auch grundsätzlich deaktiviert werden, indem in den Optionen von OneNote \"Automatische Handschriftenerkennung aktivieren\" deaktiviert wird.\n\nÖffne OneNote, um die Zeichnungen zu sehen."
                : "This OneNote page contains drawings.\n\nDrawings are supported by the OneNote application interface provided to us by Microsoft in a Beta version.\n\nThis means there can still occur some problems with the presentation.\n\nSpecifically some formats created by the OneNote Win32 client are not rendered correctly. This can be worked around by selecting ink in the OneNote Win32 client, right click, then \"treat as drawing\". You can also disable this behavior from the OneNote Win32 client by going into File, Options, Advanced \"Enable automatic handwriting recognition\" and switching that option off.\n\nOpen OneNote to see your drawings.";

        /// <summary>
        /// Title text for an error while loading a OneNote page.
        /// </summary>
        public static string OneNoteLoadHtmlErrorTitle =>
            _language == "de"
                ? "Fehler beim Laden der OneNote-Seite"
                : "Error when loading the OneNote page";

        /// <summary>
        /// Both branches return the identical text "Text".
        /// </summary>
        public static string OneNoteText => (_language == "de") ? "Text" : "Text";

        public static string OneNoteInk =>
            (_language == "de") ? "Zeichnungen" : "Drawings";

        /// <summary>
        /// OneNoteNoInk states that a page has no drawings. OneNoteNoInkLoaded instead asks for a
        /// refresh so the drawings can be rendered.
        /// </summary>
        public static string OneNoteNoInk =>
            _language == "de"
                ? "Diese OneNote-Seite beinhaltet keine Zeichnungen."
                : "This OneNote page doesn't contain drawings.";

        public static string OneNoteNoInkLoaded =>
            _language == "de"
                ? "Aktualisiere diese OneNote-Seite, damit die enthaltenen Zeichnungen angezeigt werden."
                : "This OneNote page has to be refreshed before the drawings can be rendered.";

        /// <summary>
        /// Setting label for local database encryption. IsDbEncryptedDescription names the
        /// performance cost, and the next two properties label the encrypt and decrypt actions.
        /// </summary>
        public static string IsDbEncrypted => _language == "de"
                    ? @"Datenbank lokal verschlüsseln"
                    : "Encrypt database locally";

        public static string IsDbEncryptedDescription => (_language == "de")
                    ? @"Die Verschlüsselung der Datenbank kann die Performance negativ beeinflussen, erhöht aber die Sicherheit inbesondere, wenn die Festplatte nicht bereits verschlüsselt ist."
                    : "Encrypting the database can influence performance but increases security especially if your harddisk is not encrypted already.";

        public static string EncryptDatabase => _language == "de"
                    ? @"Datenbank verschlüsseln"
                    : "Encrypt database";

        public static string DecryptDatabase => _language == "de"
                    ? @"Datenbank entschlüsseln"
                    : "Decrypt database";

        /// <summary>
        /// Title text for moving lesson plans out of cancelled lessons. MoveLessonsDescription says
        /// the plans move onto the following lessons.
        /// </summary>
        public static string MoveLessonsTitle => _language == "de"
                    ? @"Unterrichtsplanung automatisch anpassen"
                    : "Move lesson plans";

        public static string MoveLessonsDescription => (_language == "de")
                    ? @"Verschiebt alle Unterrichtsplanungen im abgesagten Zeitbereich auf die nachfolgenden Unterrichtsstunden"
                    : "Moves all lesson plans in the canceled lesson(s) to the following lessons";

        /// <summary>
        /// General error text for moving plans. The NoEmptyLesson description below gives the case
        /// where no unplanned lesson is left as a target.
        /// </summary>
        public static string MoveLessonsError => _language == "de"
                    ? "Verschieben von Unterrichtsplanungen nicht möglich."
                    : "Moving of lesson plans not possible.";

        public static string MoveLessonsErrorNoEmptyLessonDescription => (_language == "de")
                    ? "Es gibt keine Unterrichtsstunde ohne Planung, in die die abgesagten Stunden verschoben werden könnten."
                    : "There are no lessons without a plan to move the canceled lesson plans into.";

        /// <summary>
        /// Error text used when only some lesson plans could not be moved.
        /// </summary>
        public static string MoveMultipleLessonsError => _language == "de"
                    ? "Einige Unterrichtsplanungen konnten nicht verschoben werden."
                    : "Some lesson plans could not be moved";

        /// <summary>
        /// Command labels that shift a lesson plan by one lesson forward or backward. The German
        /// text writes the count as "1." and the English as "one".
        /// </summary>
        public static string MoveLessonPlanToNextLesson =>
            _language == "de"
                ? @"1. Stunde in die Zukunft verschieben"
                : "Move one lesson into the future";

        public static string MoveLessonPlanToPreviousLesson =>
            _language == "de"
                ? @"1. Stunde in die Vergangenheit verschieben"
                : "Move one lesson into the past";

        public static string ChecklistsHideDoneEntries =>
            _language == "de"
                ? "Fertige Einträge ausblenden"
                : "Hide finished entries";

        /// <summary>
        /// One {0} placeholder for the student text. For example, "X" gives "X hat Geburtstag" or
        /// "X - Birthday".
        /// </summary>
        public static string StudentHasBirthdayText => (_language == "de")
                    ? "{0} hat Geburtstag"
                    : "{0} - Birthday";

        public static string SyncNewerFilesOnlineCaption => (_language == "de")
                    ? @"Die Datenbank ist nicht aktuell"
                    : "Your database is not up to date";

        /// <summary>
        /// {0} receives the upload time of the newer cloud data, inserted as given. This text ends
        /// with a yes/no download question.
        /// </summary>
        public static string SyncNewerFilesOnlineMessage => (_language == "de")
                    ? @"In der Cloud liegen neuere Daten vom {0} vor. Sollen diese jetzt heruntergeladen werden?"
                    : @"Your synchronized data in the cloud has been uploaded at {0}. Do you want to download it now?";

        /// <summary>
        /// Same sentence as SyncNewerFilesOnlineMessage, but without the download question.
        /// </summary>
        public static string SyncNewerFilesOnlineMessageXF => (_language == "de")
                    ? @"In der Cloud liegen neuere Daten vom {0} vor."
                    : @"Your synchronized data in the cloud has been uploaded at {0}.";

        public static string Notifications => _language == "de"
                    ? "Benachrichtigungen"
                    : "Notifications";

        /// <summary>
        /// Explanatory text for the notification setting, which places notifications in the
        /// operating system's notification area.
        /// </summary>
        public static string NotificationsDescription => (_language == "de")
                    ? @"Benachrichtigungen werden im Benachrichtigungsbereich des Betriebssystems angezeigt."
                    : @"Notifications are shown in the allocated place for the operating system you use.";

        public static string AddLastEnteredStudentTitle => _language == "de"
                    ? "Schüler hinzufügen?"
                    : "Add student?";

        /// <summary>
        /// Two placeholders filled in argument order inside quotation marks. For example, the
        /// arguments "A" and "B" give "\"A B\" has been entered but not added…".
        /// </summary>
        public static string AddLastEnteredStudentMessage => _language == "de"
                    ? "\"{0} {1}\" wurde bereits eingegeben, aber noch nicht hinzugefügt. Soll der Schüler vor dem Schließen des Dialogs hinzugefügt werden?"
                    : "\"{0} {1}\" has been entered but not added. Do you want to add the student before closing the dialog?";

        /// <summary>
        /// Option label for turning birthday notifications on.
        /// </summary>
        public static string ShowBirthdayNotfifications => _language == "de"
                    ? "Bei Geburtstagen benachrichtigen"
                    : "Notify on birthdays";

        /// <summary>
        /// The four NotificationBirthday texts share {0} for the person. Each except Today also
        /// takes {1} for the day, which is inserted as given.
        /// </summary>
        public static string NotificationBirthdayToday => _language == "de"
                    ? "{0} hat heute Geburtstag."
                    : "It's {0}s birthday.";

        /// <summary>
        /// Two placeholders. For example, "X" and "Monday" give "X hatte letzte Woche am Monday
        /// Geburtstag."
        /// </summary>
        public static string NotificationBirthdayLastWeek => _language == "de"
                    ? "{0} hatte letzte Woche am {1} Geburtstag."
                    : "{0}s birthday was last week on {1}.";

        public static string NotificationBirthdayNextWeek => _language == "de"
                    ? "{0} hat nächste Woche am {1} Geburtstag."
                    : "It's {0}s birthday next week on {1}.";

        public static string NotificationBirthdayThisWeek => _language == "de"
                    ? "{0} hat diese Woche am {1} Geburtstag."
                    : "It's {0}s birthday this week on {1}.";

        /// <summary>
        /// Action text for showing contact information from a notification.
        /// </summary>
        public static string NotificationShowContactInfo => _language == "de"
                    ? "Kontaktinfos anzeigen"
                    : "Show contact info";

        /// <summary>
        /// Category name grouping the birthday notifications.
        /// </summary>
        public static string NotificationCatgegoryBirthdays => _language == "de"
                    ? "Geburtstage"
                    : "Birthdays";
    }
}

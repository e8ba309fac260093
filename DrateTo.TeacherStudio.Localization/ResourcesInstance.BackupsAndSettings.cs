/*
 * Supplies the user-facing text for backups, settings, database repair, OneNote linking,
 * purchases, notifications, seating plans and moving lesson plans, with one read-only string
 * property per message. Every getter except one compares the shared _language field with "de" and
 * returns German text on a match, otherwise English, so any other language value falls back to
 * English. Nothing is cached: each read checks _language again, so a change to that field shows on
 * the next property access. Several texts are composite format templates whose {0} and {1}
 * placeholders a caller must fill, for example through string.Format.
 */
namespace DrateTo.TeacherStudio.Localization;
public partial class ResourcesInstance
{
    /// <summary>
    /// Label for a backup created on demand, one of the BackupReason texts that together describe
    /// why a backup exists; it has no placeholders.
    /// </summary>
    public string BackupReasonManually
    {
        get
        {
            // String == in C# is an ordinal, case-sensitive comparison, so only the exact value
            // "de" selects German; "DE", "de-DE" or an empty value all fall through to the English
            // return below.
            if (_language == "de")
                return "Manuell";

            // English is the fallback for every language other than exactly "de". A null _language
            // also lands here, because comparing null with == yields false instead of throwing.
            return "manually";
        }
    }

    /// <summary>
    /// Backup reason label for a backup linked to a database update; like the other reason labels,
    /// it is plain text with no placeholders.
    /// </summary>
    public string BackupReasonForceDbUpdate
    {
        get
        {
            if (_language == "de")
                return "Datenbank-Update";

            return "Database update";
        }
    }

    /// <summary>
    /// Short title that pairs with NoAutomaticBackupsFoundMessage below, which carries the longer
    /// explanation.
    /// </summary>
    public string NoAutomaticBackupsFound
    {
        get
        {
            if (_language == "de")
                return "Keine Sicherungen gefunden";

            return "No backups found";
        }
    }
    /// <summary>
    /// Body text for the no-backups case, shown with the title above; neither text takes arguments,
    /// so it can be used directly without formatting.
    /// </summary>
    public string NoAutomaticBackupsFoundMessage
    {
        get
        {
            if (_language == "de")
                return "Es konnten keine lokalen Sicherungen zum Wiedeherstellen gefunden werden.";

            return "There are no local backups to restore.";
        }
    }

    /// <summary>
    /// Backup reason label for a backup taken before a restore replaces the current data.
    /// </summary>
    public string BackupReasonRestore
    {
        get
        {
            if (_language == "de")
                return "Vor Wiederherstellung";

            return "Before restore of backup";
        }
    }

    /// <summary>
    /// Short action label for deleting a term; the confirmation wording that follows is in
    /// DeleteTermDescription.
    /// </summary>
    public string DeleteTerm
    {
        get
        {
            if (_language == "de")
                return "Kurszeitraum löschen";

            return "Delete term";
        }
    }

    /// <summary>
    /// Composite template with one placeholder: the term name is placed inside escaped quotes. With
    /// the argument Q1 the English result starts: Do you want to delete the term "Q1"? Calling
    /// string.Format with no argument throws a FormatException, because {0} has nothing to bind to.
    /// </summary>
    public string DeleteTermDescription
    {
        get
        {
            if (_language == "de")
                return "Soll der Kurszeitraum \"{0}\" endgültig gelöscht werden? Dies kann nicht rückgängig gemacht werden und löscht alle Eintragungen wie Unterrichtsplanungen und Noten in diesem Kurszeitraum.";

            return "Do you want to delete the term \"{0}\"? You can't undo this. All information regarding the term like lesson plans and grades will be deleted.";
        }
    }

    /// <summary>
    /// Both variants begin and end with an escaped \" sequence, so the returned text itself is
    /// wrapped in quotation marks; no placeholder is involved.
    /// </summary>
    public string CSVImportNoCourses
    {
        get
        {
            if (_language == "de")
                return "\"Der Import von Schülern kann nur durchgeführt werden, wenn Kurse/Klassen angelegt wurden.\"";

            return "\"To import students you need to create a course/class first.\"";
        }
    }

    public string ChangeSyncPassword
    {
        get
        {
            if (_language == "de")
                return "Passwort für Synchronisierung/Sicherung ändern";

            return "Change synchronization/backup password";
        }
    }

    public string IsDoubleLesson
    {
        get
        {
            if (_language == "de")
                return "Als Doppelstunde zählen";

            return "\"Count as block period\"";
        }
    }

    /// <summary>
    /// HideCourse and UnhideCourse are opposite actions; in German, hiding is worded as archiving,
    /// which matches the archived-course labels further down.
    /// </summary>
    public string HideCourse
    {
        get
        {
            if (_language == "de")
                return "Kurs archivieren";

            return "Hide course";
        }
    }

    public string UnhideCourse
    {
        get
        {
            if (_language == "de")
                return "Kurs wieder anzeigen";

            return "Show course";
        }
    }

    /// <summary>
    /// Returns exactly the same text in both languages as ShowHiddenCoursesCommandLabel below. They
    /// are separate properties, so editing one leaves the other unchanged.
    /// </summary>
    public string SettingsShowHideAllCourses
    {
        get
        {
            if (_language == "de")
                return "Archivierte Kurse anzeigen";

            return "Show archived courses";
        }
    }

    public string ShowHiddenCoursesCommandLabel
    {
        get
        {
            if (_language == "de")
                return "Archivierte Kurse anzeigen";

            return "Show archived courses";
        }
    }

    /// <summary>
    /// Counterpart to ShowHiddenCoursesCommandLabel; the two form the labels of a show/hide toggle
    /// for archived courses.
    /// </summary>
    public string HideHiddenCoursesCommandLabel
    {
        get
        {
            if (_language == "de")
                return "Archivierte Kurse verstecken";

            return "Don't show archived courses";
        }
    }

    /// <summary>
    /// Display name of a grading system. Only the text is defined here; the grade range appears
    /// solely in the wording, not as a value that other code could read.
    /// </summary>
    public string GradingSystemGermany0To20
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Noten 0 - 20";

            return "Germany Grades 0 - 20";
        }
    }

    /// <summary>
    /// Another grading system display name; like its siblings, the German and English texts follow
    /// the same "Germany - range" pattern.
    /// </summary>
    public string GradingSystemGermany0To15HalfGrades
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Punkte 0 - 15 Halbe Punkte";

            return "Germany - Points 0 - 15 Half points";
        }
    }

    public string GradingSystemGermany1To5Tendency
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Noten 1 - 5 mit Tendenz";

            return "Germany - Grades 1 - 5 with Tendency";
        }
    }

    /// <summary>
    /// Label for the database repair action; the FixDataBase templates below report what that
    /// action changed.
    /// </summary>
    public string FixDatabase
    {
        get
        {
            if (_language == "de")
                return "Datenbank reparieren";

            return "Fix database";
        }
    }
    /// <summary>
    /// Result text for a repair run with nothing to change; unlike the count templates that follow,
    /// it takes no argument.
    /// </summary>
    public string FixDatabaseNoErrors
    {
        get
        {
            if (_language == "de")
                return "Keine Fehler gefunden";

            return "No errors found";
        }
    }


    /// <summary>
    /// Count template: the single {0} receives the number of removed records. With 3 the English
    /// text is "Pruned 3 redundant attendances". The German text also uses {0}, so callers pass the
    /// same argument in both languages.
    /// </summary>
    public string FixDataBasePruneRedundantAttendance
    {
        get
        {
            if (_language == "de")
                return "{0} redundante Anwesenheiten entfernt";

            return "Pruned {0} redundant attendances";
        }
    }

    /// <summary>
    /// Count template for merged attendance records; a count of 0 still formats, giving "Merged 0
    /// attendances", so any check for zero is up to the caller.
    /// </summary>
    public string FixDataBaseMergeAttendance
    {
        get
        {
            if (_language == "de")
                return "{0} Anwesenheiten zusammengeführt";

            return "Merged {0} attendances";
        }
    }

    /// <summary>
    /// Count template for removed duplicate grade records, in the same {0}-first style as the
    /// attendance variant.
    /// </summary>
    public string FixDataBasePruneRedundantGradingRecords
    {
        get
        {
            if (_language == "de")
                return "{0} redundante Noten entfernt";

            return "Pruned {0} redundant grades";
        }
    }

    /// <summary>
    /// Count template for merged grade records; with 5 the German text reads "5 Noten
    /// zusammengeführt".
    /// </summary>
    public string FixDataBaseMergeGradingRecords
    {
        get
        {
            if (_language == "de")
                return "{0} Noten zusammengeführt";

            return "Merged {0} grades";
        }
    }

    /// <summary>
    /// Count template for grading trees that were created because they were missing; one argument,
    /// the number added.
    /// </summary>
    public string FixDataBaseMissingGradingTrees
    {
        get
        {
            if (_language == "de")
                return "{0} fehlende Notenbäume erstellt";

            return "Added {0} missing grading trees";
        }
    }

    /// <summary>
    /// Grading system name for a 1 to 7 scale with tendency; it sits beside the 1 to 5 and 1 to 8
    /// variants.
    /// </summary>
    public string GradingSystemGermany1To7Tendency
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Noten 1 - 7 mit Tendenz";

            return "Germany - Grades 1 - 7 with Tendency";
        }
    }

    public string GradingSystemGermany1To8Tendency
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Noten 1 - 8 mit Tendenz";

            return "Germany - Grades 1 - 8 with Tendency";
        }
    }

    /// <summary>
    /// Title for a failed picture optimization; OptimizePicturesErrorMessage holds the matching
    /// body text.
    /// </summary>
    public string OptimizePicturesError
    {
        get
        {
            if (_language == "de")
                return "Optimieren fehlgeschlagen";

            return "Optimizing failed";
        }
    }

    public string OptimizePicturesErrorMessage
    {
        get
        {
            if (_language == "de")
                return "Die Bilder konnten nicht optimiert werden.";

            return "The pictures could not be optimized.";
        }
    }

    public string GradingSystemGermany1To8
    {
        get
        {
            if (_language == "de")
                return "Deutschland - Noten 1 - 8";

            return "Germany - Grades 1 - 8";
        }
    }

    /// <summary>
    /// Short caption for a file that is in use; it has no body text in this class and takes no
    /// arguments.
    /// </summary>
    public string FileInUse
    {
        get
        {
            if (_language == "de")
                return "Datei in Benutzung";

            return "File in use";
        }
    }

    /// <summary>
    /// This label text is quoted word for word inside NoPresentStudentsGradedHintMessage in both
    /// languages, so changing it means changing that message as well to keep the reference
    /// accurate.
    /// </summary>
    public string GradeMissingStudents
    {
        get
        {
            if (_language == "de")
                return "Benote abwesende Schüler";

            return "Grade missing students";
        }
    }

    /// <summary>
    /// Count template for attendance records that were assigned again; with 2 the English result is
    /// "2 Attendances reassociated".
    /// </summary>
    public string FixDataBaseReassociateAttendances
    {
        get
        {
            if (_language == "de")
                return "{0} Anwesenheiten neu zugewiesen";

            return "{0} Attendances reassociated";
        }
    }


    /// <summary>
    /// Title of the hint shown when nobody was graded; the body text follows in
    /// NoPresentStudentsGradedHintMessage.
    /// </summary>
    public string NoPresentStudentsGradedHintTitle
    {
        get
        {
            if (_language == "de")
                return "Keine Schüler benotet";

            return "No students graded";
        }
    }


    /// <summary>
    /// Uses escaped quotes to name the GradeMissingStudents option; no placeholder, so the text is
    /// returned ready to display.
    /// </summary>
    public string NoPresentStudentsGradedHintMessage
    {
        get
        {
            if (_language == "de")
                return "Alle zu benotenden Schüler waren in dieser Stunde abwesend. Wenn \"Benote abwesende Schüler\" angehakt ist, könne auch fehlende Schüler benotet werden.";

            return "All selected students were missing in this lesson. If you check \"Grade missing students\" even missing students will be graded.";
        }
    }

    /// <summary>
    /// Progress template for one course name. With the argument 7a, the English text reads
    /// Archiving Course/Class "7a"... while the German text has no trailing ellipsis.
    /// </summary>
    public string HideCourseProgress
    {
        get
        {
            if (_language == "de")
                return "Kurs/Klasse \"{0}\" wird archiviert";

            return "Archiving Course/Class \"{0}\"...";
        }
    }

    /// <summary>
    /// Backup reason label for a copied backup, written in lower case in both languages.
    /// </summary>
    public string BackupReasonCopied
    {
        get
        {
            if (_language == "de")
                return "kopiert";

            return "copied";
        }
    }

    /// <summary>
    /// Plain menu caption; only the umlaut differs between the languages.
    /// </summary>
    public string Menu
    {
        get
        {
            if (_language == "de")
                return "Menü";

            return "Menu";
        }
    }

    /// <summary>
    /// Loading indicator text; both variants end with three periods, not with a single ellipsis
    /// character.
    /// </summary>
    public string IsLoading
    {
        get
        {
            if (_language == "de")
                return "Lädt...";

            return "Loading...";
        }
    }

    /// <summary>
    /// Header of the OneNote connection panel; ConnectToOneNote and ConnectToOneNoteText supply the
    /// shorter and longer descriptions.
    /// </summary>
    public string ConnectToOneNoteHeader
    {
        get
        {
            if (_language == "de")
                return "Mit Microsoft OneNote verbinden";

            return "Connect to Microsoft OneNote";
        }
    }

    public string ConnectToOneNote
    {
        get
        {
            if (_language == "de")
                return "Anmelden bei Microsoft OneNote, um erweiterte Features wie Dateianhänge zu verwenden...";

            return "Connect to Microsoft OneNote to use sophisticated functions and file attachments...";
        }
    }

    public string Connect
    {
        get
        {
            if (_language == "de")
                return "Verbinden";

            return "Connect";
        }
    }

    /// <summary>
    /// Verbatim literal: the line breaks and blank lines are part of the returned value, and the
    /// newline characters come from the source file's own line endings. The hyphen bullets are
    /// plain text, not markup.
    /// </summary>
    public string ConnectToOneNoteText
    {
        get
        {
            if (_language == "de")
                return @"Du kannst eine erweiterte Unterrichtsplanung in Microsoft OneNote vornehmen.

Dabei verbindet sich TeacherStudio mit OneNote, so dass du erweiterte Funktionen wie z.B.:

- Das Anhängen von Dateien und Bildern
- Vielfältige Formatierungsmöglichkeiten
- Stiftbedienung

nutzen kannst.

Die Planung einer Unterrichtsstunde ist dabei eine Seite in deinem OneNote-Notizbuch. So kannst du deine Planungen jederzeit auch außerhalb von TeacherStudio vornehmen, diese wiederverwenden und weitergeben.
Alle eingegeben Daten werden unabhängig von TeacherStudio mit OneDrive synchronisiert, du kommst also von überall an deine Daten. Die TeacherStudio-Datenbank bleibt dabei klein und schnell.";

            // The English verbatim literal has its own layout and paragraph order; edits to the
            // German block are not mirrored here automatically.
            return @"You can use advanced planing features with Onenote.

TeacherStudio will be connected to OneNote which enables:

- Attaching images/files
- More formatting capabilities
- Pen support

Every lesson is linked to one page in a OneNote notebook. That way you can plan your lessons outside of TeacherStudio, reuse it in multiple lessons and share it with your colleagues.
The data is synchronized by OneDrive so you can access it everywhere. The TeacheStudio database remains small and fast.";
        }
    }

    /// <summary>
    /// Instruction text for choosing the OneNote page to link to a lesson; ChooseOneNotePage is the
    /// shorter action label.
    /// </summary>
    public string ChooseOneNotePageText
    {
        get
        {
            if (_language == "de")
                return "Wähle die OneNote-Seite, die mit dieser Unterrichtsstunde verbunden werden soll";

            return "Choose the OneNote page you want to link to this lesson";
        }
    }

    public string ChooseOneNotePage
    {
        get
        {
            if (_language == "de")
                return "OneNote-Seite verknüpfen";

            return "Link page";
        }
    }

    public string Select
    {
        get
        {
            if (_language == "de")
                return "Auswählen";

            return "Select";
        }
    }

    /// <summary>
    /// Label for unlinking a page; RemoveOneNotePageText is the matching confirmation question,
    /// which states that the page itself is kept.
    /// </summary>
    public string RemoveOneNotePage
    {
        get
        {
            if (_language == "de")
                return "OneNote-Seite lösen";

            return "Remove page link";
        }
    }

    public string RemoveOneNotePageText
    {
        get
        {
            if (_language == "de")
                return "Soll die Verbindung zu der OneNote-Seite gelöst werden ohne diese zu löschen?";

            return "Shall the link to the OneNote page be removed without deleting it?";
        }
    }

    /// <summary>
    /// Action label that opens the linked page in OneNote for editing.
    /// </summary>
    public string OpenOneNotePage
    {
        get
        {
            if (_language == "de")
                return "In OneNote bearbeiten";

            return "Launch page in OneNote";
        }
    }

    /// <summary>
    /// Selected by language only; nothing in this getter checks which platform is running.
    /// </summary>
    public string iOSBackupDescription
    {
        get
        {
            if (_language == "de")
                return "Lokale Sicherungen werden beim Löschen von TeacherStudio ebenfalls entfernt, sollten also per iTunes, Mail oder Cloud-Synchronisierung regelmäßig extern gesichert werden.";

            return "Local backups are removed when TeacherStudio is deleted. Make sure to transfer them via iTunes, Mail or Cloud synchronization regularly.";
        }
    }

    /// <summary>
    /// Action label for restoring an earlier purchase; RestoreUnlimitedCoursesDescription explains
    /// when it applies.
    /// </summary>
    public string RestoreBuyUnlimitedCourses
    {
        get
        {
            if (_language == "de")
                return "Kauf wiederherstellen";

            return "Restore purchase";
        }
    }

    public string BuyInformation
    {
        get
        {
            if (_language == "de")
                return "Käufe";

            return "Purchases";
        }
    }

    public string UnlimitedCourses
    {
        get
        {
            if (_language == "de")
                return "Unbegrenzte Kurse";

            return "Unlimited courses";
        }
    }

    /// <summary>
    /// Description shown next to the UnlimitedCourses caption; neither takes arguments.
    /// </summary>
    public string UnlimitedCoursesDescription
    {
        get
        {
            if (_language == "de")
                return "Kaufe TeacherStudio, um unbegrenzt viele Kurse zu verwalten.";

            return "Buy TeacherStudio to administer as many courses/classes as you want.";
        }
    }

    public string RestoreUnlimitedCoursesDescription
    {
        get
        {
            if (_language == "de")
                return "Wenn du TeacherStudio bereits mit demselben Konto erworben hast, kannst du die Lizenz für dieses Gerät wiederherstellen.";

            return "If you already bought TeacherStudio with this account you can restore the purchase for this device.";
        }
    }

    /// <summary>
    /// Caption for the unlocked state; the description that follows repeats it in a full sentence.
    /// </summary>
    public string UnlimitedCoursesPurchased
    {
        get
        {
            if (_language == "de")
                return "TeacherStudio freigeschaltet";

            return "TeacherStudio unlocked";
        }
    }

    public string UnlimitedCoursesPurchasedDescription
    {
        get
        {
            if (_language == "de")
                return "TeacherStudio wurde bereits erworben. Alle Funktionen stehen zur Verfügung.";

            return "You did already purchase TeacherStudio. All functions are unlocked.";
        }
    }

    /// <summary>
    /// Title for a failed restore; RestorePurchaseNotPossible supplies the body, which points to
    /// the signed-in account.
    /// </summary>
    public string RestorePurchaseNotPossibleTitle
    {
        get
        {
            if (_language == "de")
                return "Wiederherstellung fehlgeschlagen";

            return "Restore failed";
        }
    }

    public string RestorePurchaseNotPossible
    {
        get
        {
            if (_language == "de")
                return "Der Kauf konnte nicht wiederhergestellt werden. Stelle sicher, dass TeacherStudio mit dem Konto erworben wurde, das auf diesem Gerät angemeldet ist.";

            return "The purchase could not be restored. Make sure your are logged in with the same account you purchased TeacherStudio with.";
        }
    }

    /// <summary>
    /// Title for a failed purchase. PurchaseNotPossible holds the body; the German body has no
    /// final period, the English one does.
    /// </summary>
    public string PurchaseNotPossibleTitle
    {
        get 
        {
            if (_language == "de")
                return "Kauf fehlgeschlagen";

            return "Purchase failed";
        }
    }

    public string PurchaseNotPossible
    {
        get
        {
            if (_language == "de")
                return "Der Kauf konnte nicht durchgeführt werden";

            return "The purchase could not be completed.";
        }
    }
    
    /// <summary>
    /// Generic refresh label, with no placeholder and no context of its own.
    /// </summary>
    public string Refresh
    {
        get
        {
            if (_language == "de")
                return "Aktualisieren";

            return "Refresh";
        }
    }

    /// <summary>
    /// Notebooks, Pages and Sections are plain captions for the three levels of the OneNote
    /// hierarchy.
    /// </summary>
    public string Notebooks
    {
        get
        {
            if (_language == "de")
                return "Notizbücher";

            return "Notebooks";
        }
    }

    public string Pages
    {
        get
        {
            if (_language == "de")
                return "Seiten";

            return "Pages";
        }
    }

    public string Sections
    {
        get
        {
            if (_language == "de")
                return "Abschnitte";

            return "Sections";
        }
    }

    /// <summary>
    /// Display text used for a OneNote page that has no title of its own.
    /// </summary>
    public string OneNotePageWithoutTitle
    {
        get
        {
            if (_language == "de")
                return "Seite ohne Title";

            return "Page without title";
        }
    }

    /// <summary>
    /// Title for starting an app that is missing; LaunchApplicationNotInstalledDescription is the
    /// matching body.
    /// </summary>
    public string LaunchApplicationNotInstalled
    {
        get
        {
            if (_language == "de")
                return "Die zu startende App ist nicht installiert.";

            return "The app you tried to start is not installed.";
        }
    }

    public string LaunchApplicationNotInstalledDescription
    {
        get
        {
            if (_language == "de")
                return "Installiere die App aus dem Store, um sie starten zu können.";

            return "Install the needed app from the Store.";
        }
    }

    /// <summary>
    /// OneNote-specific variant of the missing-app title, paired with
    /// OneNoteNotInstalledDescription.
    /// </summary>
    public string OneNoteNotInstalled
    {
        get
        {
            if (_language == "de")
                return "OneNote ist nicht installiert";

            return "OneNote not installed";
        }
    }

    public string OneNoteNotInstalledDescription
    {
        get
        {
            if (_language == "de")
                return "Installiere OneNote, um diese Funktion verwenden zu können.";

            return "Install OneNote to use this function.";
        }
    }

    /// <summary>
    /// Title for a failed mail send; MailSendAdressesError supplies the body about invalid
    /// addresses.
    /// </summary>
    public string SendEmailFailed
    {
        get
        {
            if (_language == "de")
                return "Versand fehlgeschlagen";

            return "Mail could not be sent";
        }
    }

    public string MailSendAdressesError
    {
        get
        {
            if (_language == "de")
                return "Stelle sicher, dass alle Email-Adressen gültig sind.";

            return "Make sure that all email adresses are valid.";
        }
    }

    /// <summary>
    /// The German text is a verbatim literal split into two paragraphs by embedded line breaks,
    /// while the English text is a single line, so the layout differs between languages.
    /// </summary>
    public string OneNotePageButNotSignedIn
    {
        get
        {
            if (_language == "de")
                return @"Die verknüpfte OneNote-Seite konnte nicht geladen werden.

Melde dich bei OneNote an und stelle sicher, dass deine Internetverbindung stabil ist.";

            return "The linked OneNote page could not be loaded. Make sure you are signed in and have a stable internet connection";
        }
    }

    /// <summary>
    /// Action label for clearing the cache; DeletedCache and DeletedCacheSize report the result.
    /// </summary>
    public string DeleteCache
    {
        get
        {
            if (_language == "de")
                return "Cache leeren";

            return "Delete cache";
        }
    }

    public string DeletedCache
    {
        get
        {
            if (_language == "de")
                return "Cache geleert";

            return "Cache deleted";
        }
    }

    /// <summary>
    /// One-placeholder template; the template adds no unit, so the argument must carry the size and
    /// its unit. With "12 MB" the English text reads "12 MB have been deleted."
    /// </summary>
    public string DeletedCacheSize
    {
        get
        {
            if (_language == "de")
                return "Es wurden {0} freigegeben.";

            return "{0} have been deleted.";
        }
    }
    
    /// <summary>
    /// Title for a missing connection; NoInternetConnectionDescription adds the firewall hint.
    /// </summary>
    public string NoInternetConnection
    {
        get
        {
            if (_language == "de")
                return "Keine Internetverbindung";

            return "No Internet connection";
        }
    }

    public string NoInternetConnectionDescription
    {
        get
        {
            if (_language == "de")
                return "Es konnte keine Verbindung mit dem Internet hergestellt werden. Prüfe deine Verbindung und ggf. Firewalleinstellungen.";

            return "We could not connect to the Internet. Please check your connection and firewall settings.";
        }
    }

    /// <summary>
    /// Empty-state text for a notebook list with no entries.
    /// </summary>
    public string NoNotebooksFound
    {
        get
        {
            if (_language == "de")
                return "Es wurden keine Notebooks gefunden.";

            return "You don't have any notebooks yet.";
        }
    }

    /// <summary>
    /// Grading system name for a scale written with letters rather than numbers, with tendency.
    /// </summary>
    public string GradingSystemGermanyVToN
    {
        get
        {
            if (_language == "de")
                return "Deutschland Gesamtschule NDS - v bis n mit Tendenz";

            return "Germany NDS - v to n with Tendency";
        }
    }

    /// <summary>
    /// OneDrivePersonalAccount and OneDriveBusinessAccount label the two kinds of account for
    /// OneDrive; the OneNote pair below uses the same personal versus school-or-work split.
    /// </summary>
    public string OneDrivePersonalAccount
    {
        get
        {
            if (_language == "de")
                return "OneDrive - Privates Konto";

            return "OneDrive - private account";
        }
    }

    public string OneDriveBusinessAccount
    {
        get
        {
            if (_language == "de")
                return "Office 365 - Schul- oder Arbeitskonto";

            return "Office 365 - school or workaccount";
        }
    }

    /// <summary>
    /// Sign-in label for a personal Microsoft account; OneNoteBusinessAccount is the school or work
    /// counterpart.
    /// </summary>
    public string OneNotePersonalAccount
    {
        get
        {
            if (_language == "de")
                return "Mit Microsoft Konto anmelden - Privates Konto";

            return "Sign in with Microsoft - private account";
        }
    }

    public string OneNoteBusinessAccount
    {
        get
        {
            if (_language == "de")
                return "Mit Microsoft Konto anmelden - Schul- oder Arbeitskonto";

            return "Sign in with Microsoft - school or workaccount";
        }
    }

    /// <summary>
    /// Both branches return the same text, so the result does not depend on _language.
    /// </summary>
    public string Service
    {
        get
        {
            if (_language == "de")
                return "Service";

            return "Service";
        }
    }

    /// <summary>
    /// Despite the property name, both languages return the full word, not an abbreviation.
    /// </summary>
    public string CalendarWeekAcronym
    {
        get
        {
            if (_language == "de")
                return "Woche";

            return "Week";
        }
    }

    public string OptionsSettingsShowStudentsLastNameFirst
    {
        get
        {
            if (_language == "de")
                return "Nachnamen zuerst anzeigen";

            return "Show last name first";
        }
    }

    /// <summary>
    /// First of three gender sorting option labels; together with FemaleFirst and MaleFirst it
    /// covers every choice that this class names.
    /// </summary>
    public string GenderSortingStrategyIgnore
    {
        get
        {
            if (_language == "de")
                return "Nicht nach Geschlecht sortieren";

            return "Don't sort by gender";
        }
    }

    public string GenderSortingStrategyFemaleFirst
    {
        get
        {
            if (_language == "de")
                return "Mädchen zuerst";

            return "Girls first";
        }
    }

    public string GenderSortingStrategyMaleFirst
    {
        get
        {
            if (_language == "de")
                return "Jungs zuerst";

            return "Boys first";
        }
    }

    public string Gender
    {
        get
        {
            if (_language == "de")
                return "Geschlecht";

            return "Gender";
        }
    }

    /// <summary>
    /// CancelDays and AcceptDays are opposite actions; each has a Description property that states
    /// its effect on all appointments in the range.
    /// </summary>
    public string CancelDays
    {
        get
        {
            if (_language == "de")
                return "Tage absagen";

            return "Cancel days";
        }
    }

    public string AcceptDays
    {
        get
        {
            if (_language == "de")
                return "Tage zusagen";

            return "Accept days";
        }
    }

    public string CancelDaysDescription
    {
        get
        {
            if (_language == "de")
                return "Alle Termine und Unterrichtsstunden im gewählten Zeitraum werden abgesagt.";

            return "All appointments and lessons at the specified dates will be cancelled.";
        }
    }

    public string AcceptDaysDescription
    {
        get
        {
            if (_language == "de")
                return "Alle Termine und Unterrichtsstunden im gewählten Zeitraum werden zugesagt.";

            return "All appointments and lessons at the specified dates will be accepted.";
        }
    }

    /// <summary>
    /// Caption for the reason field of a cancellation; plain text with no placeholders.
    /// </summary>
    public string CancelReason
    {
        get
        {
            if (_language == "de")
                return "Begründung";

            return "Reason";
        }
    }

    /// <summary>
    /// Caption for the seating plan options; the layout, orientation and name-display labels
    /// follow.
    /// </summary>
    public string SeatingPlanOptions
    {
        get
        {
            if (_language == "de")
                return "Sitzplanoptionen";

            return "Seating plan options";
        }
    }

    /// <summary>
    /// The only getter here without a language check: the same word is returned for every _language
    /// value.
    /// </summary>
    public string SeatingPlanLayoutHorizontal
    {
        get
        {
            return "Horizontal";
        }
    }

    public string SeatingPlanLayoutVertical
    {
        get
        {
            if (_language == "de")
                return "Vertikal";

            return "Vertical";
        }
    }

    public string SeatingPlanShowNames
    {
        get
        {
            if (_language == "de")
                return "Namen anzeigen";

            return "Show names";
        }
    }

    public string SeatingPlanLayout
    {
        get
        {
            if (_language == "de")
                return "Ausrichtung der Sitze";

            return "Layout of seats";
        }
    }

    /// <summary>
    /// Settings label for dialog animations; only the text is defined here, not where the option
    /// applies.
    /// </summary>
    public string OptionsSettingsUseAndroidPopupAnimations
    {
        get
        {
            if (_language == "de")
                return "Verwende Animationen für Dialoge";

            return "Use animations for dialogs";
        }
    }

    public string OpenOneNoteFile
    {
        get
        {
            if (_language == "de")
                return "Datei öffnen";

            return "Open file";
        }
    }

    /// <summary>
    /// Short marker for pages with attachments; OneNotePageFileInfo holds the detailed text.
    /// </summary>
    public string OneNotePageHasFiles
    {
        get
        {
            if (_language == "de")
                return "Beinhaltet Anhänge";

            return "Contains attachments";
        }
    }

    /// <summary>
    /// Verbatim template with {0} on its own line. The argument is inserted as it is, so a list
    /// joined with line breaks keeps them. The German text adds a blank line before {0} that the
    /// English text lacks.
    /// </summary>
    public string OneNotePageFileInfo
    {
        get
        {
            if (_language == "de")
                return @"Diese OneNote-Seite beinhaltet folgende Anhänge:

{0}
Öffne OneNote, um Zugriff auf diese zu erhalten.";

            return @"This OneNote page contains attachments:
{0}
Open OneNote to access them.";
        }
    }

    public string OneNotePageHasInk
    {
        get
        {
            if (_language == "de")
                return "Enthält Zeichnungen";

            return "Contains drawings";
        }
    }

    /// <summary>
    /// Inside a verbatim literal, "" becomes one quote character, so the menu and option names in
    /// this text appear in quotation marks.
    /// </summary>
    public string OneNotePageHasInkInfo
    {
        get
        {
            if (_language == "de")
                return @"Diese OneNote-Seite enthält Zeichnungen.

Zeichnungen werden in der von Microsoft bereitgestellten OneNote-Programmiererschnittstelle als Beta-Funktion unterstützt.

Es können also noch Fehler in der Darstellung auftreten.

So werden einige Zeichnungen z.B. nicht dargestellt. Das betrifft insbesondere einige Formate, die mit Desktop-OneNote erstellt wurden. Diese Zeichnungen können per Kontextmenü-Funktion ""Ausgewähltes Freihandelement als Zeichnung behandeln"" umgewandelt werden. Dieses Verhalten kann auch grundsätzlich deaktiviert werden, indem in den Optionen von OneNote ""Automatische Handschriftenerkennung aktivieren"" deaktiviert wird.

Öffne OneNote, um die Zeichnungen zu sehen.";

            // English counterpart, also verbatim; its doubled quotes turn into single quotation
            // marks in the same way.
            return @"This OneNote page contains drawings.

Drawings are supported by the OneNote application interface provided to us by Microsoft in a Beta version.

This means there can still occur some problems with the presentation.

Specifically some formats created by the OneNote Win32 client are not rendered correctly. This can be worked around by selecting ink in the OneNote Win32 client, right click, then ""treat as drawing"". You can also disable this behavior from the OneNote Win32 client by going into File, Options, Advanced ""Enable automatic handwriting recognition"" and switching that option off.

Open OneNote to see your drawings.";
        }
    }

    /// <summary>
    /// Title for an error while loading page content; it takes no arguments, so any error detail
    /// has to be shown separately.
    /// </summary>
    public string OneNoteLoadHtmlErrorTitle
    {
        get
        {
            if (_language == "de")
                return "Fehler beim Laden der OneNote-Seite";

            return "Error when loading the OneNote page";
        }
    }

    /// <summary>
    /// Both branches return "Text", so the value is the same for every language.
    /// </summary>
    public string OneNoteText
    {
        get
        {
            if (_language == "de")
                return "Text";

            return "Text";
        }
    }

    public string OneNoteInk
    {
        get
        {
            if (_language == "de")
                return "Zeichnungen";

            return "Drawings";
        }
    }

    /// <summary>
    /// Shown when a page has no drawings; OneNoteNoInkLoaded covers a page whose drawings exist but
    /// have not been loaded.
    /// </summary>
    public string OneNoteNoInk
    {
        get
        {
            if (_language == "de")
                return "Diese OneNote-Seite beinhaltet keine Zeichnungen.";

            return "This OneNote page doesn't contain drawings.";
        }
    }

    public string OneNoteNoInkLoaded
    {
        get
        {
            if (_language == "de")
                return "Aktualisiere diese OneNote-Seite, damit die enthaltenen Zeichnungen angezeigt werden.";

            return "This OneNote page has to be refreshed before the drawings can be rendered.";
        }
    }

    /// <summary>
    /// Settings label for local database encryption; IsDbEncryptedDescription explains the
    /// trade-off with performance.
    /// </summary>
    public string IsDbEncrypted
    {
        get
        {
            if (_language == "de")
                return "Datenbank lokal verschlüsseln";

            return "Encrypt database locally";
        }
    }

    public string IsDbEncryptedDescription
    {
        get
        {
            if (_language == "de")
                return "Die Verschlüsselung der Datenbank kann die Performance negativ beeinflussen, erhöht aber die Sicherheit inbesondere, wenn die Festplatte nicht bereits verschlüsselt ist.";

            return "Encrypting the database can influence performance but increases security especially if your harddisk is not encrypted already.";
        }
    }

    /// <summary>
    /// EncryptDatabase and DecryptDatabase are the action labels for the two directions of that
    /// setting.
    /// </summary>
    public string EncryptDatabase
    {
        get
        {
            if (_language == "de")
                return "Datenbank verschlüsseln";

            return "Encrypt database";
        }
    }

    public string DecryptDatabase
    {
        get
        {
            if (_language == "de")
                return "Datenbank entschlüsseln";

            return "Decrypt database";
        }
    }
    /// <summary>
    /// Title for moving lesson plans automatically; the description and error texts that follow
    /// belong to the same feature.
    /// </summary>
    public string MoveLessonsTitle
    {
        get
        {
            if (_language == "de")
                return "Unterrichtsplanung automatisch anpassen";

            return "Move lesson plans";
        }
    }
    public string MoveLessonsDescription
    {
        get
        {
            if (_language == "de")
                return "Verschiebt alle Unterrichtsplanungen im abgesagten Zeitbereich auf die nachfolgenden Unterrichtsstunden";

            return "Moves all lesson plans in the canceled lesson(s) to the following lessons";
        }
    }
    /// <summary>
    /// General error title for moving lesson plans. The two texts below give specific causes: no
    /// lesson without a plan, or a partial failure.
    /// </summary>
    public string MoveLessonsError
    {
        get
        {
            if (_language == "de")
                return "Verschieben von Unterrichtsplanungen nicht möglich.";

            return "Moving of lesson plans not possible.";
        }
    }

    public string MoveLessonsErrorNoEmptyLessonDescription
    {
        get
        {
            if (_language == "de")
                return "Es gibt keine Unterrichtsstunde ohne Planung, in die die abgesagten Stunden verschoben werden könnten.";

            return "There are no lessons without a plan to move the canceled lesson plans into.";
        }
    }

    public string MoveMultipleLessonsError
    {
        get
        {
            if (_language == "de")
                return "Einige Unterrichtsplanungen konnten nicht verschoben werden.";

            return "Some lesson plans could not be moved";
        }
    }

    /// <summary>
    /// Label for shifting a plan by one lesson; the German text begins with the numeral "1." and
    /// MoveLessonPlanToPreviousLesson mirrors it backwards.
    /// </summary>
    public string MoveLessonPlanToNextLesson
    {
        get
        {
            if (_language == "de")
                return "1. Stunde in die Zukunft verschieben";

            return "Move one lesson into the future";
        }
    }

    public string MoveLessonPlanToPreviousLesson
    {
        get
        {
            if (_language == "de")
                return "1. Stunde in die Vergangenheit verschieben";

            return "Move one lesson into the past";
        }
    }


    /// <summary>
    /// Checklist filter label for hiding finished entries.
    /// </summary>
    public string ChecklistsHideDoneEntries
    {
        get
        {
            if (_language == "de")
                return "Fertige Einträge ausblenden";

            return "Hide finished entries";
        }
    }

    /// <summary>
    /// One-placeholder template for a birthday entry; the German text forms a sentence, while the
    /// English one uses a dash after the name.
    /// </summary>
    public string StudentHasBirthdayText
    {
        get
        {
            if (_language == "de")
                return "{0} hat Geburtstag";

            return "{0} - Birthday";
        }
    }

    /// <summary>
    /// Caption for a newer cloud copy; SyncNewerFilesOnlineMessage and its XF variant supply the
    /// body text.
    /// </summary>
    public string SyncNewerFilesOnlineCaption
    {
        get
        {
            if (_language == "de")
                return "Die Datenbank ist nicht aktuell";

            return "Your database is not up to date";
        }
    }

    /// <summary>
    /// The single {0} has no format specifier, so the timestamp text comes from the argument's own
    /// formatting under the culture used for the Format call.
    /// </summary>
    public string SyncNewerFilesOnlineMessage
    {
        get
        {
            if (_language == "de")
                return "In der Cloud liegen neuere Daten vom {0} vor. Sollen diese jetzt heruntergeladen werden?";

            return "Your synchronized data in the cloud has been uploaded at {0}. Do you want to download it now?";
        }
    }

    /// <summary>
    /// Same first sentence and placeholder as SyncNewerFilesOnlineMessage but without the download
    /// question, so one argument still suffices.
    /// </summary>
    public string SyncNewerFilesOnlineMessageXF
    {
        get
        {
            if (_language == "de")
                return "In der Cloud liegen neuere Daten vom {0} vor.";

            return "Your synchronized data in the cloud has been uploaded at {0}.";
        }
    }

    public string Notifications
    {
        get
        {
            if (_language == "de")
                return "Benachrichtigungen";

            return "Notifications";
        }
    }

    /// <summary>
    /// Description of where notifications appear; it takes no arguments.
    /// </summary>
    public string NotificationsDescription
    {
        get
        {
            if (_language == "de")
                return "Benachrichtigungen werden im Benachrichtigungsbereich des Betriebssystems angezeigt.";

            return "Notifications are shown in the allocated place for the operating system you use.";
        }
    }

    public string AddLastEnteredStudentTitle
    {
        get
        {
            if (_language == "de")
                return "Schüler hinzufügen?";

            return "Add student?";
        }
    }

    /// <summary>
    /// Two-placeholder template: {0} and {1} are joined by a space inside escaped quotes. With
    /// arguments A and B, the English text starts "A B" has been entered. Passing only one argument
    /// throws a FormatException.
    /// </summary>
    public string AddLastEnteredStudentMessage
    {
        get
        {
            if (_language == "de")
                return "\"{0} {1}\" wurde bereits eingegeben, aber noch nicht hinzugefügt. Soll der Schüler vor dem Schließen des Dialogs hinzugefügt werden?";

            return "\"{0} {1}\" has been entered but not added. Do you want to add the student before closing the dialog?";
        }
    }

    public string ShowBirthdayNotfifications
    {
        get
        {
            if (_language == "de")
                return "Bei Geburtstagen benachrichtigen";

            return "Notify on birthdays";
        }
    }

    /// <summary>
    /// English appends s directly after {0}: the argument Sam gives "It's Sams birthday." The
    /// German text places {0} at the start instead.
    /// </summary>
    public string NotificationBirthdayToday
    {
        get
        {
            if (_language == "de")
                return "{0} hat heute Geburtstag.";

            return "It's {0}s birthday.";
        }
    }

    /// <summary>
    /// {0} takes the name and {1} the day, in the same order in both languages. The three
    /// week-relative templates that follow use the same argument layout, so a caller can switch
    /// templates without reordering arguments.
    /// </summary>
    public string NotificationBirthdayLastWeek
    {
        get
        {
            if (_language == "de")
                return "{0} hatte letzte Woche am {1} Geburtstag.";

            return "{0}s birthday was last week on {1}.";
        }
    }

    public string NotificationBirthdayNextWeek
    {
        get
        {
            if (_language == "de")
                return "{0} hat nächste Woche am {1} Geburtstag.";

            return "It's {0}s birthday next week on {1}.";
        }
    }

    public string NotificationBirthdayThisWeek
    {
        get
        {
            if (_language == "de")
                return "{0} hat diese Woche am {1} Geburtstag.";

            return "It's {0}s birthday this week on {1}.";
        }
    }

    /// <summary>
    /// Action label in a notification that shows the contact details.
    /// </summary>
    public string NotificationShowContactInfo
    {
        get
        {
            if (_language == "de")
                return "Kontaktinfos anzeigen";

            return "Show contact info";
        }
    }

    /// <summary>
    /// Category name under which birthday notifications are grouped.
    /// </summary>
    public string NotificationCatgegoryBirthdays
    {
        get
        {
            if (_language == "de")
                return "Geburtstage";

            return "Birthdays";
        }
    }

    public string ReusableRemarks
    {
        get
        {
            if (_language == "de")
                return "Wiederverwendbare Bemerkungen";

            return "Reusable remarks";
        }
    }

    public string Lessons
    {
        get
        {
            if (_language == "de")
                return "Unterrichtsstunden";

            return "Lessons";
        }
    }

    /// <summary>
    /// One-placeholder warning with the remark name in escaped quotes; the text states that
    /// deleting the remark removes it from all students.
    /// </summary>
    public string DeleteRemarkStatusMessage
    {
        get
        {
            if (_language == "de")
                return "Die wiederverwendbare Bemerkung \"{0}\" wird gelöscht. Dadurch werden alle Einträge dieser Bemerkung aus allen Schülern entfernt.";

            return "The reusable remark \"{0}\" will be deleted. This deletes all entries of this remark for all students.";
        }
    }

    public string DeleteRemarkStatusTitle
    {
        get
        {
            if (_language == "de")
                return "Wiederverwendbare Bemerkung löschen";

            return "Delete reusable remark";
        }
    }

    public string EditRemarkStatusTitle
    {
        get
        {
            if (_language == "de")
                return "Bemerkung bearbeiten";

            return "Edit remark";
        }
    }

    /// <summary>
    /// Label for choosing the picture of a reusable remark, next to the color and
    /// show-in-attendance options.
    /// </summary>
    public string ChooseIcon
    {
        get
        {
            if (_language == "de")
                return "Bild auswählen";

            return "Choose picture";
        }
    }

    public string RemarkStatusShowInAttendance
    {
        get
        {
            if (_language == "de")
                return "In Anwesenheit anzeigen";

            return "Show in attendance";
        }
    }

    public string Color
    {
        get
        {
            if (_language == "de")
                return "Farbe";

            return "Color";
        }
    }

    /// <summary>
    /// Settings label for checking at launch whether the cloud holds a newer backup; it is the last
    /// text in this class.
    /// </summary>
    public string CheckForNewerOnlineBackup
    {
        get
        {
            if (_language == "de")
                return "Bei Start auf neuere Cloud-Sicherung prüfen";

            return "Check for newer online backup when launching";
        }
    }
}

/*
 * Supplies localized user-interface text for licensing and subscriptions, plus features, automatic
 * sync, WebDAV errors, update prompts, display options and online backups, as one part of the
 * partial ResourcesInstance class. Each property is a read-only getter that compares the _language
 * member to "de" on every read. It returns the German text on a match and the English text for any
 * other value, including null, since string equality with null is simply false. Some strings
 * contain composite-format placeholders and must go through string.Format with enough arguments.
 * The one cached value is the German dictionary at the end, which is built on first access and
 * then reused.
 */
#region Using

using System;
using System.Collections.Generic;

#endregion

namespace DrateTo.TeacherStudio.Localization
{
    public partial class ResourcesInstance
    {
        #region Textual Resources

        /// <summary>
        /// No text is stored per instance. Changing _language therefore shows up on the very next
        /// read of this or any other getter here, with no reload step.
        /// </summary>
        public string LicenseDownloadFailed
        {
            get => _language == "de" ? "TeacherStudio+ Lizenz konnte nicht heruntergeladen werden" :
                                       "TeacherStudio+ license could not be downloaded";
        }

        public string CheckPlusLicense
        {
            get => _language == "de" ? "Lizenz prüfen" : "Check license";
        }

        public string DeletePlusLicense
        {
            get => _language == "de" ? "Lizenz löschen" : "Delete license";
        }

        /// <summary>
        /// Shared heading for two alternative bodies, OrderNotFoundDescription and
        /// OrderNotFoundDescriptionStore.
        /// </summary>
        public string OrderNotFoundTitle
        {
            get => _language == "de" ? "Bestellung nicht gefunden" : "Order not found";
        }

        /// <summary>
        /// The body names both inputs that failed to match, the customer name and the license key,
        /// and asks the user to check them.
        /// </summary>
        public string OrderNotFoundDescription
        {
            get => _language == "de" ? "Es konnte keine Bestellung mit diesem Namen und Lizenzschlüssel gefunden werden. Bitte prüfe deine Eingaben."
            : "No order with this name und license key found. Please check your entries.";
        }

        /// <summary>
        /// Store variant of the body above. Its wording names no specific input, while
        /// OrderNotFoundDescription names name and key.
        /// </summary>
        public string OrderNotFoundDescriptionStore
        {
            get => _language == "de" ? "Die Aktivierung war nicht erfolgreich. Bitte prüfen deine Eingaben."
            : "Activation not possible. Please check your entries.";
        }

        /// <summary>
        /// Short message with no placeholder. The device is not named in the text, so none needs to
        /// be supplied.
        /// </summary>
        public string LicenseFileWrongMachineId
        {
            get => _language == "de" ? "Lizenz gehört nicht zu diesem Gerät" : "License does not fit this device";
        }

        /// <summary>
        /// Heading that pairs with TooManyActivationsDescription.
        /// </summary>
        public string TooManyActivationsTitle
        {
            get => _language == "de" ? "Zu viele Aktivierungen" : "Too many activations";
        }

        /// <summary>
        /// Tells the user the way out: deactivate one device before adding another. The text itself
        /// sets no device limit.
        /// </summary>
        public string TooManyActivationsDescription
        {
            get => _language == "de" ? "Diese Lizenz wurde auf zu vielen Geräten aktiviert. Deaktiviere ein Gerät bevor du ein weiteres aktivierst." :
            "This license was used on too many devices. Deactivate a device before activating another one.";
        }

        /// <summary>
        /// The course count of 2 is literal text in both branches. If the limit changes, both
        /// strings must be edited by hand to stay accurate.
        /// </summary>
        public string LicenseIntroduction
        {
            get => _language == "de" ? "Um mehr als 2 Kurse mit TeacherStudio zu verwalten, wird eine Lizenz benötigt." : "To manage more than 2 courses/classes with TeacherStudio you need a license.";
        }

        /// <summary>
        /// Separate from LicenseInactive: this one describes an expired license, while that one
        /// describes an ended subscription.
        /// </summary>
        public string LicenseExpired
        {
            get => _language == "de" ? "Lizenz abgelaufen" : "License expired";
        }

        public string LicenseInactive
        {
            get => _language == "de" ? "Abonnement beendet" : "Subscription inactive";
        }

        /// <summary>
        /// Heading shared by the two description variants that follow.
        /// </summary>
        public string NameOfCustomerDoesNotMatchTitle
        {
            get => _language == "de" ? "Name des Kunden stimmt nicht überein." : "Name of customer does not match.";
        }

        /// <summary>
        /// Asks the user to check both the name and the license key against the order confirmation.
        /// </summary>
        public string NameOfCustomerDoesNotMatchDescription
        {
            get => _language == "de" ? "Prüfe, ob sowohl Name als auch Lizenzschlüssel exakt so wie auf der Bestellbestätigung eingegeben wurden." :
            "Make sure that customer name and license key are entered correctly.";
        }

        /// <summary>
        /// Store variant of the body above. It asks for name and password instead of name and
        /// license key, with otherwise the same wording.
        /// </summary>
        public string NameOfCustomerDoesNotMatchDescriptionStore
        {
            get => _language == "de" ? "Prüfe, ob sowohl Name als auch Passwort exakt so wie auf der Bestellbestätigung eingegeben wurden." :
            "Make sure that customer name and password are entered correctly.";
        }

        public string CurrentMachineIsNotActive
        {
            get => _language == "de" ? "Dieses Gerät ist nicht aktiviert" : "This device is not activated";
        }

        /// <summary>
        /// Both branches return the same word, so this label looks the same in either language.
        /// </summary>
        public string LicenseHelpInfoHeader
        {
            get => _language == "de" ? "Information" : "Information";
        }

        public string LicenseManagementHeader
        {
            get => _language == "de" ? "Lizenzverwaltung" : "License Management";
        }

        /// <summary>
        /// Ends in a colon in both languages, so it reads as a label that sits before a value such
        /// as a date.
        /// </summary>
        public string LicenseNextBill
        {
            get => _language == "de" ? "Nächste Abbuchung:" : "Next bill:";
        }

        public string LicenseChangePaymentMethod
        {
            get => _language == "de" ? "Zahlungsmethode ändern" : "Change payment method";
        }

        public string LicenseCancelSubscription
        {
            get => _language == "de" ? "Abonnement beenden" : "Cancel subscription";
        }

        /// <summary>
        /// Title for the error shown when subscription information cannot be fetched;
        /// GetLicenseSubscriptionInfoErrorMessageNoConnection supplies the matching body.
        /// </summary>
        public string GetLicenseSubscriptionInfoErrorTitle
        {
            get => _language == "de" ? "Fehler" : "Fehler";
        }

        public string GetLicenseSubscriptionInfoErrorMessageNoConnection
        {
            get => _language == "de" ? "Es konnte keine Verbindung mit dem Lizenz-Server hergestellt werden." :
            "No connection to the license server could be established.";
        }

        /// <summary>
        /// Also ends in a colon in both languages, so it is a label for an end value shown after
        /// it.
        /// </summary>
        public string LicenseCancellation
        {
            get => _language == "de" ? "Abonnement endet:" : "Subscription ends:";
        }

        public string DeleteGrade
        {
            get => _language == "de" ? "Note löschen" : "Delete grade";
        }

        public string AppointmentNoInteractivityText
        {
            get => _language == "de" ? "Termine können durch einen Rechtsklick in der Liste bearbeitet werden."
            : "Appointments can be edited by right clicking on them in the list on the left side.";
        }

        public string SeatingPlan
        {
            get => _language == "de" ? "Sitzplan" : "Seating plan";
        }

        /// <summary>
        /// Intro text for the plus-feature section. The German text uses gender-inclusive asterisk
        /// forms, and the two languages are worded independently rather than translated line by
        /// line.
        /// </summary>
        public string PlusFeaturesDescription
        {
            get => _language == "de" ?
                "Plus Features sind Funktionen, die mit dem TeacherStudio+ Abonnement zur Verfügung stehen. Diese Funktionen sind optional und hier an- und abschaltbar, so dass jede*r Nutzer*in sich hier ein optimales TeacherStudio-Erlebnis zusammenstellen kann." :
                "Plus Features are special functions which are available with the TeacherStudio+ subscription. Some of those functions are optional so each user can enable or disable them to configure TeacherStudio to her/his liking.";
        }

        /// <summary>
        /// Each plus feature has a Title and Text pair: new students, new courses, auto sync and,
        /// further down, new lessons.
        /// </summary>
        public string PlusFeatureNewStudentsTitle
        {
            get => _language == "de" ? "Erweiterte Schüleransicht" : "Advanced students view";
        }

        public string PlusFeatureNewStudentsText
        {
            get => _language == "de" ? "Die erweiterte Schüleransicht hat eine hohe Informationsdichte, so dass mehr Informationen zu den Schüler*innen auf einmal angesehen werden können."
            : "The advanced student view shows more information regarding students in a more compact way.";
        }

        public string PlusFeatureNewCoursesTitle
        {
            get => _language == "de" ? "Erweiterte Kursansicht" : "Advanced course/class view";
        }

        public string PlusFeatureNewCoursesText
        {
            get => _language == "de" ? "Die erweiterte Kursansicht zeigt insbesondere alle Noten in Kurs/Klasse in tabellarischer Form mit hoher Informationsdichte."
            : "The advanced course/class view show grades and other course related information in a more compact way.";
        }

        /// <summary>
        /// Only the English branch carries the "(Preview)" marker. The German text is the same as
        /// AutomaticSync below.
        /// </summary>
        public string PlusFeatureAutoSyncTitle
        {
            get => _language == "de" ? "Automatische Synchronisierung" : "Automatic Synchronization (Preview)";
        }

        /// <summary>
        /// The English branch contains \n, so it shows as two lines. The second line is a preview
        /// notice that the German branch does not have.
        /// </summary>
        public string PlusFeatureAutoSyncText
        {
            get => _language == "de" ?
                "Die automatische Synchronisierung lädt Daten automatisch per gewähltem Cloud-Dienst hoch- oder herunter."
                : "The Automatic Synchronization automatically up- and downlads data via the chosen cloud service\nThis is a Preview Feature. It has been tested by us thoroughly but undesired behavior is still a possibility.";
        }

        public string PlusFeaturesAvailableTitle
        {
            get => _language == "de" ? "Neue Plus Features" : "New Plus Features";
        }

        /// <summary>
        /// Ends in a colon in both languages, so it leads into a list of the new features.
        /// </summary>
        public string PlusFeaturesAvailableText
        {
            get => _language == "de" ? "Neue Features für Nutzer*innen des TeacherStudio+ Abonnements stehen jetzt zur Verfügung:"
                : "New features for users of the TeacherStudio+ subscription are now available:";
        }

        public string PlusFeaturesAvailableButton
        {
            get => _language == "de" ? "Plus Features aktivieren" : "Activate Plus Features";
        }

        /// <summary>
        /// The \n in each branch puts the offer's time limit on its own line.
        /// </summary>
        public string PlusSaleText
        {
            get => _language == "de" ? "Da du bereits TeacherStudio im Microsoft App Store erworben hast, erhältst du auf das erste Jahr TeacherStudio+ 40% Rabatt.\nDieses Angebot ist bis zum 28.02.2023 gültig."
            : "Since you already bought TeacherStudio in the Microsoft App Store you get 40$ off on TeacherStudio+ for the first year.\nThis offer is valid until 28.02.2023";
        }

        public string BackupFolderNotFoundTitle
        {
            get => _language == "de" ? "Fehler beim Öffnen des Ordners" : "Error when opening folder";
        }

        /// <summary>
        /// Lists possible causes (deleted, moved, renamed, access withdrawn) instead of one
        /// diagnosis, because the text cannot tell which one happened.
        /// </summary>
        public string BackupFolderNotFoundMessage
        {
            get => _language == "de" ? "Der Ordner konnte nicht geöffnet worden. Möglicherweise wurde er gelöscht, verschoben, umbenannt oder TeacherStudio wurden die Berechtigungen für diesen Ordner entzogen."
            : "The folder could not be opened. It was possibly deleted, renamed, moved or TeacherStudio is not allowed to access it anymore.";
        }

        public string SortByIdFirst
        {
            get => _language == "de" ? "Zuerst nach Kennung sortieren" : "Sort by ID first";
        }

        /// <summary>
        /// Title and text pair for the lessons view, in the same pattern as the other plus
        /// features.
        /// </summary>
        public string PlusFeatureNewLessonsTitle
        {
            get => _language == "de" ? "Erweiterte Stundenansicht" : "Advanced lessons view";
        }

        public string PlusFeatureNewLessonsText
        {
            get => _language == "de" ? "Die erweiterte Studenansicht erleichtert mit ihrer hohen Informationsdichte insbesondere die Unterrichtsplanung."
            : "Die advanced lessons view makes planning even easier by showing more information in a compact way.";
        }

        public string AutomaticSync
        {
            get => _language == "de" ? "Automatische Synchronisierung" : "Automatic Synchronization";
        }

        /// <summary>
        /// Generic hint that names no particular feature, so any plus feature can use it.
        /// </summary>
        public string AutomaticSyncPlusHint
        {
            get => _language == "de" ? "Dieses Plus-Feature steht mit dem TeacherStudio+ Abonnement zur Verfügung." : "This Plus-Feature is available with the TeacherStudio+ subscription.";
        }

        public string ManageLicensing
        {
            get => _language == "de" ? "Lizenzierung anpassen" : "Manage Licensing";
        }

        /// <summary>
        /// Past-tense status message, separate from the AutomaticSync label above.
        /// </summary>
        public string AutomaticSyncDisabled
        {
            get => _language == "de" ? "Die automatische Synchronisierung wurde deaktiviert." : "The automatic synchronization has been disabled.";
        }

        /// <summary>
        /// Short action text for the setup step; the header and description follow.
        /// </summary>
        public string AutoSyncSetupConfirm
        {
            get => _language == "de" ? "Einrichten" : "Finish";
        }

        public string AutoSyncSetupHeader
        {
            get => _language == "de" ? "Einrichtung" : "Setup";
        }

        /// <summary>
        /// Offers two choices in one sentence: reuse a database already set up for sync, or type a
        /// new name. NewDatabasePlaceholder fits the entry field for the second choice.
        /// </summary>
        public string AutoSyncSetupDescription
        {
            get => _language == "de" ? "Wähle eine bereits für die automatische Synchronisation eingerichtete Datenbank aus oder gebe einen neuen Namen für deine lokale Datenbank ein, die du mit der Cloud synchronisieren möchtest:" :
            "Please chosoe an existing database you already set up for automatic synchronization or enter a new database name to start synchronizing your local database.";
        }

        public string NewDatabasePlaceholder
        {
            get => _language == "de" ? "Name der Datenbank" : "Name of the database";
        }

        /// <summary>
        /// States the precondition for turning sync on: at least one successful upload or download
        /// must come first.
        /// </summary>
        public string AutoSyncSetupHint
        {
            get => _language == "de" ? "Kann aktiviert werden, sobald erfolgreich hoch- oder heruntergeladen wurde." : "Can be activated after first successfull up- or download.";
        }

        public string AutoSyncActiveInfoLabel
        {
            get => _language == "de" ? "Automatische Synchronisierung ist aktiv" : "Automatic Synchronization is active";
        }

        /// <summary>
        /// Both last-transfer labels end in a colon, so each reads as a label before a time value.
        /// </summary>
        public string AutoSyncLastDownload
        {
            get => _language == "de" ? "Letzter Download:" : "Last Download:";
        }

        public string AutoSyncLastUpload
        {
            get => _language == "de" ? "Letzter Upload:" : "Last Upload:";
        }

        /// <summary>
        /// Running, data changed and up to date are three separate status texts, so each state has
        /// its own string.
        /// </summary>
        public string AutoSyncIsRunningText
        {
            get => _language == "de" ? "Synchronisierung wird durchgeführt..." : "Sync running...";
        }

        public string AutoSyncDataChangedText
        {
            get => _language == "de" ? "Daten verändert..." : "Data changed...";
        }

        public string AutoSyncDataIsUptoDateText
        {
            get => _language == "de" ? "Daten aktuell" : "Data up to date";
        }

        public string AutoSyncNow
        {
            get => _language == "de" ? "Jetzt synchronisieren" : "Sync now";
        }

        public string NewGoogleAccount
        {
            get => _language == "de" ? "Mit Google Konto anmelden" : "Sign in with Google account";
        }

        /// <summary>
        /// The general verbs and nouns from here on are plain one-word or two-word labels with no
        /// placeholders.
        /// </summary>
        public string Show
        {
            get => _language == "de" ? "Anzeigen" : "Show";
        }

        public string Accept
        {
            get => _language == "de" ? "Zusagen" : "Accept";
        }

        public string Seats
        {
            get => _language == "de" ? "Plätze" : "Seats";
        }

        public string NewReusableRemarkStatus
        {
            get => _language == "de" ? "Neue Bemerkung" : "New Remark";
        }

        public string Rename
        {
            get => _language == "de" ? "Umbenennen" : "Rename";
        }

        /// <summary>
        /// Both calendar abbreviations are the same in both languages, so the branch changes
        /// nothing for them.
        /// </summary>
        public string CalendarModeSixDayWeekShort
        {
            get => _language == "de" ? "Mo - Sa" : "Mo - Sa";
        }

        public string CalendarModeWorkWeekShort
        {
            get => _language == "de" ? "Mo - Fr" : "Mo - Fr";
        }

        public string OpenFile
        {
            get => _language == "de" ? "Datei öffnen" : "Open file";
        }

        /// <summary>
        /// The HTTP status 405 (Method Not Allowed) is written as literal text at the start of both
        /// branches, so the code shows without formatting.
        /// </summary>
        public string WebDavNoAccess
        {
            get => _language == "de" ? "405: Auf diesen Ordner kann nicht zugegriffen werden. Bitte prüfe die eingetragene Url und die WebDAV-Konfiguration." :
            "405: This folder is not accessible. Please check your url and configuration.";
        }

        /// <summary>
        /// The escaped quotes produce literal quote marks around the setting name. Each language
        /// quotes the setting's label in that language, so the quoted text must match the option's
        /// visible label.
        /// </summary>
        public string WebDavCertificateError
        {
            get => _language == "de" ? "Das eingesetzte Zertifikat ist nicht vertrauenswürdig. Wenn du dieses Zertifikat nutzen möchtest, aktiviere \"Zertifikatsfehler ignorieren\"." :
            "The used certificate is not trustworthy. If you want to use it please activate \"Ignore certificate errors\".";
        }

        /// <summary>
        /// Same body as WebDavNoAccess but with the standard HTTP status 403 (Forbidden) at the
        /// front, so the two cases can be told apart.
        /// </summary>
        public string WebDavForbidden
        {
            get => _language == "de" ? "403: Auf diesen Ordner kann nicht zugegriffen werden. Bitte prüfe die eingetragene Url und die WebDAV-Konfiguration." :
            "403: This folder is not accessible. Please check your url and configuration.";
        }

        /// <summary>
        /// Covers both local network trouble and a server that is not running, since a timeout
        /// alone cannot tell them apart.
        /// </summary>
        public string WebDavTimeoutError
        {
            get => _language == "de" ? "Die Verbindung konnte nicht hergestellt werden. Bitte prüfe die Internetverbindung und ob der WebDAV-Server gestartet wurde" :
            "The connection could not be established. Please check your network connection and whether the WebDAV server is running.";
        }

        /// <summary>
        /// Heading for five size steps, ordered from Tiny through Small, Normal and Large to Huge.
        /// Normal is the same word in both languages.
        /// </summary>
        public string OptionsSettingsFontSize
        {
            get => _language == "de" ? "Schriftgröße" : "Font size";
        }

        public string OptionsSettingsFontSizeTiny
        {
            get => _language == "de" ? "Sehr klein" : "Tiny";
        }

        public string OptionsSettingsFontSizeSmall
        {
            get => _language == "de" ? "Klein" : "Small";
        }

        public string OptionsSettingsFontSizeNormal
        {
            get => _language == "de" ? "Normal" : "Normal";
        }

        public string OptionsSettingsFontSizeLarge
        {
            get => _language == "de" ? "Groß" : "Large";
        }

        public string OptionsSettingsFontSizeHuge
        {
            get => _language == "de" ? "Sehr groß" : "Huge";
        }

        /// <summary>
        /// The update texts from here to DownloadInstallVerb have different wording in each
        /// language rather than word-for-word translations.
        /// </summary>
        public string UpToDate
        {
            get => _language == "de" ? "Die installierte App-Version ist aktuell" : "Your current version is up to date.";
        }

        public string SkipVersion
        {
            get => _language == "de" ? "Dieses Update wird übersprungen" : "You have elected to skip this version.";
        }

        public string UpdateError
        {
            get => _language == "de" ? "Fehler beim Update" : "Update failed";
        }

        public string CantDownloadUpdate
        {
            get => _language == "de" ? "Das Gerät ist nicht mit dem Internet verbunden" :
                "Sorry, either you aren't connected to the internet, or our server is having a problem.";
        }

        public string DownloadFailed
        {
            get => _language == "de" ? "Das Herunterladen war nicht möglich." : "Sorry, there was a problem attempting to download the update";
        }

        /// <summary>
        /// {0} is a placeholder for string.Format. For example, with "the application" as argument
        /// it yields "A new version of the application is available."
        /// </summary>
        public string NewUpdateAvailable
        {
            get => _language == "de" ? "Ein neues Update von {0} steht bereit." : "A new version of {0} is available.";
        }

        /// <summary>
        /// A noun phrase that reads correctly in the {0} slot of NewUpdateAvailable in both
        /// languages.
        /// </summary>
        public string TheApp
        {
            get => _language == "de" ? "der Anwendung" : "the application";
        }

        /// <summary>
        /// DownloadVerb and InstallVerb are bare infinitives that fit the {2} slot of
        /// DownloadInfoText and the {0} slot of DownloadInfoTextShort.
        /// </summary>
        public string DownloadVerb
        {
            get => _language == "de" ? "herunterladen" : "download";
        }

        public string InstallVerb
        {
            get => _language == "de" ? "installieren" : "install";
        }

        /// <summary>
        /// Needs four format arguments in order: name, installed version, verb, new version. {3}
        /// appears in the text before {1}. For example, string.Format(DownloadInfoText, "App",
        /// "1.0", "download", "2.0") gives "App 2.0 is now available (you have 1.0). Would you like
        /// to download it now?" Passing fewer than four arguments makes string.Format throw
        /// FormatException.
        /// </summary>
        public string DownloadInfoText
        {
            get => _language == "de" ? "{0} {3} steht bereit (installiert ist {1}). Möchtest du das Update jetzt {2}?" : "{0} {3} is now available (you have {1}). Would you like to {2} it now?";
        }

        /// <summary>
        /// A one-placeholder form of the question above. For example, with "install" it gives
        /// "Would you like to install it now?"
        /// </summary>
        public string DownloadInfoTextShort
        {
            get => _language == "de" ? "Möchtest du das Update jetzt {0}?" : "Would you like to {0} it now?";
        }

        public string SkipVersionCommand
        {
            get => _language == "de" ? "Update überspringen" : "Skip this version";
        }

        public string RemindMeLater
        {
            get => _language == "de" ? "Später erinnern" : "Remind me later";
        }

        /// <summary>
        /// Combined label that covers both verbs in one string, separate from the two single verbs
        /// above.
        /// </summary>
        public string DownloadInstallVerb
        {
            get => _language == "de" ? "Herunterladen/Installieren" : "Download/Install";
        }

        public string MasterDetailNoEntries
        {
            get => _language == "de" ? "Keine Einträge vorhanden" : "No entries";
        }

        public string MasterDetailNoSelection
        {
            get => _language == "de" ? "Keine Auswahl getroffen" : "No selection";
        }

        /// <summary>
        /// {0} is filled by string.Format. For example, with 3 the English text reads "Do you want
        /// to delete the (3) selected course(s) permanently?"
        /// </summary>
        public string DeleteCoursesMessage
        {
            get => _language == "de" ? "Sollen die ausgewählten Kurse ({0}) endgültig gelöscht werden?" : "Do you want to delete the ({0}) selected course(s) permanently?";
        }

        public string NoEmailClientInstalled
        {
            get => _language == "de" ? "Es ist keine App zum Versand von E-Mails im System registriert." :
            "There is no E-Mail client registered on the system.";
        }

        public string AndroidPhotoPermissionBugTitle
        {
            get => _language == "de" ? "Hinweis" : "Information";
        }

        /// <summary>
        /// Each \n starts a new line, so the notice shows as three sentences, each on its own line.
        /// </summary>
        public string AndroidPhotoPermissionBugMessage
        {
            get => _language == "de" ? "Diese Schaltfläche muss bei Wahl des ersten Fotos auf einigen Android-Versionen mehrmals betätigt werden.\nBei späteren Fotos ist das nicht mehr nötig.\nWir arbeiten an dem Problem." :
            "On some Android versions when choosing the first photo this button has to be clicked multiple times.\nThis is only necessary for the first photo.\nWe're already working on this problem.";
        }

        public string TextCopy
        {
            get => _language == "de" ? "Kopieren" : "Copy";
        }

        public string TextCut
        {
            get => _language == "de" ? "Ausschneiden" : "Cut";
        }

        public string TextPaste
        {
            get => _language == "de" ? "Einfügen" : "Paste";
        }

        /// <summary>
        /// Heading for three picture sizes. The German labels Klein, Mittel and Groß line up with
        /// Small, Normal and Large.
        /// </summary>
        public string OptionsSettingsAvatarSize
        {
            get => _language == "de" ? "Schülerbilder" : "Student picture size";
        }

        public string OptionsSettingsAvatarSizeSmall
        {
            get => _language == "de" ? "Klein" : "Small";
        }

        public string OptionsSettingsAvatarSizeNormal
        {
            get => _language == "de" ? "Mittel" : "Normal";
        }

        public string OptionsSettingsAvatarSizeLarge
        {
            get => _language == "de" ? "Groß" : "Large";
        }

        public string DialogError
        {
            get => _language == "de" ? "Fehler bei Anzeige des Dialogs" : "Error when showing dialog";
        }

        public string Filter
        {
            get => _language == "de" ? "Filtern" : "Filter";
        }

        /// <summary>
        /// Only the German branch has the "(Beta)" suffix; the English label has no marker.
        /// </summary>
        public string ManageOnlineBackups
        {
            get => _language == "de" ? "Online-Sicherungen verwalten (Beta)" : "Manage online backups";
        }

        public string Filename
        {
            get => _language == "de" ? "Dateiname" : "Filename";
        }

        public string Filesize
        {
            get => _language == "de" ? "Dateigröße" : "Filesize";
        }

        /// <summary>
        /// The German text is just "Datum" (date), while the English repeats the compound form of
        /// Filename and Filesize.
        /// </summary>
        public string Filedate
        {
            get => _language == "de" ? "Datum" : "Filedate";
        }

        public string DownloadAndRestore
        {
            get => _language == "de" ? "Herunterladen & Wiederherstellen" : "Download and restore";
        }

        #endregion

        #region Hard Resources
        /// <summary>
        /// Lazy cache. On first access the field is null, so ?? runs GetResourceDictionary_de,
        /// stores the result in _resourcesDictionary_de and returns it. Later reads return the
        /// stored dictionary without rebuilding it. If the builder returns null, the field stays
        /// null and the builder runs again on the next read.
        /// </summary>
        public Dictionary<string, string> ResourcesDictionary_de => _resourcesDictionary_de ?? (_resourcesDictionary_de = GetResourceDictionary_de());

        #endregion
    }
}

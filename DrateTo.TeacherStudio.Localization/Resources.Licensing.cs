/*
 * Supplies the German and English texts for licensing, subscriptions, Plus features, automatic
 * sync, WebDAV errors, update prompts, display options and the online backup dialog, each as a
 * static read-only property. Every getter compares the class's shared static _language field with
 * "de" on each read. It returns the German text on a match and the English text otherwise. Nothing
 * is cached, so a change of _language shows up on the next read of any property. Some texts hold
 * composite-format placeholders such as {0} that callers fill before display, and several are
 * built to be combined with one another.
 */
using System;

namespace DrateTo.TeacherStudio.Localization
{
    public partial class Resources
    {
        /// <summary>
        /// Its only placeholder has index {1}, in both languages. Composite formatting such as
        /// string.Format therefore needs at least two arguments, and the second argument fills the
        /// slot.
        /// </summary>
        public static string LegacyLicenseInfomation
        {
            get
            {
                // The == test on strings is ordinal and case-sensitive, so only the exact value
                // "de" selects German. "DE", "de-DE", an empty string and null all fall through to
                // the English return below.
                if (_language == "de")
                {
                    return "Eine Betriebssystemlizenz ermöglicht die Nutzung von TeacherStudio unter {1}.";
                }
                // English is the fallback for every value of _language other than "de". A third
                // language would need its own branch before this return in each property here.
                return "An operating system license for TeacherStudio allows you to use TeacherStudio on {1}";
            }
        }

        /// <summary>
        /// The price is literal text in both branches, not a formatted number. Changing it means
        /// editing both strings by hand, and nothing adapts it to a currency or culture setting.
        /// </summary>
        public static string BuyOnOurWebsite
        {
            get
            {
                if (_language == "de")
                {
                    return "TeacherStudio+ Abonnement abschließen (24,99€/Jahr)";
                }
                return "Buy on our website (24,99€/year)";
            }
        }

        /// <summary>
        /// The discounted counterpart of BuyOnOurWebsite. This getter holds no condition for the
        /// discount, so the caller decides which of the two labels a screen shows.
        /// </summary>
        public static string BuyOnOurWebsiteSale
        {
            get
            {
                if (_language == "de")
                {
                    return "TeacherStudio+ Abonnement abschließen (14,99€ im ersten Jahr)";
                }
                return "Buy on our website (24,99€ in first year)";
            }
        }

        /// <summary>
        /// {0} receives the name inserted after "for"/"für", so callers must format it with one
        /// argument. The price stays literal text, like the website labels above.
        /// </summary>
        public static string BuyInStore
        {
            get
            {
                if (_language == "de")
                {
                    return "TeacherStudio für {0} kaufen (29,99€)";
                }
                return "Buy TeacherStudio for {0} only (29,99€)";
            }
        }

        /// <summary>
        /// Plain status text with no placeholder, unlike BuyInStore and LegacyLicenseInfomation, so
        /// it can be shown without formatting.
        /// </summary>
        public static string StoreLicenseActive
        {
            get
            {
                if (_language == "de")
                {
                    return "Lizenz für Betriebssystem aktiviert";
                }
                return "License for operating system is active";
            }
        }

        /// <summary>
        /// Pairs with DeactivatePlusLicense below. Both labels speak of the current device rather
        /// than the license as a whole.
        /// </summary>
        public static string ActivatePlusLicense
        {
            get
            {
                if (_language == "de")
                {
                    return "Dieses Gerät aktivieren";
                }
                return "Activate this device";
            }
        }

        public static string DeactivatePlusLicense
        {
            get
            {
                if (_language == "de")
                {
                    return "Dieses Gerät deaktivieren";
                }
                return "Deactivate this device";
            }
        }

        /// <summary>
        /// A bare verb for a button. It is distinct from ActivatePlusLicense, which names the
        /// device, so the two can be used in different places without clashing.
        /// </summary>
        public static string Activate
        {
            get
            {
                if (_language == "de")
                {
                    return "Aktivieren";
                }
                return "Activate";
            }
        }

        /// <summary>
        /// The same term appears inside OrderNotFoundDescription and
        /// NameOfCustomerDoesNotMatchDescription. A wording change here should be mirrored there so
        /// labels and error messages keep matching.
        /// </summary>
        public static string LicenseKey
        {
            get
            {
                if (_language == "de")
                {
                    return "Lizenzschlüssel";
                }
                return "License key";
            }
        }

        /// <summary>
        /// The positive state of the device; CurrentMachineIsNotActive further down holds the
        /// negative state as a separate property.
        /// </summary>
        public static string MachineActivated
        {
            get
            {
                if (_language == "de")
                {
                    return "Dieses Gerät ist aktiviert";
                }
                return "Device is activated";
            }
        }

        /// <summary>
        /// The action label; LicenseDownloadFailed below is the matching failure message for the
        /// same download.
        /// </summary>
        public static string DownloadPlusLicense
        {
            get
            {
                if (_language == "de")
                {
                    return "TeacherStudio+ Lizenz herunterladen";
                }
                return "Download TeacherStudio+ license";
            }
        }

        public static string LicenseDownloadFailed
        {
            get
            {
                if (_language == "de")
                {
                    return "TeacherStudio+ Lizenz konnte nicht heruntergeladen werden";
                }
                return "TeacherStudio+ license could not be downloaded";
            }
        }

        /// <summary>
        /// CheckPlusLicense and DeletePlusLicense are short button verbs. Neither holds a
        /// placeholder, so callers can't add the license name to them.
        /// </summary>
        public static string CheckPlusLicense
        {
            get
            {
                if (_language == "de")
                {
                    return "Lizenz prüfen";
                }
                return "Check license";
            }
        }

        public static string DeletePlusLicense
        {
            get
            {
                if (_language == "de")
                {
                    return "Lizenz löschen";
                }
                return "Delete license";
            }
        }

        /// <summary>
        /// OrderNotFoundTitle is the heading that goes with the two descriptions that follow. One
        /// description is for key-based orders and the other, ending in Store, for store
        /// activation.
        /// </summary>
        public static string OrderNotFoundTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Bestellung nicht gefunden";
                }
                return "Order not found";
            }
        }

        /// <summary>
        /// The English variant contains the German word "und" where "and" is expected, so English
        /// text can't be checked by matching it against a fixed English sentence.
        /// </summary>
        public static string OrderNotFoundDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Es konnte keine Bestellung mit diesem Namen und Lizenzschlüssel gefunden werden. Bitte prüfe deine Eingaben.";
                }
                return "No order with this name und license key found. Please check your entries.";
            }
        }

        /// <summary>
        /// The store variant says only that activation failed, while OrderNotFoundDescription
        /// speaks of a name and a key. Callers choose between the two by the kind of purchase.
        /// </summary>
        public static string OrderNotFoundDescriptionStore
        {
            get
            {
                if (_language == "de")
                {
                    return "Die Aktivierung war nicht erfolgreich. Bitte prüfen deine Eingaben.";
                }
                return "Activation not possible. Please check your entries.";
            }
        }

        /// <summary>
        /// Shown when a license belongs to a different machine. It has no placeholder for either
        /// machine identity.
        /// </summary>
        public static string LicenseFileWrongMachineId
        {
            get
            {
                if (_language == "de")
                {
                    return "Lizenz gehört nicht zu diesem Gerät";
                }
                return "License does not fit this device";
            }
        }

        /// <summary>
        /// Title half of a pair; TooManyActivationsDescription below tells the user to deactivate a
        /// device first, which ties it to DeactivatePlusLicense.
        /// </summary>
        public static string TooManyActivationsTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Zu viele Aktivierungen";
                }
                return "Too many activations";
            }
        }

        public static string TooManyActivationsDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Diese Lizenz wurde auf zu vielen Geräten aktiviert. Deaktiviere ein Gerät bevor du ein weiteres aktivierst.";
                }
                return "This license was used on too many devices. Deactivate a device before activating another one.";
            }
        }

        /// <summary>
        /// The course limit is the literal 2 in both languages, not a placeholder. It must be
        /// edited in both strings whenever the limit changes.
        /// </summary>
        public static string LicenseIntroduction
        {
            get
            {
                if (_language == "de")
                {
                    return "Um mehr als 2 Kurse mit TeacherStudio zu verwalten, wird eine Lizenz benötigt.";
                }
                return "To manage more than 2 courses/classes with TeacherStudio you need a license.";
            }
        }

        /// <summary>
        /// LicenseExpired and LicenseInactive are separate states with distinct texts. The German
        /// inactive text speaks of a finished subscription rather than an inactive one.
        /// </summary>
        public static string LicenseExpired
        {
            get
            {
                if (_language == "de")
                {
                    return "Lizenz abgelaufen";
                }
                return "License expired";
            }
        }

        public static string LicenseInactive
        {
            get
            {
                if (_language == "de")
                {
                    return "Abonnement beendet";
                }
                return "Subscription inactive";
            }
        }

        /// <summary>
        /// Heading for the two descriptions below. Because the title is shared, the description
        /// decides whether the user is pointed at a license key or a password.
        /// </summary>
        public static string NameOfCustomerDoesNotMatchTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Name des Kunden stimmt nicht überein.";
                }
                return "Name of customer does not match.";
            }
        }

        public static string NameOfCustomerDoesNotMatchDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Prüfe, ob sowohl Name als auch Lizenzschlüssel exakt so wie auf der Bestellbestätigung eingegeben wurden.";
                }
                return "Make sure that customer name and license key are entered correctly.";
            }
        }

        /// <summary>
        /// The store description asks for a password where NameOfCustomerDoesNotMatchDescription
        /// asks for a license key. Swapping the two would send users to the wrong field.
        /// </summary>
        public static string NameOfCustomerDoesNotMatchDescriptionStore
        {
            get
            {
                if (_language == "de")
                {
                    return "Prüfe, ob sowohl Name als auch Passwort exakt so wie auf der Bestellbestätigung eingegeben wurden.";
                }
                return "Make sure that customer name and password are entered correctly.";
            }
        }

        /// <summary>
        /// The negative counterpart of MachineActivated. Keeping both as separate properties lets
        /// each be translated as a full sentence instead of being built from a negation.
        /// </summary>
        public static string CurrentMachineIsNotActive
        {
            get
            {
                if (_language == "de")
                {
                    return "Dieses Gerät ist nicht aktiviert";
                }
                return "This device is not activated";
            }
        }

        /// <summary>
        /// Both branches return the same word, so the result does not depend on _language here.
        /// </summary>
        public static string LicenseHelpInfoHeader
        {
            get
            {
                if (_language == "de")
                {
                    return "Information";
                }
                return "Information";
            }
        }

        /// <summary>
        /// Heading for the license management area whose labels follow: billing, payment method and
        /// cancellation.
        /// </summary>
        public static string LicenseManagementHeader
        {
            get
            {
                if (_language == "de")
                {
                    return "Lizenzverwaltung";
                }
                return "License Management";
            }
        }

        /// <summary>
        /// Ends with a colon and has no placeholder, so callers show the value next to it instead
        /// of formatting it into the text. LicenseCancellation follows the same pattern.
        /// </summary>
        public static string LicenseNextBill
        {
            get
            {
                if (_language == "de")
                {
                    return "Nächste Abbuchung:";
                }
                return "Next bill:";
            }
        }

        public static string LicenseChangePaymentMethod
        {
            get
            {
                if (_language == "de")
                {
                    return "Zahlungsmethode ändern";
                }
                return "Change payment method";
            }
        }

        public static string LicenseCancelSubscription
        {
            get
            {
                if (_language == "de")
                {
                    return "Abonnement beenden";
                }
                return "Cancel subscription";
            }
        }

        /// <summary>
        /// Generic error title that pairs with GetLicenseSubscriptionInfoErrorMessageNoConnection
        /// below. Other error messages could reuse it, since it names no cause.
        /// </summary>
        public static string GetLicenseSubscriptionInfoErrorTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Fehler";
                }
                return "Error";
            }
        }

        public static string GetLicenseSubscriptionInfoErrorMessageNoConnection
        {
            get
            {
                if (_language == "de")
                {
                    return "Es konnte keine Verbindung mit dem Lizenz-Server hergestellt werden.";
                }
                return "No connection to the license server could be established.";
            }
        }

        /// <summary>
        /// Same label-with-colon form as LicenseNextBill. A caller shows one or the other next to a
        /// value.
        /// </summary>
        public static string LicenseCancellation
        {
            get
            {
                if (_language == "de")
                {
                    return "Abonnement endet:";
                }
                return "Subscription ends:";
            }
        }

        /// <summary>
        /// A stand-alone grade action, placed among the license texts with no link to them.
        /// </summary>
        public static string DeleteGrade
        {
            get
            {
                if (_language == "de")
                {
                    return "Note löschen";
                }
                return "Delete grade";
            }
        }

        /// <summary>
        /// The English text also says the list is on the left side while the German text does not,
        /// so the two variants don't translate each other word for word.
        /// </summary>
        public static string AppointmentNoInteractivityText
        {
            get
            {
                if (_language == "de")
                {
                    return "Termine können durch einen Rechtsklick in der Liste bearbeitet werden.";
                }
                return "Appointments can be edited by right clicking on them in the list on the left side.";
            }
        }

        /// <summary>
        /// Short noun for a view title or menu entry; there is no plural form or placeholder.
        /// </summary>
        public static string SeatingPlan
        {
            get
            {
                if (_language == "de")
                {
                    return "Sitzplan";
                }
                return "Seating plan";
            }
        }

        /// <summary>
        /// A long paragraph for the Plus settings page. The German text uses gender-star forms, so
        /// its length and wrapping differ noticeably from the English text.
        /// </summary>
        public static string PlusFeaturesDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Plus Features sind Funktionen, die mit dem TeacherStudio+ Abonnement zur Verfügung stehen. Diese Funktionen sind optional und hier an- und abschaltbar, so dass jede*r Nutzer*in sich hier ein optimales TeacherStudio-Erlebnis zusammenstellen kann.";
                }
                return "Plus Features are special functions which are available with the TeacherStudio+ subscription. Some of those functions are optional so each user can enable or disable them to configure TeacherStudio to her/his liking.";
            }
        }

        /// <summary>
        /// First of the feature title/text pairs: students, courses, auto sync and lessons. Each
        /// feature has one property named Title and one named Text.
        /// </summary>
        public static string PlusFeatureNewStudentsTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Erweiterte Schüleransicht";
                }
                return "Advanced students view";
            }
        }

        public static string PlusFeatureNewStudentsText
        {
            get
            {
                if (_language == "de")
                {
                    return "Die erweiterte Schüleransicht hat eine hohe Informationsdichte, so dass mehr Informationen zu den Schüler*innen auf einmal angesehen werden können.";
                }
                return "The advanced student view shows more information regarding students in a more compact way.";
            }
        }

        /// <summary>
        /// The English course texts write "course/class" where German uses "Kurs" or "Kurs/Klasse",
        /// matching LicenseIntroduction.
        /// </summary>
        public static string PlusFeatureNewCoursesTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Erweiterte Kursansicht";
                }
                return "Advanced course/class view";
            }
        }

        public static string PlusFeatureNewCoursesText
        {
            get
            {
                if (_language == "de")
                {
                    return "Die erweiterte Kursansicht zeigt insbesondere alle Noten in Kurs/Klasse in tabellarischer Form mit hoher Informationsdichte.";
                }
                return "The advanced course/class view show grades and other course related information in a more compact way.";
            }
        }

        public static string PlusFeatureAutoSyncTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Automatische Synchronisierung";
                }
                return "Automatic Synchronization (Preview)";
            }
        }

        /// <summary>
        /// The English text contains a \n escape, so it breaks into two lines only in controls that
        /// honor line breaks. The German text has a single line.
        /// </summary>
        public static string PlusFeatureAutoSyncText
        {
            get
            {
                if (_language == "de")
                {
                    return "Die automatische Synchronisierung lädt Daten automatisch per gewähltem Cloud-Dienst hoch- oder herunter.";
                }
                return "The Automatic Synchronization automatically up- and downlads data via the chosen cloud service\nThis is a Preview Feature. It has been tested by us thoroughly but undesired behavior is still a possibility.";
            }
        }

        /// <summary>
        /// Title, text and button for announcing new Plus features. PlusFeaturesAvailableText ends
        /// with a colon, so the caller lists the features after it.
        /// </summary>
        public static string PlusFeaturesAvailableTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Neue Plus Features";
                }
                return "New Plus Features";
            }
        }

        public static string PlusFeaturesAvailableText
        {
            get
            {
                if (_language == "de")
                {
                    return "Neue Features für Nutzer*innen des TeacherStudio+ Abonnements stehen jetzt zur Verfügung:";
                }
                return "New features for users of the TeacherStudio+ subscription are now available:";
            }
        }

        public static string PlusFeaturesAvailableButton
        {
            get
            {
                if (_language == "de")
                {
                    return "Plus Features aktivieren";
                }
                return "Activate Plus Features";
            }
        }

        /// <summary>
        /// Both variants embed a \n that puts the validity sentence on its own line. The discount
        /// and its end are literal text, so nothing in this getter checks whether the offer still
        /// applies.
        /// </summary>
        public static string PlusSaleText
        {
            get
            {
                if (_language == "de")
                {
                    return "Da du bereits TeacherStudio im Microsoft App Store erworben hast, erhältst du auf das erste Jahr TeacherStudio+ 40% Rabatt.\nDieses Angebot ist bis zum 28.02.2023 gültig.";
                }
                return "Since you already bought TeacherStudio in the Microsoft App Store you get 40$ off on TeacherStudio+ for the first year.\nThis offer is valid until 28.02.2023";
            }
        }

        /// <summary>
        /// Title for BackupFolderNotFoundMessage below, whose text lists possible causes but holds
        /// no placeholder for the folder path.
        /// </summary>
        public static string BackupFolderNotFoundTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Fehler beim Öffnen des Ordners";
                }
                return "Error when opening folder";
            }
        }

        public static string BackupFolderNotFoundMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Der Ordner konnte nicht geöffnet worden. Möglicherweise wurde er gelöscht, verschoben, umbenannt oder TeacherStudio wurden die Berechtigungen für diesen Ordner entzogen.";
                }
                return "The folder could not be opened. It was possibly deleted, renamed, moved or TeacherStudio is not allowed to access it anymore.";
            }
        }

        /// <summary>
        /// Label for a sort option; it carries no sort logic itself.
        /// </summary>
        public static string SortByIdFirst
        {
            get
            {
                if (_language == "de")
                {
                    return "Zuerst nach Kennung sortieren";
                }
                return "Sort by ID first";
            }
        }

        public static string PlusFeatureNewLessonsTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Erweiterte Stundenansicht";
                }
                return "Advanced lessons view";
            }
        }

        /// <summary>
        /// The English text begins with the German article "Die", so the English branch does not
        /// contain purely English words.
        /// </summary>
        public static string PlusFeatureNewLessonsText
        {
            get
            {
                if (_language == "de")
                {
                    return "Die erweiterte Studenansicht erleichtert mit ihrer hohen Informationsdichte insbesondere die Unterrichtsplanung.";
                }
                return "Die advanced lessons view makes planning even easier by showing more information in a compact way.";
            }
        }


        /// <summary>
        /// Same German wording as PlusFeatureAutoSyncTitle but a separate property, so the setting
        /// label and the feature title can change on their own.
        /// </summary>
        public static string AutomaticSync
        {
            get
            {
                if (_language == "de")
                {
                    return "Automatische Synchronisierung";
                }
                return "Automatic Synchronization";
            }
        }

        /// <summary>
        /// Hint that ties automatic sync to the Plus subscription; ManageLicensing below is a label
        /// for getting to the license settings.
        /// </summary>
        public static string AutomaticSyncPlusHint
        {
            get
            {
                if (_language == "de")
                {
                    return "Dieses Plus-Feature steht mit dem TeacherStudio+ Abonnement zur Verfügung.";
                }
                return "This Plus-Feature is available with the TeacherStudio+ subscription.";
            }
        }

        public static string ManageLicensing
        {
            get
            {
                if (_language == "de")
                {
                    return "Lizenzierung anpassen";
                }
                return "Manage Licensing";
            }
        }

        /// <summary>
        /// Notice with no reason given. Callers that know why sync stopped need a different text to
        /// say so.
        /// </summary>
        public static string AutomaticSyncDisabled
        {
            get
            {
                if (_language == "de")
                {
                    return "Die automatische Synchronisierung wurde deaktiviert.";
                }
                return "The automatic synchronization has been disabled.";
            }
        }

        /// <summary>
        /// Confirm button of the setup dialog. German says "set up" where English says "Finish", so
        /// the two labels are not literal translations.
        /// </summary>
        public static string AutoSyncSetupConfirm
        {
            get
            {
                if (_language == "de")
                {
                    return "Einrichten";
                }
                return "Finish";
            }
        }

        public static string AutoSyncSetupHeader
        {
            get
            {
                if (_language == "de")
                {
                    return "Einrichtung";
                }
                return "Setup";
            }
        }

        /// <summary>
        /// Offers two routes, choosing an existing database or naming a new one.
        /// NewDatabasePlaceholder below is the hint text for the name field, not a format
        /// placeholder, and holds no {0}.
        /// </summary>
        public static string AutoSyncSetupDescription
        {
            get
            {
                if (_language == "de")
                {
                    return "Wähle eine bereits für die automatische Synchronisation eingerichtete Datenbank aus oder gebe einen neuen Namen für deine lokale Datenbank ein, die du mit der Cloud synchronisieren möchtest:";
                }
                return "Please chosoe an existing database you already set up for automatic synchronization or enter a new database name to start synchronizing your local database.";
            }
        }

        public static string NewDatabasePlaceholder
        {
            get
            {
                if (_language == "de")
                {
                    return "Name der Datenbank";
                }
                return "Name of the database";
            }
        }

        /// <summary>
        /// States the rule that automatic sync can be turned on only after a first successful
        /// upload or download. The rule itself is not enforced in this getter.
        /// </summary>
        public static string AutoSyncSetupHint
        {
            get
            {
                if (_language == "de")
                {
                    return "Kann aktiviert werden, sobald erfolgreich hoch- oder heruntergeladen wurde.";
                }
                return "Can be activated after first successfull up- or download.";
            }
        }

        /// <summary>
        /// Shown when sync is on. AutoSyncLastDownload and AutoSyncLastUpload end with colons, so
        /// the caller puts the times next to them.
        /// </summary>
        public static string AutoSyncActiveInfoLabel
        {
            get
            {
                if (_language == "de")
                {
                    return "Automatische Synchronisierung ist aktiv";
                }
                return "Automatic Synchronization is active";
            }
        }

        public static string AutoSyncLastDownload
        {
            get
            {
                if (_language == "de")
                {
                    return "Letzter Download:";
                }
                return "Last Download:";
            }
        }

        public static string AutoSyncLastUpload
        {
            get
            {
                if (_language == "de")
                {
                    return "Letzter Upload:";
                }
                return "Last Upload:";
            }
        }

        /// <summary>
        /// First of three sync states: running, data changed and up to date. The first two end with
        /// an ellipsis to mark an ongoing or pending condition, while the third is final.
        /// </summary>
        public static string AutoSyncIsRunningText
        {
            get
            {
                if (_language == "de")
                {
                    return "Synchronisierung wird durchgeführt...";
                }
                return "Sync running...";
            }
        }

        public static string AutoSyncDataChangedText
        {
            get
            {
                if (_language == "de")
                {
                    return "Daten verändert...";
                }
                return "Data changed...";
            }
        }

        public static string AutoSyncDataIsUptoDateText
        {
            get
            {
                if (_language == "de")
                {
                    return "Daten aktuell";
                }
                return "Data up to date";
            }
        }

        /// <summary>
        /// Manual trigger label, usable while the automatic states above are shown.
        /// </summary>
        public static string AutoSyncNow
        {
            get
            {
                if (_language == "de")
                {
                    return "Jetzt synchronisieren";
                }
                return "Sync now";
            }
        }

        /// <summary>
        /// Sign-in label for Google accounts; it has no placeholder for an account name.
        /// </summary>
        public static string NewGoogleAccount
        {
            get
            {
                if (_language == "de")
                {
                    return "Mit Google Konto anmelden";
                }
                return "Sign in with Google account";
            }
        }

        /// <summary>
        /// The short words Show, Accept, Seats, NewReusableRemarkStatus and Rename are separate
        /// properties, so each can be translated on its own even where the German forms are longer.
        /// </summary>
        public static string Show
        {
            get
            {
                if (_language == "de")
                {
                    return "Anzeigen";
                }
                return "Show";
            }
        }

        public static string Accept
        {
            get
            {
                if (_language == "de")
                {
                    return "Zusagen";
                }
                return "Accept";
            }
        }

        public static string Seats
        {
            get
            {
                if (_language == "de")
                {
                    return "Plätze";
                }
                return "Seats";
            }
        }

        public static string NewReusableRemarkStatus
        {
            get
            {
                if (_language == "de")
                {
                    return "Neue Bemerkung";
                }
                return "New Remark";
            }
        }

        public static string Rename
        {
            get
            {
                if (_language == "de")
                {
                    return "Umbenennen";
                }
                return "Rename";
            }
        }

        /// <summary>
        /// Both branches return the same abbreviation, so the six-day label does not depend on
        /// _language; the same holds for the work-week label below.
        /// </summary>
        public static string CalendarModeSixDayWeekShort
        {
            get
            {
                if (_language == "de")
                {
                    return "Mo - Sa";
                }
                return "Mo - Sa";
            }
        }

        public static string CalendarModeWorkWeekShort
        {
            get
            {
                if (_language == "de")
                {
                    return "Mo - Fr";
                }
                return "Mo - Fr";
            }
        }

        public static string OpenFile
        {
            get
            {
                if (_language == "de")
                {
                    return "Datei öffnen";
                }
                return "Open file";
            }
        }

        /// <summary>
        /// The HTTP status 405 is literal text, not a placeholder, so a different status code needs
        /// a different property. WebDavForbidden below does the same for 403.
        /// </summary>
        public static string WebDavNoAccess
        {
            get
            {
                if (_language == "de")
                {
                    return "405: Auf diesen Ordner kann nicht zugegriffen werden. Bitte prüfe die eingetragene Url und die WebDAV-Konfiguration.";
                }
                return "405: This folder is not accessible. Please check your url and configuration.";
            }
        }

        /// <summary>
        /// The \" escapes put the option name in quotation marks inside the string. The German and
        /// English option names differ, so each variant names its own option.
        /// </summary>
        public static string WebDavCertificateError
        {
            get
            {
                if (_language == "de")
                {
                    return "Das eingesetzte Zertifikat ist nicht vertrauenswürdig. Wenn du dieses Zertifikat nutzen möchtest, aktiviere \"Zertifikatsfehler ignorieren\".";
                }
                return "The used certificate is not trustworthy. If you want to use it please activate \"Ignore certificate errors\".";
            }
        }

        public static string WebDavForbidden
        {
            get
            {
                if (_language == "de")
                {
                    return "403: Auf diesen Ordner kann nicht zugegriffen werden. Bitte prüfe die eingetragene Url und die WebDAV-Konfiguration.";
                }
                return "403: This folder is not accessible. Please check your url and configuration.";
            }
        }

        /// <summary>
        /// Covers a failed connection and points to both network and server. It carries no status
        /// code, unlike WebDavNoAccess and WebDavForbidden.
        /// </summary>
        public static string WebDavTimeoutError
        {
            get
            {
                if (_language == "de")
                {
                    return "Die Verbindung konnte nicht hergestellt werden. Bitte prüfe die Internetverbindung und ob der WebDAV-Server gestartet wurde";
                }
                return "The connection could not be established. Please check your network connection and whether the WebDAV server is running.";
            }
        }

        /// <summary>
        /// Heading for five font size levels, from Tiny to Huge. Each level is its own property, so
        /// a picker must read all five to show them.
        /// </summary>
        public static string OptionsSettingsFontSize
        {
            get
            {
                if (_language == "de")
                {
                    return "Schriftgröße";
                }
                return "Font size";
            }
        }

        public static string OptionsSettingsFontSizeTiny
        {
            get
            {
                if (_language == "de")
                {
                    return "Sehr klein";
                }
                return "Tiny";
            }
        }

        public static string OptionsSettingsFontSizeSmall
        {
            get
            {
                if (_language == "de")
                {
                    return "Klein";
                }
                return "Small";
            }
        }

        /// <summary>
        /// Both branches return "Normal", so this level reads the same in either language.
        /// </summary>
        public static string OptionsSettingsFontSizeNormal
        {
            get
            {
                if (_language == "de")
                {
                    return "Normal";
                }
                return "Normal";
            }
        }

        public static string OptionsSettingsFontSizeLarge
        {
            get
            {
                if (_language == "de")
                {
                    return "Groß";
                }
                return "Large";
            }
        }

        public static string OptionsSettingsFontSizeHuge
        {
            get
            {
                if (_language == "de")
                {
                    return "Sehr groß";
                }
                return "Huge";
            }
        }


        /// <summary>
        /// UpToDate and SkipVersion are full sentences in English but shorter in German. Neither
        /// holds a placeholder.
        /// </summary>
        public static string UpToDate
        {
            get
            {
                if (_language == "de")
                {
                    return "Die installierte App-Version ist aktuell";
                }
                return "Your current version is up to date.";
            }
        }

        public static string SkipVersion
        {
            get
            {
                if (_language == "de")
                {
                    return "Dieses Update wird übersprungen";
                }
                return "You have elected to skip this version.";
            }
        }

        public static string UpdateError
        {
            get
            {
                if (_language == "de")
                {
                    return "Fehler beim Update";
                }
                return "Update failed";
            }
        }

        /// <summary>
        /// The English text names two possible causes while the German text names only a missing
        /// connection, so the two variants don't say the same thing.
        /// </summary>
        public static string CantDownloadUpdate
        {
            get
            {
                if (_language == "de")
                {
                    return "Das Gerät ist nicht mit dem Internet verbunden";
                }
                return "Sorry, either you aren't connected to the internet, or our server is having a problem.";
            }
        }

        public static string DownloadFailed
        {
            get
            {
                if (_language == "de")
                {
                    return "Das Herunterladen war nicht möglich.";
                }
                return "Sorry, there was a problem attempting to download the update";
            }
        }

        /// <summary>
        /// In German {0} follows "von", so TheApp returns the genitive "der Anwendung". In English,
        /// formatting with TheApp gives "A new version of the application is available."
        /// </summary>
        public static string NewUpdateAvailable
        {
            get
            {
                if (_language == "de")
                {
                    return "Ein neues Update von {0} steht bereit.";
                }
                return "A new version of {0} is available.";
            }
        }

        /// <summary>
        /// Meant to be inserted into other texts, not shown alone. It is lower case in both
        /// languages because it appears mid-sentence.
        /// </summary>
        public static string TheApp
        {
            get
            {
                if (_language == "de")
                {
                    return "der Anwendung";
                }
                return "the application";
            }
        }

        /// <summary>
        /// The lower-case verbs DownloadVerb and InstallVerb fill the verb slot of DownloadInfoText
        /// and DownloadInfoTextShort. Formatting DownloadInfoTextShort with InstallVerb gives
        /// "Would you like to install it now?", and in German "Möchtest du das Update jetzt
        /// installieren?".
        /// </summary>
        public static string DownloadVerb
        {
            get
            {
                if (_language == "de")
                {
                    return "herunterladen";
                }
                return "download";
            }
        }

        public static string InstallVerb
        {
            get
            {
                if (_language == "de")
                {
                    return "installieren";
                }
                return "install";
            }
        }

        /// <summary>
        /// The indices are not used in order: {0} is the app name, {3} the offered version, {1} the
        /// installed one and {2} the verb. Formatting with (TheApp, "old", DownloadVerb, "new")
        /// gives "the application new is now available (you have old). Would you like to download
        /// it now?"
        /// </summary>
        public static string DownloadInfoText
        {
            get
            {
                if (_language == "de")
                {
                    return "{0} {3} steht bereit (installiert ist {1}). Möchtest du das Update jetzt {2}?";
                }
                return "{0} {3} is now available (you have {1}). Would you like to {2} it now?";
            }
        }

        public static string DownloadInfoTextShort
        {
            get
            {
                if (_language == "de")
                {
                    return "Möchtest du das Update jetzt {0}?";
                }
                return "Would you like to {0} it now?";
            }
        }

        /// <summary>
        /// SkipVersionCommand and RemindMeLater are button labels. The outcome of a skip is
        /// SkipVersion above.
        /// </summary>
        public static string SkipVersionCommand
        {
            get
            {
                if (_language == "de")
                {
                    return "Update überspringen";
                }
                return "Skip this version";
            }
        }

        public static string RemindMeLater
        {
            get
            {
                if (_language == "de")
                {
                    return "Später erinnern";
                }
                return "Remind me later";
            }
        }

        /// <summary>
        /// Capitalized with both verbs joined by a slash, so it stands alone as a button. The
        /// lower-case verbs above are for use inside sentences.
        /// </summary>
        public static string DownloadInstallVerb
        {
            get
            {
                if (_language == "de")
                {
                    return "Herunterladen/Installieren";
                }
                return "Download/Install";
            }
        }

        /// <summary>
        /// Empty states of a list-and-detail view: no entries at all, or entries with nothing
        /// selected.
        /// </summary>
        public static string MasterDetailNoEntries
        {
            get
            {
                if (_language == "de")
                {
                    return "Keine Einträge vorhanden";
                }
                return "No entries";
            }
        }

        public static string MasterDetailNoSelection
        {
            get
            {
                if (_language == "de")
                {
                    return "Keine Auswahl getroffen";
                }
                return "No selection";
            }
        }

        /// <summary>
        /// {0} takes the count of selected courses. Formatting with 3 gives "Do you want to delete
        /// the (3) selected course(s) permanently?", so the text needs no singular or plural
        /// variant.
        /// </summary>
        public static string DeleteCoursesMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Sollen die ausgewählten Kurse ({0}) endgültig gelöscht werden?";
                }
                return "Do you want to delete the ({0}) selected course(s) permanently?";
            }
        }

        public static string Filter
        {
            get
            {
                if (_language == "de")
                {
                    return "Filtern";
                }
                return "Filter";
            }
        }

        /// <summary>
        /// Plain message with no placeholder for a client name.
        /// </summary>
        public static string NoEmailClientInstalled
        {
            get
            {
                if (_language == "de")
                {
                    return "Es ist keine App zum Versand von E-Mails im System registriert.";
                }
                return "There is no E-Mail client registered on the system.";
            }
        }

        /// <summary>
        /// Title for AndroidPhotoPermissionBugMessage below. That message uses two \n escapes to
        /// put its three sentences on separate lines.
        /// </summary>
        public static string AndroidPhotoPermissionBugTitle
        {
            get
            {
                if (_language == "de")
                {
                    return "Hinweis";
                }
                return "Information";
            }
        }

        public static string AndroidPhotoPermissionBugMessage
        {
            get
            {
                if (_language == "de")
                {
                    return "Diese Schaltfläche muss bei Wahl des ersten Fotos auf einigen Android-Versionen mehrmals betätigt werden.\nBei späteren Fotos ist das nicht mehr nötig.\nWir arbeiten an dem Problem.";
                }
                return "On some Android versions when choosing the first photo this button has to be clicked multiple times.\nThis is only necessary for the first photo.\nWe're already working on this problem.";
            }
        }

        /// <summary>
        /// Clipboard labels Copy, Cut and Paste are separate properties, so a context menu reads
        /// each one for its entry.
        /// </summary>
        public static string TextCopy
        {
            get
            {
                if (_language == "de")
                {
                    return "Kopieren";
                }
                return "Copy";
            }
        }

        public static string TextCut
        {
            get
            {
                if (_language == "de")
                {
                    return "Ausschneiden";
                }
                return "Cut";
            }
        }

        public static string TextPaste
        {
            get
            {
                if (_language == "de")
                {
                    return "Einfügen";
                }
                return "Paste";
            }
        }

        /// <summary>
        /// Heading for three picture size levels, fewer than the five font sizes. The middle level
        /// reads "Mittel" in German but "Normal" in English.
        /// </summary>
        public static string OptionsSettingsAvatarSize
        {
            get
            {
                if (_language == "de")
                {
                    return "Schülerbilder";
                }
                return "Student picture size";
            }
        }

        public static string OptionsSettingsAvatarSizeSmall
        {
            get
            {
                if (_language == "de")
                {
                    return "Klein";
                }
                return "Small";
            }
        }

        public static string OptionsSettingsAvatarSizeNormal
        {
            get
            {
                if (_language == "de")
                {
                    return "Mittel";
                }
                return "Normal";
            }
        }

        public static string OptionsSettingsAvatarSizeLarge
        {
            get
            {
                if (_language == "de")
                {
                    return "Groß";
                }
                return "Large";
            }
        }

        /// <summary>
        /// Generic error text for a dialog that could not be shown. It holds no placeholder for the
        /// dialog's name or the cause.
        /// </summary>
        public static string DialogError
        {
            get
            {
                if (_language == "de")
                {
                    return "Fehler bei Anzeige des Dialogs";
                }
                return "Error when showing dialog";
            }
        }


        // Backup Dialog

        public static string ManageOnlineBackups
        {
            // The German label carries a beta marker that the English label does not. The column
            // headers below, for file name, size and date, are separate properties.
            get
            {
                if (_language == "de")
                {
                    return "Online-Sicherungen verwalten (Beta)";
                }
                return "Manage online backups";
            }
        }

        public static string Filename
        {
            get
            {
                if (_language == "de")
                {
                    return "Dateiname";
                }
                return "Filename";
            }
        }

        public static string Filesize
        {
            get
            {
                if (_language == "de")
                {
                    return "Dateigröße";
                }
                return "Filesize";
            }
        }

        /// <summary>
        /// The German header reads just "Datum" while English uses "Filedate", so header widths can
        /// differ between the languages.
        /// </summary>
        public static string Filedate
        {
            get
            {
                if (_language == "de")
                {
                    return "Datum";
                }
                return "Filedate";
            }
        }

        /// <summary>
        /// Action label that combines download and restore into one step. It has no separate
        /// confirm text, unlike DeleteCoursesMessage.
        /// </summary>
        public static string DownloadAndRestore
        {
            get
            {
                if (_language == "de")
                {
                    return "Herunterladen & Wiederherstellen";
                }
                return "Download and restore";
            }
        }
    }
}

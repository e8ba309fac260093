/*
 * A contact row for an email contact. It shows the contact's name and address, opens a mail client
 * on the main command, and edits through a dialog. Commands, the dialog service and the factory
 * come from ContactInfoViewModel. Init must set both the student and the contact before Name or
 * Content is read.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class EmailContactInfoViewModel : ContactInfoViewModel
    {
        readonly IEmailService _emailService;
        readonly IMessageBoxService _messageBoxService;
        Student _student;
        Contact _contact;

        public EmailContactInfoViewModel(
            IEmailService emailService,
            IContentDialogService contentDialogService,
            IDataService dataService,
            IRequestScopeFactory requestScopeFactory,
            ICommandService commandService,
            IMessageBoxService messageBoxService) :
            base(contentDialogService, dataService, requestScopeFactory, commandService)
        {
            _emailService = emailService;
            _messageBoxService = messageBoxService;
        }

        public void Init(Student student, Contact contact)
        {
            _student = student ?? throw new ArgumentNullException("student");
            _contact = contact ?? throw new ArgumentNullException("contact");
        }

        public override string Name => _contact.contactName;

        public override string Content => _contact.contactContent;

        public override string Image => "\xe715";

        protected override async void ExecuteContactInfoCommandExecuteAsync()
        {
            try
            {
                // Content, the email address, is passed to the mail service.
                await _emailService.Send(Content).ConfigureAwait(false);
            }
            catch (LauncherServiceNotInstalledException)
            {
                // Only a missing mail client is caught, and it is reported with a message box.
                await _messageBoxService.ShowAsync(Resources.NoEmailClientInstalled, Resources.SendEmailFailed);
            }
        }


        protected override async void EditContactInfoCommandExecute()
        {
            var editEmail = RequestScopeFactory.CreateEditEmail(_contact);
            var result = await ContentDialogService.ShowAsync(editEmail);
            // Only the primary button saves. Any other result leaves _contact as it was.
            if (result == DialogResult.Primary)
            {
                await editEmail.SaveChanges();
                // The dialog's contact replaces the local one. Name and Content are then raised,
                // because both read from _contact.
                _contact = editEmail.Contact;
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(Content));
            }
        }
    }
}

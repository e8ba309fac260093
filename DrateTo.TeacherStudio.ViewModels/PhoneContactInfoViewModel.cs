/*
 * A contact row for a phone contact. It shows the name and number, places a call through the call
 * service, and edits through a dialog in the same way as the email row. The call command is
 * enabled only when the platform service reports a mobile device. Init must set the student and
 * contact before any property is read.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class PhoneContactInfoViewModel : ContactInfoViewModel
    {
        readonly ICallService _callService;
        readonly IPlatformService _platformService;
        Student _student;
        Contact _contact;

        public PhoneContactInfoViewModel(
            ICallService callService,
            IContentDialogService contentDialogService,
            IDataService dataService,
            IRequestScopeFactory requestScopeFactory,
            ICommandService commandService,
            IPlatformService platformService) :
            base(contentDialogService, dataService, requestScopeFactory, commandService)
        {
            _callService = callService;
            _platformService = platformService;
        }

        public void Init(Student student, Contact contact)
        {
            _student = student ?? throw new ArgumentNullException("student");
            _contact = contact ?? throw new ArgumentNullException("contact");
        }

        public override string Name => _contact.contactName;

        public override string Content => _contact.contactContent;

        public override string Image => "\xe717";

        /// <summary>
        /// On non-mobile platforms the call command stays disabled.
        /// </summary>
        protected override bool CanExecuteContactInfoCommand() => _platformService.IsMobile;

        protected override async void ExecuteContactInfoCommandExecuteAsync()
        {
            // Both the contact name and the number are handed to the call service.
            await _callService.Call(Name, Content).ConfigureAwait(false);
        }

        protected override async void EditContactInfoCommandExecute()
        {
            var editPhone = RequestScopeFactory.CreateEditPhone(_contact);
            var result = await ContentDialogService.ShowAsync(editPhone);
            // Saving happens only on the primary button, after the dialog closes.
            if (result == DialogResult.Primary)
            {
                await editPhone.SaveChanges();
                // The edited contact replaces the local one, and Name and Content are re-raised so
                // the row shows the new values.
                _contact = editPhone.Contact;
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(Content));
            }
        }
    }
}

/*
 * Specializes the contact view model for email addresses: its contact action opens an email to the
 * address through IEmailService, its edit command hands itself to the edit view over the
 * messenger, and it saves with contact type "mail".
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels
{
	public class EmailContactViewModel : ContactBaseViewModel
	{
		private readonly IEmailService _emailService;
		private RelayCommand? _emailCommand;
		private RelayCommand? _editCommand;

		public EmailContactViewModel(IDataService dataService, IEmailService emailService, INavigationService navigationService, IMessageBoxService messageBoxService, IPlatformService platformService, ICommandService commandService, ContactPresetsViewModel presets)
			: base(dataService, navigationService, messageBoxService, platformService, commandService, presets)
		{
			_emailService = emailService;
		}

		public override void Init(Contact contact, bool isNew)
		{
			base.Init(contact, isNew);
			// Copies the stored contact's name and address into the editable properties once base
			// has set Contact.
			Reset();
		}

		public override string ContactCommandIcon => "\uE715";

		public override bool IsEmail => true;

		public string HeaderName => Resources.Email + " (" + Name + ")";

		public RelayCommand EmailCommand => _emailCommand ?? (_emailCommand = new RelayCommand(emailCommandExecute));

		private async void emailCommandExecute()
		{
			try
			{
				await _emailService.Send(_contactContent);
			}
			catch (LauncherServiceNotInstalledException)
			{
				await MessageBoxService.ShowAsync(Resources.NoEmailClientInstalled, Resources.SendEmailFailed);
			}
		}

		protected override void ContactCommandExecute()
		{
			emailCommandExecute();
		}

		public RelayCommand EditCommand => _editCommand ?? (_editCommand = new RelayCommand(executeEditCommand));

		private void executeEditCommand()
		{
			// Recipients registered for the "SelectEmailContact" token receive this instance, then
			// the edit view is opened.
			Messenger.Send(this, "SelectEmailContact");
			NavigationService.Navigate("Views.EditEmailContactView");
		}
		
		public override string GetContactType()
		{
			return "mail";
		}
	}
}

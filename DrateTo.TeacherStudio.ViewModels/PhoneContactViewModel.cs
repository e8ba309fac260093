/*
 * Specializes the contact view model for phone numbers: it places calls through ICallService only
 * on mobile platforms, builds a language-dependent call label, hands itself to the edit view over
 * the messenger, and saves with contact type "phone".
 */
using System.Globalization;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels
{
	public class PhoneContactViewModel : ContactBaseViewModel
	{
		private readonly ICallService _callService;
		private RelayCommand? _callCommand;
		private RelayCommand? _editCommand;

		public PhoneContactViewModel(IDataService dataService, ICallService callService, INavigationService navigationService, IMessageBoxService messageBoxService, IPlatformService platformService, ICommandService commandService, ContactPresetsViewModel presets)
			: base(dataService, navigationService, messageBoxService, platformService, commandService, presets)
		{
			_callService = callService;
		}

		public override void Init(Contact contact, bool isNew)
		{
			base.Init(contact, isNew);
			Reset();
		}

		public override string ContactCommandIcon => "\uE717";

		public override bool IsPhone => true;

		public string CallCommandName 
		{ 
			get
			{
				// German puts the verb after the name: with Name "Mother", German gives "Mother "
				// plus the verb, and other languages give the verb plus " Mother".
				if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "de")
				{
					return Name + " " + Resources.CallVerb;
				}
				else
				{
					return Resources.CallVerb + " " + Name;
				}
			}
		}

		public string HeaderName => Resources.Phone + " (" + Name + ")";
		
		protected override bool CanContactCommand()
		{
			// The shared contact command is enabled only on mobile platforms.
			return PlatformService.IsMobile;
		}

		public RelayCommand CallCommand => _callCommand ?? (_callCommand = new RelayCommand(executeCallCommand, canCallCommand));

		private bool canCallCommand()
		{
			// Unlike the contact command, calling also requires a non-empty number.
			return PlatformService.IsMobile && !string.IsNullOrEmpty(_contactContent);
		}

		private void executeCallCommand()
		{
			_callService.Call(Name, _contactContent);
		}

		protected override void ContactCommandExecute()
		{
			// Runs the call directly, so this path checks only IsMobile through CanContactCommand,
			// not the number.
			executeCallCommand();
		}

		public RelayCommand EditCommand => _editCommand ?? (_editCommand = new RelayCommand(executeEditCommand));

		private void executeEditCommand()
		{
			// Recipients registered for the "SelectPhoneContact" token receive this instance
			// before the edit view opens.
			Messenger.Send(this, "SelectPhoneContact");
			NavigationService.Navigate("Views.EditPhoneContactView");
		}

		public override string GetContactType()
		{
			return "phone";
		}
	}
}

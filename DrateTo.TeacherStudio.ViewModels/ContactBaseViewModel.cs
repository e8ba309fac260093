/*
 * Holds one contact being viewed or edited: its editable name and content, whether it is new or
 * changed, and commands to save, cancel, delete and act on it. Callers construct it with services,
 * then call Init with the stored Contact, and subclasses copy that contact into the editable
 * properties. Save sends the edited values through CommandService.ChangeContact and replaces
 * Contact with the returned object. Cancel restores the stored values, and delete only broadcasts
 * a DeleteContactMessage. Subclasses supply the contact type, icon and contact action.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
	public class ContactBaseViewModel : ObservableRecipient
	{
		private readonly ICommandService _commandService;
		private readonly ContactPresetsViewModel _presets;
		protected string _name;
		protected string _contactContent;
		private bool _isModified;
		private RelayCommand? _contactCommand;
		private RelayCommand? _saveCommand;
		private RelayCommand? _cancelSaveCommand;
		private RelayCommand? _deleteCommand;

		public ContactBaseViewModel(IDataService dataService, INavigationService navigationService, IMessageBoxService messageBoxService, IPlatformService platformService, ICommandService commandService, ContactPresetsViewModel presets)
		{
			DataService = dataService;
			NavigationService = navigationService;
			MessageBoxService = messageBoxService;
			PlatformService = platformService;
			_commandService = commandService;
			_presets = presets;
		}

		/// <summary>
		/// Must run before ToState, Save or Reset, which all read Contact; the base version only
		/// stores the values.
		/// </summary>
		public virtual void Init(Contact contact, bool isNew)
		{
			Contact = contact;
			IsNew = isNew;
		}

		public ICommandService CommandService => _commandService;
		public IDataService DataService { get; private set; }
		public INavigationService NavigationService { get; private set; }
		public IMessageBoxService MessageBoxService { get; private set; }
		public IPlatformService PlatformService { get; private set; }
		public Contact Contact { get; private set; }
		public virtual string ContactCommandIcon => string.Empty;
		public ContactPresetsViewModel Presets => _presets;
		public bool IsNew { get; set; }
		public virtual bool IsEmail => false;

		public virtual bool IsPhone => false;

		public bool IsModified
		{
			get => _isModified;
			set => SetProperty(ref _isModified, value);
		}

		public string ContactContent
		{
			get => _contactContent;
			set
			{
				// Returning early on an equal value keeps an unchanged assignment from setting
				// IsModified.
				if (_contactContent == value)
				{
					return;
				}

				SetProperty(ref _contactContent, value);
				// Save is allowed only while the content is non-empty, so its enabled state is
				// re-queried on every change.
				SaveCommand.NotifyCanExecuteChanged();
				IsModified = true;
			}
		}

		public string Name
		{
			get => _name;
			set
			{
				if (_name == value)
				{
					return;
				}

				SetProperty(ref _name, value);
				IsModified = true;
			}
		}

		public int StudentId { get; set; }

		/// <summary>
		/// Each command is created on first read and cached, so bindings keep the same instance.
		/// </summary>
		public RelayCommand ContactCommand => _contactCommand ?? (_contactCommand = new RelayCommand(ContactCommandExecute, CanContactCommand));

		protected virtual bool CanContactCommand()
		{
			return true;
		}

		protected virtual void ContactCommandExecute()
		{
			throw new NotImplementedException();
		}

		public RelayCommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand(saveCommandExecute, canSaveCommand));

		private bool canSaveCommand()
		{
			return !(string.IsNullOrEmpty(_contactContent));
		}

		private async void saveCommandExecute()
		{
			// Checked again because Execute can be called without going through CanExecute.
			if (canSaveCommand())
			{
				// Awaited first so Contact holds the saved result before the page is left.
				await Save();
				NavigationService.GoBack();
			}
		}

		public RelayCommand CancelSaveCommand => _cancelSaveCommand ?? (_cancelSaveCommand = new RelayCommand(cancelSaveCommandExecute));

		private void cancelSaveCommandExecute()
		{
			Reset();
			NavigationService.GoBack();
		}

		public RelayCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new RelayCommand(executeDeleteCommand));

		private void executeDeleteCommand()
		{
			Messenger.Send(new DeleteContactMessage(Contact));
		}

		public virtual string GetContactType()
		{
			throw new NotImplementedException("ContactType has to be specified");
		}

		public ContactBaseViewModelState ToState()
		{
			// Throws if Init has not set Contact.
			return new ContactBaseViewModelState(this.Name, this.ContactContent, this.Contact.id, this.IsNew);
		}

		public virtual async Task Save()
		{
			// GetContactType must be overridden, since the base version throws; StudentId is
			// passed as set by the caller and is 0 otherwise.
			Contact = await CommandService.ChangeContact(Contact.id, _contactContent, IsNew, Name, GetContactType(), StudentId);
		}
		
		protected virtual void Reset()
		{
			// Assigns through the setters, so any field that differs from its stored value raises
			// notifications and sets IsModified.
			Name = Contact.contactName;
			ContactContent = Contact.contactContent;
		}
	}
}

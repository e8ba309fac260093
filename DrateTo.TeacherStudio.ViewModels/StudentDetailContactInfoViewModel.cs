/*
 * Backs a student's contact panel. It covers the contact list, a pair of gender radio buttons,
 * birthday editing and deletion, and a menu for adding email or phone contacts. Init must run
 * first: it stores the student, creates the contact collection, fills it through ResetContacts and
 * sets the gender flags. Gender and birthday edits go to the command service, and the returned
 * values are written back into _student. The view can set BindingsAreUpdating to make the gender
 * setters ignore writes.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentDetailContactInfoViewModel : ObservableObject
    {
        readonly IRequestScopeFactory _requestScopeFactory;
        readonly IDataService _dataService;
        readonly IContentDialogService _contentDialogService;
        readonly ICommandService _commandService;
        readonly IDispatcherService _dispatcherService;

        Student _student;

        ObservableCollection<ContactInfoViewModel> _contacts;
        bool _maleIsChecked;
        bool _femaleIsChecked;
        bool _isEditingBirthday;
        ObservableCollection<MenuItemViewModel> _menuItems;
        RelayCommand _deleteBirthdayCommand;
        RelayCommand _addEmailCommand;
        RelayCommand _addPhoneCommand;

        public StudentDetailContactInfoViewModel(
            IRequestScopeFactory requestScopeFactory,
            IDataService dataService,
            IContentDialogService contentDialogService,
            ICommandService commandService,
            IDispatcherService dispatcherService)
        {
            _requestScopeFactory = requestScopeFactory;
            _dataService = dataService;
            _contentDialogService = contentDialogService;
            _commandService = commandService;
            _dispatcherService = dispatcherService;
        }

        public void Init(Student student)
        {
            // A null student throws ArgumentException here, not ArgumentNullException.
            _student = student ?? throw new ArgumentException("student can't be null");
            // The collection must exist before ResetContacts, which starts by clearing it.
            _contacts = new ObservableCollection<ContactInfoViewModel>();

            ResetContacts();
            InitUi();
        }

        /// <summary>
        /// There is no await inside, so this runs to completion synchronously within Init.
        /// </summary>
        async void InitUi()
        {
            var gender = _dataService.GetGender(_student.id);
            // Any gender other than Male or Female leaves both flags false.
            _maleIsChecked = gender == Gender.Male;
            _femaleIsChecked = gender == Gender.Female;
            UpdageGenderUi();
            _showDisplayBirthday = HasBirthday;
            // ShowDeleteBirthday is raised here, but _showDisplayBirthday is set by field without
            // a notification.
            OnPropertyChanged(nameof(ShowDeleteBirthday));

        }

        public ObservableCollection<MenuItemViewModel> MenuItems
        {
            get
            {
                // The menu is built on first read and then reused. It holds two entries: add email
                // and add phone.
                if (_menuItems is null)
                {
                    _menuItems = new ObservableCollection<MenuItemViewModel>()
                    {
                        new MenuItemViewModel(Resources.AddEmail, AddEmailCommand),
                        new MenuItemViewModel(Resources.AddPhone, AddPhoneCommand)
                    };
                }
                return _menuItems;
            }
        }

        public ObservableCollection<ContactInfoViewModel> Contacts
        {
            get
            {
                return _contacts;
            }
            set
            {
                SetProperty(ref _contacts, value);
            }
        }

        public bool HasBirthday => !string.IsNullOrEmpty(_student.birthday);

        /// <summary>
        /// With no birthday, GetValueOrDefault gives DateTime.MinValue. In an en-US UI culture that
        /// shows as 1/1/0001.
        /// </summary>
        public string DisplayBirthday => _student.GetBirthday().GetValueOrDefault().ToString("d", CultureInfo.CurrentUICulture);

        bool _showDisplayBirthday = true;
        public bool ShowDisplayBirthday
        {
            get => _showDisplayBirthday;
            set
            {
                SetProperty(ref _showDisplayBirthday, value);
            }
        }

        public bool ShowDeleteBirthday => HasBirthday;

        public bool IsEditingBirthday
        {
            get => _isEditingBirthday;
            set
            {
                SetProperty(ref _isEditingBirthday, value);
            }
        }

        public DateTime? Birthday
        {
            get
            {
                return _student.GetBirthday();
            }
            set
            {
                // Null is ignored, so deleting goes through DeleteBirthdayCommand instead. A date
                // equal to the current one is also ignored. With no birthday stored, the
                // comparison is against DateTime.MinValue, so any other date is saved.
                if (value.HasValue && value != _student.GetBirthday().GetValueOrDefault())
                {
                    // The task is not awaited. The setter returns before the service call
                    // completes, and the display notifications follow when it does.
                    UpdateBirthday(value.Value);
                }                
            } 
        }

        async Task UpdateBirthday(DateTime birthday)
        {
            // Only the birthday string is taken from the student the service returns.
            _student.birthday = (await _commandService.ChangeBirthday(_student.id, birthday)).birthday;
            OnPropertyChanged(nameof(DisplayBirthday));
            OnPropertyChanged(nameof(ShowDeleteBirthday));
        }

        public bool IsMale
        {
            get
            {
                return _maleIsChecked;
            }
            set
            {
                // While the view refreshes its bindings, writes are ignored, so they trigger no
                // service calls.
                if (BindingsAreUpdating) return;

                // If Male is checked and true arrives again, it unchecks, giving Undefined. If
                // Female is checked, true switches to Male. False on a checked Male gives
                // Undefined. False on an unchecked Male does nothing.
                if (value)
                {
                    if (_maleIsChecked)
                    {
                        // de-selection not possible, reset radiobutton
                        _maleIsChecked = false;
                        UpdateGender();
                    }
                    else
                    {
                        _maleIsChecked = true;
                        _femaleIsChecked = false;
                        UpdateGender();
                    }
                }
                else
                {
                    if (_maleIsChecked)
                    {
                        _maleIsChecked = false;
                        UpdateGender();
                    }
                }
            }
        }

        public bool IsFemale
        {
            get
            {
                return _femaleIsChecked;
            }
            set
            {
                if (BindingsAreUpdating) return;

                // Mirrors IsMale: true on a checked Female clears it to Undefined, and true
                // otherwise selects Female and clears Male.
                if (value)
                {
                    if (_femaleIsChecked)
                    {
                        // de-selection not possible, reset radiobutton
                        _femaleIsChecked = false;
                        UpdateGender();
                    }
                    else
                    {
                        _femaleIsChecked = true;
                        _maleIsChecked = false;
                        UpdateGender();
                    }
                }
                else
                {
                    if (_femaleIsChecked)
                    {
                        _femaleIsChecked = false;
                        UpdateGender();
                    }
                }
            }
        }

        public bool BindingsAreUpdating { get; set; }

        public RelayCommand DeleteBirthdayCommand
        {
            get
            {
                return _deleteBirthdayCommand ?? (_deleteBirthdayCommand = new RelayCommand(DeleteBirthdayCommandExecute));
            }
        }

        async void DeleteBirthdayCommandExecute()
        {
            // The birthday comes from the service's reply. Birthday, DisplayBirthday, HasBirthday
            // and ShowDeleteBirthday are all raised, because each derives from it.
            _student.birthday = (await _commandService.DeleteBirthday(_student.id)).birthday;
            OnPropertyChanged(nameof(Birthday));
            OnPropertyChanged(nameof(DisplayBirthday));
            OnPropertyChanged(nameof(HasBirthday));
            OnPropertyChanged(nameof(ShowDeleteBirthday));
        }

        public RelayCommand AddEmailCommand
        {
            get
            {
                return _addEmailCommand ?? (_addEmailCommand = new RelayCommand(AddEmailCommandExecute));
            }
        }

        private async void AddEmailCommandExecute()
        {
            var addEmail = _requestScopeFactory.CreateAddEmail(_student);
            var result = await _contentDialogService.ShowAsync(addEmail);
            // Only the primary button saves, and then the whole contact list is rebuilt.
            if (result == DialogResult.Primary)
            {
                await addEmail.SaveChanges();
                ResetContacts();
            }
        }

        public RelayCommand AddPhoneCommand
        {
            get
            {
                return _addPhoneCommand ?? (_addPhoneCommand = new RelayCommand(AddPhoneCommandExecute));
            }
        }

        private async void AddPhoneCommandExecute()
        {
            var addPhone = _requestScopeFactory.CreateAddPhone(_student);
            var result = await _contentDialogService.ShowAsync(addPhone);
            // Same flow as adding an email: save on the primary button, then rebuild the list.
            if (result == DialogResult.Primary)
            {
                await addPhone.SaveChanges();
                ResetContacts();
            }
        }

         /// <summary>
         /// Male is tested first, then Female, otherwise Undefined is sent. The returned Student
         /// replaces _student, so later reads use the service's object. The gender setters call
         /// this without awaiting it.
         /// </summary>
         async Task UpdateGender()
        {
            if (_maleIsChecked)
            {
                _student = await _commandService.ChangeGender(_student.id, Gender.Male);
                // Raising both flags re-syncs the radio buttons with the fields, including after a
                // reset to unchecked.
                UpdageGenderUi();
            }
            else if (_femaleIsChecked)
            {
                _student = await _commandService.ChangeGender(_student.id, Gender.Female);
                UpdageGenderUi();
            }
            else
            {
                _student = await _commandService.ChangeGender(_student.id, Gender.Undefined);
                UpdageGenderUi();
            }
        }

        void UpdageGenderUi()
        {
            OnPropertyChanged(nameof(IsMale));
            OnPropertyChanged(nameof(IsFemale));
        }

        public void ResetContacts()
        {
            // The list is cleared and rebuilt, so existing contact view models are discarded.
            _contacts.Clear();
            // Sorting by type puts "mail" before "phone", then orders by name within each type.
            // Contacts of any other type are skipped.
            foreach (var contact in _dataService.GetContacts(_student).OrderBy(
                contact_ => contact_.contactType).ThenBy(
                contact_ => contact_.contactName))
            {
                if (contact.contactType == "phone")
                {
                    _contacts.Add(_requestScopeFactory.CreatePhoneContactInfo(_student, contact));
                }
                if (contact.contactType == "mail")
                {
                    _contacts.Add(_requestScopeFactory.CreateEmailContactInfo(_student, contact));
                }
            }
            // An address entry is always appended last, even when the student has no contacts.
            _contacts.Add(_requestScopeFactory.CreateAddressContactInfo(_student));


            // The collection reference is unchanged, so raising Contacts through the dispatcher
            // makes bindings re-read it.
            _dispatcherService.BeginInvoke(() =>
            {
                OnPropertyChanged(nameof(Contacts));
            }, true);
        }
    }
}

/*
 * Edit-screen view model for one student. Init stores the Student, and Reset copies its names,
 * student id, birthday, address, remark and picture into local fields that the bound properties
 * then change. Contacts are loaded lazily from the data service into phone, email and combined
 * collections. Messenger registrations made in the constructor let contact view models select or
 * delete themselves. The save commands validate first; SaveToDBObject then writes the fields
 * through the command service, replaces all stored contacts with the non-empty ones in Contacts,
 * and broadcasts a change message per course. The photo commands fetch an image string, and
 * LoadImage converts it into ImageSource while IsLoadingImage disables conflicting commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class EditStudentViewModel : ObservableRecipient, INavigationViewModel

    {
        /// <summary>
        /// Set by Init. IsMale, IsFemale, Initials, Reset and the save path all dereference it, so
        /// Init must run before any of them are used.
        /// </summary>
        private Student _student;
        private readonly IDataService _dataService;
        private readonly INavigationService _navigationService;
        private readonly ICameraCaptureService _cameraCaptureService;
        private readonly IPicturePickerService _picturePickerService;
        private readonly IMessageBoxService _messageBoxService;
        private readonly IBase64ByteToImageSourceService _base64ByteToImageSourceService;
        private readonly IPlatformService _platformService;
        private readonly IFileOpenPickerService _fileOpenPickerService;
        private readonly IStorageService _storageService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly ICommandService _commandService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IStudentImageService _studentImageService;
        /// <summary>
        /// Editable copies of the student's values, together with _remark below. Reset fills them,
        /// and only SaveToDBObject writes them back to the store.
        /// </summary>
        private string _firstName;
        private string _lastName;
        private string _id;
        private DateTime? _birthday;
        private string _address;
        private bool _hasErrors;
        private string _image;
        private PhoneContactViewModel _selectedPhone;
        private EmailContactViewModel _selectedEmail;
        private bool _isModified;
        /// <summary>
        /// Each collection is built on the first read of its property. None of them is ever set
        /// back to null, so they are not reloaded from the data service afterwards.
        /// </summary>
        private ObservableCollection<PhoneContactViewModel> _phoneContacts;
        private ObservableCollection<EmailContactViewModel> _emailContacts;
        private ObservableCollection<ContactBaseViewModel> _contacts;
        private bool _isLoadingImage;
        private object _imageSource;
        private bool _isInCropImageMode;
        private RelayCommand _editBirthdayCommand;
        private RelayCommand _saveCommand;
        private RelayCommand _saveCommandGoBack;
        private RelayCommand _saveNameCommand;
        private RelayCommand _saveAddressCommand;
        private RelayCommand _saveBirthdayCommand;
        private RelayCommand _deleteBirthdayCommand;
        private RelayCommand _cancelSaveCommand;
        private IDispatcherService _dispatcherService;
        private RelayCommand _capturePhoto;
        private RelayCommand _choosePhoto;
        private string _remark;
        private RelayCommand _choosePhotoFromApp;
        private RelayCommand _addEmailInlineCommand;
        private RelayCommand _addPhoneInlineCommand;
        private RelayCommand _addEmailCommand;
        private RelayCommand _addPhoneCommand;
        private RelayCommand _deletePhotoCommand;
        private List<MenuItemViewModel> _menuItems;
        private RelayCommand _setFemaleCommand;
        private RelayCommand _setMaleCommand;

        /// <summary>
        /// Generated property. Through IsLoadingImage it is hidden while an image converts, and on
        /// Android the photo commands also hide it around the pick or capture.
        /// </summary>
        [ObservableProperty]
        public partial bool IsNativeTextBoxVisible { get; set; }

        public EditStudentViewModel(
            IDataService dataService,
            INavigationService navigationService,
            ICameraCaptureService cameraCaptureService,
            IPicturePickerService picturePickerService,
            IMessageBoxService messageBoxService,
            IBase64ByteToImageSourceService base64ByteToImageSourceService,
            IDispatcherService dispatcherService,
            IPlatformService platformService,
            IFileOpenPickerService fileOpenPickerService,
            IStorageService storageService,
            IRequestScopeFactory requestScopeFactory,
            ICommandService commandService,
            ITeacherStudioSettingsService settingsService,
            IStudentImageService studentImageService)
        {
            _dataService = dataService;
            _navigationService = navigationService;
            _cameraCaptureService = cameraCaptureService;
            _picturePickerService = picturePickerService;
            _messageBoxService = messageBoxService;
            _base64ByteToImageSourceService = base64ByteToImageSourceService;
            _dispatcherService = dispatcherService;
            _platformService = platformService;
            _fileOpenPickerService = fileOpenPickerService;
            _storageService = storageService;
            _requestScopeFactory = requestScopeFactory;
            _settingsService = settingsService;
            _commandService = commandService;
            _studentImageService = studentImageService;
            // Removes the contact named in a DeleteContactMessage from all three contact
            // collections.
            Messenger.Register<DeleteContactMessage>(
                this,
                (r, m) => DeleteContactMessageReceived(m));
            // Token-scoped registrations: only messages sent with the "SelectPhoneContact" or
            // "SelectEmailContact" token reach these handlers, and the handlers just set the
            // selected contact.
            Messenger.Register<EditStudentViewModel, PhoneContactViewModel, string>(
                this, "SelectPhoneContact",
                (r, m) => OnSelectPhone(m));
            Messenger.Register<EditStudentViewModel, EmailContactViewModel, string>(
                this, "SelectEmailContact",
                (r, m) => OnSelectEmail(m));
        }

        /// <summary>
        /// Must be called before the view model is used. Reset then copies the student's values
        /// into the editable properties and starts loading the picture.
        /// </summary>
        public void Init(Student student)
        {
            _student = student;
            Reset();
        }

        /// <summary>
        /// Camera capture is offered on every platform except macOS.
        /// </summary>
        public bool IsCameraSupported => !_platformService.IsMacOs;

        /// <summary>
        /// Follows DisplayName, but the name setters raise no change notification for Title.
        /// </summary>
        public string? Title => DisplayName;

        public string? Subtitle => string.Empty;

        public string? Color => "#3B3B3B";

        public string? Initials => _student.Initials();

        /// <summary>
        /// Built once, on the first read. The two items run AddEmailCommand and AddPhoneCommand,
        /// which add only to Contacts.
        /// </summary>
        public List<MenuItemViewModel> MenuItems =>_menuItems ??= new List<MenuItemViewModel>()
        {
            new MenuItemViewModel(Resources.Email, AddEmailCommand),
            new MenuItemViewModel(Resources.Phone, AddPhoneCommand),
        };

        public object? ImageSource => _imageSource;

        public Student Student => _student;
        
        protected IDataService DataService => _dataService;

        /// <summary>
        /// Each stored phone contact becomes a view model with isNew false. Later additions and
        /// removals stay in memory until a save.
        /// </summary>
        public IList<PhoneContactViewModel> PhoneContacts
        {
            get
            {
                if (this._phoneContacts == null)
                {
                    this._phoneContacts = new ObservableCollection<PhoneContactViewModel>();
                    foreach (var contact in _dataService.GetPhoneContacts(_student))
                    {
                        _phoneContacts.Add(_requestScopeFactory.CreatePhone(contact, false));
                    }
                }
                return this._phoneContacts;
            }
        }
        
        public IList<EmailContactViewModel> EmailContacts
        {
            get
            {
                if (this._emailContacts == null)
                {
                    this._emailContacts = new ObservableCollection<EmailContactViewModel>();
                    foreach (var contact in _dataService.GetEmailContacts(_student))
                    {
                        this._emailContacts.Add(_requestScopeFactory.CreateEmail(contact, false));
                    }
                }
                return this._emailContacts;
            }
        }

        /// <summary>
        /// Mixed list of phone and email view models, ordered by contactType. SaveToDBObject
        /// persists this list, not PhoneContacts or EmailContacts.
        /// </summary>
        public IList<ContactBaseViewModel> Contacts
        {
            get
            {
                if (this._contacts == null)
                {
                    this._contacts = new ObservableCollection<ContactBaseViewModel>();
                    foreach (var contact in _dataService.GetContacts(_student).OrderBy(contact_ => contact_.contactType))
                    {
                        this._contacts.Add(_requestScopeFactory.CreateContact(contact, false));
                    }
                }
                return this._contacts;
            }
        }

        /// <summary>
        /// Example: FirstName "Ana" with LastName null gives "Ana ", because null concatenates as
        /// empty. When both names are null or empty, the localized unknown-name text is returned.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!HasName)
                {
                    return Resources.UnknownName;
                    
                }

                return FirstName + " " + LastName;
            }
        }

        /// <summary>
        /// The concatenation is empty only when both parts are null or empty, so one name is
        /// enough.
        /// </summary>
        public bool HasName => !string.IsNullOrEmpty(FirstName + LastName);

        public bool IsModified
        {
            get => _isModified;
            set => SetProperty(ref _isModified, value);
        }

        public bool HasErrors
        {
            get => _hasErrors;
            set => SetProperty(ref _hasErrors, value);
        }

        public PhoneContactViewModel SelectedPhone
        {
            get => _selectedPhone;
            set => SetProperty(ref _selectedPhone, value);
        }

        public EmailContactViewModel SelectedEmail
        {
            get => _selectedEmail;
            set => SetProperty(ref _selectedEmail, value);

        }

        /// <summary>
        /// An equal value returns early, so no notification or IsModified change happens. Command
        /// states are re-evaluated through the dispatcher, and their CanExecute checks read these
        /// name fields.
        /// </summary>
        public string FirstName
        {
            get => _firstName;
            set
            {
                if (_firstName == value)
                {
                    return;
                }

                SetProperty(ref _firstName, value);
                _dispatcherService.BeginInvoke(() =>
                {
                    SaveCommand.NotifyCanExecuteChanged();
                    SaveCommandGoBack.NotifyCanExecuteChanged();
                    SaveNameCommand.NotifyCanExecuteChanged();
                }, true);
                IsModified = true;
            }
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                if (_lastName == value)
                {
                    return;
                }

                SetProperty(ref _lastName, value);
                _dispatcherService.BeginInvoke(() =>
                {
                    SaveCommand.NotifyCanExecuteChanged();
                    SaveCommandGoBack.NotifyCanExecuteChanged();
                    SaveNameCommand.NotifyCanExecuteChanged();
                }, true);
                IsModified = true;
            }
        }

        /// <summary>
        /// Remark takes part in no CanExecute check, but setting it still refreshes the two general
        /// save commands.
        /// </summary>
        public string Remark
        {
            get => _remark;
            set
            {
                if (_remark == value)
                {
                    return;
                }

                SetProperty(ref _remark, value);
                _dispatcherService.BeginInvoke(() =>
                {
                    SaveCommand.NotifyCanExecuteChanged();
                    SaveCommandGoBack.NotifyCanExecuteChanged();
                }, true);
                IsModified = true;
            }
        }

        /// <summary>
        /// Gender is written straight onto the Student object rather than a local field, so Reset
        /// and CancelSaveCommand do not revert it. Clearing acts only when the student is currently
        /// male: a female student with IsMale set to false stays female.
        /// </summary>
        public bool IsMale
        {
            get => _student.gender == (int)Gender.Male;
            set
            {
                if (value)
                {
                    if (_student.gender!=(int)Gender.Male)
                    {
                        _student.gender = (int)Gender.Male;
                        OnPropertyChanged(nameof(IsMale));
                        OnPropertyChanged(nameof(IsFemale));
                        IsModified = true;
                    }
                }
                else
                {
                    if (_student.gender==(int)Gender.Male)
                    {
                        _student.gender = (int)Gender.Undefined;
                        OnPropertyChanged(nameof(IsMale));
                        OnPropertyChanged(nameof(IsFemale));
                        IsModified = true;
                    }
                }
              
            }

        }

        /// <summary>
        /// Mirror of IsMale for Female. A switch to female also changes IsMale's value, which is
        /// why both properties are notified.
        /// </summary>
        public bool IsFemale
        {
            get => _student.gender == (int)Gender.Female;
            set
            {
                if (value)
                {
                    if (_student.gender != (int)Gender.Female)
                    {
                        _student.gender = (int)Gender.Female;
                        OnPropertyChanged(nameof(IsMale));
                        OnPropertyChanged(nameof(IsFemale));
                        IsModified = true;
                    }
                }
                else
                {
                    if (_student.gender==(int)Gender.Female)
                    {
                        _student.gender = (int)Gender.Undefined;
                        OnPropertyChanged(nameof(IsMale));
                        OnPropertyChanged(nameof(IsFemale));
                        IsModified = true;
                    }
                }
              
            }
        }

        /// <summary>
        /// The student's own identifier string, filled from studentId. It is separate from
        /// _student.id, which SaveToDBObject uses as the key.
        /// </summary>
        public string Id
        {
            get => _id;
            set
            {
                if (_id == value)
                {
                    return;
                }

                SetProperty(ref _id, value);
                IsModified = true;
            }
        }

        /// <summary>
        /// Bypasses SetProperty but still raises Birthday. Only SaveBirthdayCommand checks the
        /// birthday, so it is the only command refreshed here.
        /// </summary>
        public DateTime? Birthday
        {
            get => _birthday;
            set
            {
                if (_birthday == value)
                {
                    return;
                }

                _birthday = value;
                OnPropertyChanged(nameof(Birthday));
                _dispatcherService.BeginInvoke(() => SaveBirthdayCommand.NotifyCanExecuteChanged(), true);
                IsModified = true;
            }
        }

        public string Address
        {
            get => _address;
            set
            {
                if (_address == value)
                {
                    return;
                }

                SetProperty(ref _address, value);
                _dispatcherService.BeginInvoke(() => SaveAddressCommand.NotifyCanExecuteChanged(), true);
                IsModified = true;
            }
        }

        /// <summary>
        /// Holds the picture as the string that is passed to the image converter. A change
        /// refreshes HasImage and DeletePhotoCommand but not ImageSource; only LoadImage or
        /// DeletePhotoCommandExecute update ImageSource.
        /// </summary>
        public string Image
        {
            get => _image;
            set
            {
                if (_image == value)
                {
                    return;
                }

                SetProperty(ref _image, value);
                OnPropertyChanged(nameof(HasImage));
                _dispatcherService.BeginInvoke(() => DeletePhotoCommand.NotifyCanExecuteChanged(), true);
                IsModified = true;
            }
        }

        public bool HasImage =>Image!=null;

        /// <summary>
        /// There is no equality check, so every set refreshes all the photo and save commands.
        /// IsNativeTextBoxVisible reads the field when the dispatched action runs, so it reflects
        /// the value at that moment.
        /// </summary>
        public bool IsLoadingImage
        {
            get => _isLoadingImage;
            set
            {
                SetProperty(ref _isLoadingImage, value);
                _dispatcherService.BeginInvoke(() =>
                {
                    CapturePhoto.NotifyCanExecuteChanged();
                    ChoosePhoto.NotifyCanExecuteChanged();
                    DeletePhotoCommand.NotifyCanExecuteChanged();
                    SaveCommand.NotifyCanExecuteChanged();
                    SaveCommandGoBack.NotifyCanExecuteChanged();

                    IsNativeTextBoxVisible = !_isLoadingImage;
                }, true);
            }
        }

        public RelayCommand EditBirthdayCommand => _editBirthdayCommand ??
                                                   (_editBirthdayCommand = new RelayCommand(executeEditBirthdayCommand));

        private void executeEditBirthdayCommand()
        {
            _navigationService.Navigate("Views.EditBirthdayView", null, false);
        }

        public RelayCommand SaveCommand => _saveCommand ?? (_saveCommand = new RelayCommand(saveCommandExecute, canSaveCommand));

        /// <summary>
        /// Side effect: sets HasErrors whenever either name is empty. Example: FirstName "Ana" with
        /// LastName "" makes HasErrors true and returns false. With both names set, it still
        /// returns false while IsLoadingImage is true. Every can-method overwrites HasErrors, so
        /// its value reflects whichever check ran last.
        /// </summary>
        private bool canSaveCommand()
        {
            HasErrors = string.IsNullOrEmpty(_firstName) || string.IsNullOrEmpty(_lastName);
            return !HasErrors && !IsLoadingImage;
        }

        /// <summary>
        /// Checks again because Execute can be invoked without the UI consulting CanExecute first.
        /// </summary>
        private void saveCommandExecute()
        {
            if (canSaveCommand())
            {
                Save();
            }
        }

        public RelayCommand SaveCommandGoBack => _saveCommandGoBack ?? (_saveCommandGoBack = new RelayCommand(saveCommandGoBackExecute, canSaveCommand));

        /// <summary>
        /// Navigates back only when the check passes; otherwise the page stays open.
        /// </summary>
        private void saveCommandGoBackExecute()
        {
            if (canSaveCommand())
            {
                Save();
                _navigationService.GoBack();
            }

        }

        public RelayCommand SaveNameCommand => _saveNameCommand ?? (_saveNameCommand = new RelayCommand(saveNameCommandExecute, canSaveNameCommand));

        /// <summary>
        /// Same name rule as canSaveCommand, but it ignores IsLoadingImage.
        /// </summary>
        private bool canSaveNameCommand()
        {
            HasErrors = string.IsNullOrEmpty(_firstName) || string.IsNullOrEmpty(_lastName);
            return !HasErrors;
        }

        private void saveNameCommandExecute()
        {
            if (canSaveNameCommand())
            {
                Save();
                _navigationService.GoBack();
            }

        }

        public RelayCommand SaveAddressCommand => _saveAddressCommand ?? (_saveAddressCommand = new RelayCommand(saveAddressCommandExecute, canSaveAddressCommand));

        /// <summary>
        /// Checks only the address, even though Save writes every field.
        /// </summary>
        private bool canSaveAddressCommand()
        {
            HasErrors = string.IsNullOrEmpty(_address);
            return !HasErrors;
        }

        private void saveAddressCommandExecute()
        {
            if (canSaveAddressCommand())
            {
                Save();
                _navigationService.GoBack();
            }

        }

        public RelayCommand SaveBirthdayCommand => _saveBirthdayCommand ?? (_saveBirthdayCommand = new RelayCommand(saveBirthdayCommandExecute, canSaveBirthdayCommand));

        /// <summary>
        /// A null birthday disables this command; DeleteBirthdayCommand produces that state.
        /// </summary>
        private bool canSaveBirthdayCommand()
        {
            HasErrors = !_birthday.HasValue;
            return !HasErrors;
        }

        private void saveBirthdayCommandExecute()
        {
            if (canSaveBirthdayCommand())
            {
                Save();
                _navigationService.GoBack();
            }

        }

        public RelayCommand DeleteBirthdayCommand => _deleteBirthdayCommand ?? (_deleteBirthdayCommand = new RelayCommand(_deleteBirthdayCommandExecute));

        /// <summary>
        /// Goes through the setter, so IsModified is set and SaveBirthdayCommand is re-evaluated to
        /// disabled.
        /// </summary>
        private void _deleteBirthdayCommandExecute()
        {
            Birthday = null;
        }

        public RelayCommand CancelSaveCommand => _cancelSaveCommand ?? (_cancelSaveCommand = new RelayCommand(cancelSaveCommandExecute));

        /// <summary>
        /// Reset reloads the fields from _student before leaving, dropping unsaved name, id,
        /// birthday, address, remark and picture edits. The contact collections and the gender are
        /// left as they are.
        /// </summary>
        private void cancelSaveCommandExecute()
        {
            Reset();
            _navigationService.GoBack();
        }

        public RelayCommand CapturePhoto => _capturePhoto ?? (_capturePhoto = new RelayCommand(_capturePhotoCommandExecute, canCapturePhotoCommand));

        private bool canCapturePhotoCommand()
        {
            return !IsLoadingImage;
        }

        /// <summary>
        /// An async void RelayCommand handler. On Android the native text box is hidden instead of
        /// toggling IsLoadingImage, and the finally block undoes whichever of the two was set, even
        /// if capture throws.
        /// </summary>
        private async void _capturePhotoCommandExecute()
        {
            try
            {

                if (!_platformService.IsAndroid)
                {
                    IsLoadingImage = true;
                }
                else
                {
                    IsNativeTextBoxVisible = false;

                }

                // Item1 reports success and Item2 carries the new image string. On failure, the
                // current image is kept.
                var result = await _studentImageService.CapturePhoto();

                if (result.Item1)
                {
                    Image = result.Item2;
                    // LoadImage sets IsLoadingImage itself, so on Android the flag still toggles
                    // while the image converts.
                    await LoadImage();
                }
            }
            finally
            {
                if (!_platformService.IsAndroid)
                {
                    IsLoadingImage = false;
                }
                else
                {
                    IsNativeTextBoxVisible = true;
                }
            }

        }

        public RelayCommand ChoosePhoto => _choosePhoto ??
                                           (_choosePhoto = new RelayCommand(_choosePhotoCommandExecute, canChoosePhotoCommand));

        private bool canChoosePhotoCommand()
        {
            return !IsLoadingImage;
        }

        private async void _choosePhotoCommandExecute()
        {
           await PerformChoosePhotoCommand(false);
        }

        /// <summary>
        /// Returns at once while an image is loading, so a second pick cannot overlap a running
        /// one.
        /// </summary>
        private async Task PerformChoosePhotoCommand(bool tryCrop)
        {
            if (IsLoadingImage)
            {
                return;
            }


            if (!_platformService.IsAndroid)
            {
                IsLoadingImage = true;
            }
            else
            {
                IsNativeTextBoxVisible = false;
            }


            try
            {
                var result = await _studentImageService.ChoosePhoto(false);

                if (result.Item1)
                {
                    Image = result.Item2;
                    await LoadImage();
                }
            }
            finally
            {
                if (!_platformService.IsAndroid)
                {
                    IsLoadingImage = false;
                }
                else
                {
                    IsNativeTextBoxVisible = true;
                }
            }

        }

        public RelayCommand ChoosePhotoFromApp => _choosePhotoFromApp ??
                                                  (_choosePhotoFromApp =
                                                      new RelayCommand(ChoosePhotoFromAppExecute));

        private void ChoosePhotoFromAppExecute()
        {
            PerformChoosePhotoCommand(true);
        }


        public RelayCommand AddEmailInlineCommand => _addEmailInlineCommand ??
                                               (_addEmailInlineCommand =
                                                   new RelayCommand(executeAddEmailInlineCommand));

        /// <summary>
        /// A new contact takes the first preset name as its label and is marked isNew. It goes into
        /// both EmailContacts and Contacts, so the dedicated list and the combined list show it.
        /// </summary>
        private void executeAddEmailInlineCommand()
        {
            var vm = _requestScopeFactory.CreateEmail(new Contact() { contactName = _requestScopeFactory.CreateContactPresets().Items.First() }, isNew: true);
            EmailContacts.Add(vm);
            Contacts.Add(vm);
        }

        public RelayCommand AddPhoneInlineCommand => _addPhoneInlineCommand ??
                                               (_addPhoneInlineCommand =
                                                   new RelayCommand(executeAddPhoneInlineCommand));


        private void executeAddPhoneInlineCommand()
        {
            // Same flow as the inline email add, for a phone contact added to PhoneContacts and
            // Contacts.
            var vm = _requestScopeFactory.CreatePhone(new Contact() { contactName = _requestScopeFactory.CreateContactPresets().Items.First() }, isNew: true);
            PhoneContacts.Add(vm);
            Contacts.Add(vm);
        }



        public RelayCommand AddEmailCommand => _addEmailCommand ?? (_addEmailCommand = new RelayCommand(executeAddEmailCommand));

        /// <summary>
        /// Unlike the inline variant, this adds only to Contacts and makes the new contact the
        /// selection. The contact is therefore saved, but it is absent from EmailContacts and from
        /// ToState.
        /// </summary>
        private void executeAddEmailCommand()
        {
            SelectedEmail = _requestScopeFactory.CreateEmail(new Contact() {contactName = _requestScopeFactory.CreateContactPresets().Items.First() }, isNew: true);
            Contacts.Add(SelectedEmail);
        }

        public RelayCommand AddPhoneCommand => _addPhoneCommand ?? (_addPhoneCommand = new RelayCommand(executeAddPhoneCommand));

        private void executeAddPhoneCommand()
        {
            // Phone counterpart of executeAddEmailCommand: it selects the new contact and adds it
            // only to Contacts.
            SelectedPhone = _requestScopeFactory.CreatePhone(new Contact() { contactName = _requestScopeFactory.CreateContactPresets().Items.First() }, isNew: true);
            Contacts.Add(SelectedPhone);
        }

        public RelayCommand DeletePhotoCommand => _deletePhotoCommand ?? (_deletePhotoCommand = new RelayCommand(DeletePhotoCommandExecute, CanDeletePhotoCommand));

        /// <summary>
        /// Requires a picture and no load in progress.
        /// </summary>
        private bool CanDeletePhotoCommand()
        {
            return HasImage && !IsLoadingImage;
        }

        private void DeletePhotoCommandExecute()
        {
            // Clearing Image refreshes HasImage and this command's state. The converted source is
            // cleared separately because Image does not drive it.
            Image = null;
            _imageSource = null;
            OnPropertyChanged(nameof(ImageSource));
        }

        public RelayCommand SetFemaleCommand => _setFemaleCommand ?? (_setFemaleCommand = new RelayCommand(SetFemaleCommandExecute));

        private void SetFemaleCommandExecute()
        {
            IsFemale = true;
        }

        public RelayCommand SetMaleCommand => _setMaleCommand ?? (_setMaleCommand = new RelayCommand(SetMaleCommandExecute));

        private void SetMaleCommandExecute()
        {
            IsMale = true;
        }

        /// <summary>
        /// Converts the current Image string into an image object sized to
        /// GlobalConstants.AvatarSize.
        /// </summary>
        private async Task<object> GetImageSource()
        {
            return await _base64ByteToImageSourceService.ConvertAsync(Image, null, GlobalConstants.AvatarSize);
        }

        
        /// <summary>
        /// Snapshot of the edit state. Its contacts come from PhoneContacts and EmailContacts, so
        /// entries added only to Contacts are left out. The remark and the gender are not passed to
        /// the state.
        /// </summary>
        public StudentViewModelState ToState()
        {
            var state = new StudentViewModelState(_student.id, false, FirstName, LastName, _birthday, Id, Address, Image);

            foreach (var phoneContact in PhoneContacts)
            {
                state.PhoneContacts.Add(phoneContact.ToState());
            }
            foreach (var emailContact in EmailContacts)
            {
                state.EmailContacts.Add(emailContact.ToState());
            }

            return state;
        }

        protected virtual void SaveToDB(Student student)
        {}

        private ContactBaseViewModel? GetContactVm(Contact contact)
        {
            return Contacts.FirstOrDefault(contact_ => contact_.Contact == contact);
        }

        /// <summary>
        /// Order of writes: student fields, then the remark, then every stored contact is deleted
        /// and re-added from Contacts, then the courses are notified. Contacts with empty content
        /// are dropped, and only the types "phone" and "mail" are written, each with its Name as
        /// label.
        /// </summary>
        protected async Task SaveToDBObject(Student student)
        {
            // The gender is read from _student, where IsMale and IsFemale already stored it. With
            // no birthday, the flag is false and the value is null.
            await _commandService.UpdateStudent(student.id, _firstName, _lastName,_id,_birthday.HasValue,_birthday,_address,_image,(Gender)_student.gender);
            await _commandService.UpdateStudentRemark(student.id, _remark);
            await _commandService.DeleteContacts(student.id);
            foreach (var contact in Contacts)
            {
                if (!string.IsNullOrEmpty(contact.ContactContent))
                {
                    if (contact.GetContactType() == "phone")
                    {
                        await _commandService.AddPhone(student.id, contact.Name, contact.ContactContent);
                    }
                    if (contact.GetContactType() == "mail")
                    {
                        await _commandService.AddEmail(student.id, contact.Name, contact.ContactContent);
                    }
                }
            }
            // Sends one StudentChangedMessage for each course that the data service returns for
            // this student with the true flag.
            foreach (var course in _dataService.GetCourses(_student, true))
            {
                Messenger.Send(new StudentChangedMessage(_student, course, StudentChange.Changed));
            }
        }

        /// <summary>
        /// Starts SaveToDBObject without awaiting it. Derived classes can override the whole save
        /// step.
        /// </summary>
        protected virtual void Save()
        {
            SaveToDBObject(_student);

        }

        /// <summary>
        /// Copies the model into the properties through their setters, so command states refresh.
        /// The birthday is written to its field and notified, skipping its setter. LoadImage is
        /// started without awaiting, so ImageSource arrives later.
        /// </summary>
        protected virtual void Reset()
        {
            FirstName = _student.firstName;
            LastName = _student.lastName;
            Id = _student.studentId;
            _birthday = _student.GetBirthday();
            OnPropertyChanged(nameof(Birthday));
            Address = _student.address;
            Remark = _student.remark;
            Image = _student.picture;
            _ = LoadImage();
        }

        /// <summary>
        /// Holds IsLoadingImage around the conversion so the photo and save commands stay disabled.
        /// ImageSource is raised only after the flag is cleared.
        /// </summary>
        private async Task LoadImage()
        {
            IsLoadingImage = true;
            _imageSource = await GetImageSource();
            IsLoadingImage = false;
            OnPropertyChanged(nameof(ImageSource));
        }

        private void OnSelectPhone(PhoneContactViewModel phone)
        {
            SelectedPhone = phone;
        }

        private void OnSelectEmail(EmailContactViewModel email)
        {
            SelectedEmail = email;
        }

        /// <summary>
        /// Each collection is scanned on its own, and only the first entry whose Contact compares
        /// equal with == is removed. A contact held in several lists is removed from each of them.
        /// </summary>
        private void DeleteContactMessageReceived(DeleteContactMessage msg)
        {
            for (var i = 0; i < PhoneContacts.Count; i++)
            {
                if (PhoneContacts[i].Contact == msg.Contact)
                {
                    PhoneContacts.RemoveAt(i);
                    break;
                }
            }
            for (var i = 0; i < EmailContacts.Count; i++)
            {
                if (EmailContacts[i].Contact == msg.Contact)
                {
                    EmailContacts.RemoveAt(i);
                    break;
                }
            }

            for (var i = 0; i < Contacts.Count; i++)
            {
                if (Contacts[i].Contact == msg.Contact)
                {
                    Contacts.RemoveAt(i);
                    break;
                }
            }

        }

    }
}

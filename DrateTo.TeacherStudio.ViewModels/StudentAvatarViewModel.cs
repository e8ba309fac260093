/*
 * Shows one student's avatar and its photo actions: it fetches the student's stored picture
 * through the data service once, turns it into a displayable image source through the student
 * image service, and offers commands to capture, choose, delete and rename. Init must be called
 * with the student before any property is read. Loading runs through LoadPicture under a one-slot
 * semaphore. The photo commands share the IsLoadingImage flag, which keeps them from overlapping
 * and disables their buttons. After a picture changes, ResetPicture reloads it and broadcasts a
 * StudentImageChangedMessage through the messenger.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.ObjectModel;
using static DrateTo.TeacherStudio.Localization.Resources;

namespace DrateTo.TeacherStudio.ViewModels;
public class StudentAvatarViewModel : ObservableRecipient
{
    readonly IDataService _dataService;
    readonly ITeacherStudioSettingsService _settingsService;
    readonly IDispatcherService _dispatcherService;
    readonly IContentDialogService _contentDialogService;
    readonly IRequestScopeFactory _requestScopeFactory;
    readonly IStudentImageService _studentImageService;
    readonly ICommandService _commandService;
    readonly IPlatformService _platformService;

    Student? _student;
    /// <summary>
    /// True once the student's picture value has been fetched or was already present, so
    /// LoadPicture does not ask the data service for it again.
    /// </summary>
    bool _pictureQueried;
    object? _imageSource;
    bool _isLoadingImage;

    ObservableCollection<MenuItemViewModel>? _menuItems;

    RelayCommand? _changeNameCommand;
    RelayCommand? _capturePhotoCommand;
    RelayCommand? _choosePhotoCommand;
    RelayCommand? _choosePhotoFromAppCommand;
    RelayCommand? _deletePhotoCommand;

	/// <summary>
	/// Allows one LoadPicture at a time, so concurrent property reads and resets cannot fetch or
	/// build the image in parallel.
	/// </summary>
	SemaphoreSlim _mutex = new SemaphoreSlim(1);
    
    public StudentAvatarViewModel(IDataService dataService, 
                                  ITeacherStudioSettingsService settingsService,  
                                  IDispatcherService dispatcherService,
                                  IContentDialogService contentDialogService,
                                  IRequestScopeFactory requestScopeFactory,
                                  IStudentImageService studentImageService,
                                  ICommandService commandService,
                                  IPlatformService platformService)
    {
        _dataService = dataService;
        _settingsService = settingsService;
        _dispatcherService = dispatcherService;
        _contentDialogService = contentDialogService;
        _requestScopeFactory = requestScopeFactory;
        _studentImageService = studentImageService;
        _commandService = commandService;
        _platformService = platformService;
    }

    public void Init(Student student)
    {
        if (student == null)
            throw new ArgumentNullException("Student is null");
        _student = student;
        // A student that already carries picture data counts as queried, so LoadPicture goes
        // straight to building the image source.
        if (!string.IsNullOrEmpty(_student.picture))
            _pictureQueried = true;
    }

    public ObservableCollection<MenuItemViewModel> MenuItems
    {
        get
        {
            // Built once on first read; on macOS the list holds two entries (choose, delete),
            // elsewhere three, with capture between them.
            if(_menuItems == null)
            {
                _menuItems = [new MenuItemViewModel(ChoosePhoto, ChoosePhotoCommand)];
                if(!OperatingSystem.IsMacOS())
                    _menuItems.Add(new MenuItemViewModel(CapturePhoto, CapturePhotoCommand));
                _menuItems.Add(new MenuItemViewModel(DeletePhoto, DeletePhotoCommand));
            }
            return _menuItems;
        }
    }

    public string Initials => _student.Initials();

    public string DisplayName => StudentViewModelHelper.GetDisplayName(_student!, _settingsService);

    public bool IsLoadingImage
    {
        get => _isLoadingImage;
        set
        {
            SetProperty(ref _isLoadingImage, value);
            // The photo commands' availability depends on this flag, so every change re-evaluates
            // the three of them on the dispatcher.
            _dispatcherService.BeginInvoke(() =>
            {
                CapturePhotoCommand.NotifyCanExecuteChanged();
                ChoosePhotoCommand.NotifyCanExecuteChanged();
                DeletePhotoCommand.NotifyCanExecuteChanged();
            }, true);
        }
    }

    public object? ImageSource
    {
        get
        {
            // A null source starts a load without awaiting it and returns null for now; once the
            // load finishes, LoadPicture raises ImageSource on the dispatcher so bindings read the
            // new value.
            if(_imageSource is null)
                LoadPicture();
            return _imageSource;
        }
    }
    public string Image
    {
        get
        {
            // Passing false only fetches the picture data without building an image source, and
            // the current, possibly empty, value is returned at once.
            if(string.IsNullOrEmpty(_student.picture))
                LoadPicture(false);
            return _student.picture!;
        }
    }

    internal void InvalidateImage()
    {
        // Clearing the cached source makes the next ImageSource read start a fresh load.
        _imageSource = null;
        OnPropertyChanged(nameof(ImageSource));
    }

    public bool HasImage => !string.IsNullOrEmpty(_student.picture);

    public RelayCommand ChangeNameCommand => _changeNameCommand ??= new RelayCommand(ChangeNameCommandExecute);

    private async void ChangeNameCommandExecute()
    {
        var dataModel = _requestScopeFactory.CreateEditStudentName(_student!);
        if (await _contentDialogService.ShowAsync(dataModel) == DialogResult.Primary)
        {
            await dataModel.SaveChanges();
            Messenger.Send(new StudentNameChangedMessage(_student!));
            OnPropertyChanged(nameof(DisplayName));
        }
    }

    public RelayCommand CapturePhotoCommand => _capturePhotoCommand ??= new RelayCommand(_capturePhotoCommandExecute, canCapturePhotoCommand);

    private bool canCapturePhotoCommand() => !IsLoadingImage;
    private async void _capturePhotoCommandExecute()
    {
        // Also guards direct calls while another photo operation runs, since CanExecute is only
        // consulted by bound controls.
        if (IsLoadingImage)
            return;
        // The busy flag is not set on Android, and the finally block mirrors this so the flag is
        // reset only where it was set.
        if (!_platformService.IsAndroid)
            IsLoadingImage = true;
        try
        {
            var captureImage = await _studentImageService.CapturePhoto();
            if (captureImage.CanChangeImage)
            {
                await _commandService.ChangeStudentPicture(_student!.id, captureImage.filename);
                await ResetPicture();
            }
        }
        finally
        {
            if (!_platformService.IsAndroid)
                IsLoadingImage = false;
        }
    }

    public RelayCommand ChoosePhotoCommand => _choosePhotoCommand ??= new RelayCommand(_choosePhotoCommandExecute, canChoosePhotoCommand);

    private bool canChoosePhotoCommand() => !IsLoadingImage;
    private async void _choosePhotoCommandExecute()
    {
        if (IsLoadingImage)
            return;
        if (!_platformService.IsAndroid)
            IsLoadingImage = true;
        // Passes false where ChoosePhotoFromAppExecute passes true; the rest of the flow is the
        // same.
        var captureImage = await _studentImageService.ChoosePhoto(false);
        if (captureImage.CanChangeImage)
        {
            await _commandService.ChangeStudentPicture(_student!.id, captureImage.filename);
            await ResetPicture();
        }
        if (!_platformService.IsAndroid)
            IsLoadingImage = false;
    }

    public RelayCommand ChoosePhotoFromAppCommand => _choosePhotoFromAppCommand ??= new RelayCommand(ChoosePhotoFromAppExecute);

    /// <summary>
    /// This command has no CanExecute delegate, so IsLoadingImage changes do not re-evaluate it and
    /// this early return is its only guard.
    /// </summary>
    private async void ChoosePhotoFromAppExecute()
    {
        if (IsLoadingImage)
            return;
        if (!_platformService.IsAndroid)
            IsLoadingImage = true;
        var captureImage = await _studentImageService.ChoosePhoto(true);
        if (captureImage.CanChangeImage)
        {
            await _commandService.ChangeStudentPicture(_student!.id, captureImage.filename);
            await ResetPicture();
        }
        if (!_platformService.IsAndroid)
            IsLoadingImage = false;
    }

    public RelayCommand DeletePhotoCommand => _deletePhotoCommand ??= new RelayCommand(DeletePhotoCommandExecute, CanDeletePhotoCommand);

    /// <summary>
    /// Deleting requires existing picture data and no load in progress.
    /// </summary>
    private bool CanDeletePhotoCommand() => HasImage && !IsLoadingImage;

    private async void DeletePhotoCommandExecute()
    {
        // Set on every platform, unlike in the other photo commands, so all three photo commands
        // stay disabled while the confirmation dialog is open.
        IsLoadingImage = true;
        if ((await _contentDialogService.ShowConfirmationDialog(DeletePhoto, DeletePhotoConfirmation, Delete, Cancel)) == DialogResult.Primary)
        {
            await _commandService.DeleteStudentPicture(_student!.id);
            await ResetPicture();
        }
        IsLoadingImage = false;
    }

    public async Task ResetPicture()
    {
        // Clearing the flag makes LoadPicture fetch the picture again from the data service
        // instead of reusing the old value.
        _pictureQueried = false;
        await LoadPicture();
        Messenger.Send(new StudentImageChangedMessage(_student!));
    }

    public async Task LoadPicture(bool createImageSource = true)
    {
        await _mutex.WaitAsync();
        try
        {
            // With student pictures turned off in settings, nothing is fetched and the cached
            // source stays as it was.
            if (_settingsService.ShowStudentsPictures)
            {
                if (!_pictureQueried)
                {
                    _student!.picture = await _dataService.GetPictureAsync(_student);
                    _pictureQueried = true;
                }
                if (createImageSource)
                {
                    // Captured before the await so the branch below knows whether a source was
                    // shown before this load.
                    var hasImage = _imageSource != null;
                    _imageSource = await _studentImageService.GetImageSource(_student);
                    if (_imageSource != null)
                    {
                        _dispatcherService.BeginInvoke(() =>
                        {
                            OnPropertyChanged(nameof(ImageSource));
                            OnPropertyChanged(nameof(Image));
                            OnPropertyChanged(nameof(HasImage));
                        }, true);
                    }
                    else
                    {
                        // Notifies only when a previous source was replaced by none. When the
                        // source stays null, no notification is raised, because a re-read of
                        // ImageSource returning null would start yet another load.
                        if (hasImage)
                        {
                            _dispatcherService.BeginInvoke(() =>
                            {
                                OnPropertyChanged(nameof(ImageSource));
                                OnPropertyChanged(nameof(Image));
                                OnPropertyChanged(nameof(HasImage));
                            }, true);
                        }
                    }
                }
            }
        }
        finally { _mutex.Release(); }
    }
    protected override void OnDeactivated()
    {
        // After this, LoadPicture must not run again, because WaitAsync on a disposed
        // SemaphoreSlim throws ObjectDisposedException.
        _mutex.Dispose();
        base.OnDeactivated();
    }
}

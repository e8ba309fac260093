/*
 * Holds the backup files listed on one cloud drive, plus a loading flag. Init sets the drive that
 * LoadBackups later reads and writes Files from, and any CloudFileViewModel sent on the default
 * messenger is removed from Files.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ServiceInterfaces;
using ServiceInterfaces.Cloud;
using System.Collections.ObjectModel;

namespace DrateTo.TeacherStudio.ViewModels;

public partial class ManageOnlineBackupsViewModel : ObservableObject
{
    private ISyncService _syncService;
    IRequestScopeFactory _requestScopeFactory;
    private ICloudDriveService _cloudService;

    public ManageOnlineBackupsViewModel(ISyncService syncService, IRequestScopeFactory requestScopeFactory)
    {
        _syncService = syncService;
        _requestScopeFactory = requestScopeFactory;
        // Files stays null until the first load, so the null check lets removal messages arrive
        // before then.
        WeakReferenceMessenger.Default.Register<CloudFileViewModel>(this, (r, m) => Files?.Remove(m));
    }

    public void Init(ICloudDriveService cloudService)
    {
        _cloudService = cloudService;
    }

    [ObservableProperty]
    private ObservableCollection<CloudFileViewModel> _files;

    [ObservableProperty]
    private bool _isLoading;

    public async Task LoadBackups()
    {
        IsLoading = true;
        try
        {
            var cloudFiles = await _syncService.GetCloudFiles(_cloudService);

            // A new collection is assigned, not refilled, so Files raises its own change
            // notification.
            Files = new ObservableCollection<CloudFileViewModel>(
                cloudFiles.Select(f => _requestScopeFactory.CreateCloudFile(_cloudService, f))
            );
        }
        finally
        {
            // Runs even when fetching throws, so the flag is always cleared while the exception
            // still propagates.
            IsLoading = false;
        }
    }
}

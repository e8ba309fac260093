using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The reusable attendance remarks (settings tab "Remarks", ReusableRemarksView): add one here;
/// rename, icon, show-in-attendance and delete are on each StudentDetailRemarkStatusViewModel.
/// </summary>
public class EditReusableRemarksViewModel : ObservableRecipient
{
    private readonly IDataService _dataService;
    private readonly ICommandService _commandService;
    private readonly IRequestScopeFactory _requestScopeFactory;
    private readonly IContentDialogService _contentDialogService;

    private ObservableCollection<StudentDetailRemarkStatusViewModel>? _remarks;
    private AsyncRelayCommand? _addRemarkCommand;

    public EditReusableRemarksViewModel(IDataService dataService, ICommandService commandService,
        IRequestScopeFactory requestScopeFactory, IContentDialogService contentDialogService)
    {
        _dataService = dataService;
        _commandService = commandService;
        _requestScopeFactory = requestScopeFactory;
        _contentDialogService = contentDialogService;
    }

    /// <summary>
    /// Read from the data service on first access, ordered by title.
    /// </summary>
    public ObservableCollection<StudentDetailRemarkStatusViewModel> Remarks =>
        _remarks ??= new ObservableCollection<StudentDetailRemarkStatusViewModel>(
            _dataService.GetRemarkStatuus()
                .OrderBy(remarkStatus => remarkStatus.title)
                .Select(remarkStatus => _requestScopeFactory.CreateRemarkStatus(remarkStatus)));

    /// <summary>
    /// Asks for the new remark's title; a new remark is shown in the attendance.
    /// </summary>
    public AsyncRelayCommand AddRemarkCommand => _addRemarkCommand ??= new AsyncRelayCommand(async () =>
    {
        var (dialogResult, title) = await _contentDialogService.ShowInputTextDialog(Resources.NewReusableRemarkStatus,
            Resources.RemarkWatermark, Resources.Add, Resources.Cancel, false);
        if (dialogResult != DialogResult.Primary || string.IsNullOrWhiteSpace(title)) return;

        var remarkStatus = await _commandService.AddRemarkStatus(title, true);
        Remarks.Add(_requestScopeFactory.CreateRemarkStatus(remarkStatus));
    });

    /// <summary>
    /// Drops the remark with the given id after it was deleted (RemarkStatusDeletedMessage).
    /// </summary>
    public void RemoveRemark(int id)
    {
        var remark = Remarks.FirstOrDefault(remark_ => remark_.RemarkStatus.id == id);
        if (remark != null) Remarks.Remove(remark);
    }
}

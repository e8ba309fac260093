/*
 * Wraps one remark status for editing. Init stores the status and loads the available icons. After
 * that, changing the selected icon or the show-in-attendance flag, renaming, and deleting each
 * write through the command service and notify bindings. Renaming and deleting run behind input or
 * confirmation dialogs. A completed deletion is announced to other recipients with a
 * RemarkStatusDeletedMessage carrying the status id. The RemarkStatus passed to Init is changed in
 * place, so other holders of that object see the new icon, flag or title.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class StudentDetailRemarkStatusViewModel : ObservableRecipient
    {
        private readonly IAttendancesDataService _attendancesDataService;
        private readonly ICommandService _commandService;
        private readonly IContentDialogService _contentDialogService;
        private RemarkStatus _remarkStatus;
        private List<MenuItemViewModel> _menuItems;
        private ObservableCollection<RemarkStatusIcon> _icons;
        private RemarkStatusIcon _selectedIcon;

        public StudentDetailRemarkStatusViewModel(IAttendancesDataService attendancesDataService, ICommandService commandService, IContentDialogService contentDialogService)
        {
            _attendancesDataService = attendancesDataService;
            _commandService = commandService;
            _contentDialogService = contentDialogService;
        }

        /// <summary>
        /// Must run before any other member is used, since every property reads _remarkStatus.
        /// </summary>
        public void Init(RemarkStatus remarkStatus)
        {
            _remarkStatus = remarkStatus;
            _icons = new ObservableCollection<RemarkStatusIcon>(_attendancesDataService.GetIcons());
            // Yields null when no loaded icon has the status's icon id, leaving no icon selected.
            // If more than one icon shares that id, SingleOrDefault throws.
            _selectedIcon = _icons.SingleOrDefault(x => x.Id == _remarkStatus.icon);
        }

        public RemarkStatus RemarkStatus => _remarkStatus;

        /// <summary>
        /// The menu is built on first read and then reused. Its commands are the properties
        /// generated from RenameRemark and DeleteRemark.
        /// </summary>
        public List<MenuItemViewModel> MenuItems => _menuItems ?? (_menuItems = new List<MenuItemViewModel>()
        {
            new MenuItemViewModel(Resources.Rename, RenameRemarkCommand),
            new MenuItemViewModel(Resources.Delete, DeleteRemarkCommand)
        });

        public ObservableCollection<RemarkStatusIcon> Icons => _icons;

        public RemarkStatusIcon SelectedIcon
        {
            get { return _selectedIcon; }
            set
            {
                // The guard skips the save when a binding writes back the icon that is already
                // selected.
                if (_selectedIcon != value)
                {
                    _selectedIcon = value;
                    _remarkStatus.icon = value.Id;
                    // The update is started without being awaited, so the notification below fires
                    // at once rather than after the save finishes.
                    _commandService.UpdateRemarkStatus(_remarkStatus.id, _remarkStatus.title, _remarkStatus.showInAttendance, _remarkStatus.icon);
                    this.OnPropertyChanged(nameof(SelectedIcon));
                }
            }
        }

        /// <summary>
        /// The attribute generates RenameRemarkCommand from this method, and the Rename menu item
        /// binds to it.
        /// </summary>
        [RelayCommand]
        private async Task RenameRemark()
        {
            var (dialogResult, resultText) = await _contentDialogService.ShowInputTextDialog(Resources.EditRemarkStatusTitle, Resources.RemarkWatermark, Resources.Save, Resources.Cancel, false, _remarkStatus.title);
            // Only the primary button saves. The local title changes only after the service call
            // has completed, so a failing call leaves the old title shown.
            if (dialogResult == DialogResult.Primary)
            {
                await _commandService.UpdateRemarkStatus(_remarkStatus.id, resultText, _remarkStatus.showInAttendance, _remarkStatus.icon);
                _remarkStatus.title = resultText;
                this.OnPropertyChanged(nameof(Title));
            }
        }

        [RelayCommand]
        private async Task DeleteRemark()
        {
            var result = await _contentDialogService.ShowConfirmationDialog(
                Resources.DeleteRemarkStatusTitle,
                string.Format(Resources.DeleteRemarkStatusMessage, _remarkStatus.title),
                Resources.Delete,
                Resources.Cancel);
            if (result == DialogResult.Primary)
            {
                await _commandService.DeleteRemarkStatus(_remarkStatus.id);
                // Messenger comes from ObservableRecipient. The message is sent only after the
                // deletion has completed, so receivers can drop this entry.
                Messenger.Send(new RemarkStatusDeletedMessage(_remarkStatus.id));
            }
        }

        public string Icon => _attendancesDataService.GetRemarkStatusIcon(_remarkStatus);

        public bool HasIcon => _remarkStatus.HasIcon;

        public string Title => _remarkStatus.title;

        public bool ShowInAttendance
        {
            get { return _remarkStatus.showInAttendance; }
            set
            {
                // Same guard and write-through as SelectedIcon: an unchanged value causes neither
                // a save nor a notification.
                if (_remarkStatus.showInAttendance != value)
                {
                    _remarkStatus.showInAttendance = value;
                    _commandService.UpdateRemarkStatus(_remarkStatus.id, _remarkStatus.title, _remarkStatus.showInAttendance, _remarkStatus.icon);
                    this.OnPropertyChanged(nameof(ShowInAttendance));
                }
            }
        }
    }
}

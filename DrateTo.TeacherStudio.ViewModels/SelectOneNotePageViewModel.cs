/*
 * Drives a picker where the user chooses a OneNote notebook, then a section, then a page, and
 * stores the page choice on an appointment. Init records the parent and the appointment and starts
 * loading notebooks. Loading refreshes the OAuth token, merges the user's notebooks with those of
 * the root site, and restores the notebook last chosen for the course from the cache, falling back
 * to settings. Choosing a non-group section loads its pages, choosing a page enables the confirm
 * command, and SavePage sends the page id, with any site or team suffix, through the command
 * service.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DrateTo.TeacherStudio.Models;
using System;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Linq;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class SelectOneNotePageViewModel : ObservableObject
    {
        private Appointment _appointment;
        private readonly IDataService _dataService;
        private readonly IOneNoteService _oneNoteService;
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly ICachingService _cachingService;
        private readonly ICommandService _commandService;
        private readonly IOauthLoginService _oauthLoginService;

        public SelectOneNotePageViewModel(IDataService dataService, IOneNoteService oneNoteService, ITeacherStudioSettingsService settingsService,
            IRequestScopeFactory requestScopeFactory, ICachingService cachingService, ICommandService commandService,
            IOauthLoginService oauthLoginService) {
            _dataService = dataService;
            _oneNoteService = oneNoteService;
            _settingsService = settingsService;
            _cachingService = cachingService;
            _commandService = commandService;
            _notebooks = new ObservableCollection<OneNoteNotebookViewModel>();
            _pages = new ObservableCollection<OneNotePageViewModel>();
            _sections = new ObservableCollection<OneNoteSectionViewModel>();
            _requestScopeFactory = requestScopeFactory;
            _oauthLoginService = oauthLoginService;
        }

        public void Init(CourseAppointmentLessonPlanningViewModel parent, Appointment appointment) {
            _parent = parent;
            _appointment = appointment;
            // The task is discarded, so Init returns before loading ends. IsLoadingNotebooks
            // reports the progress meanwhile.
            _ = LoadNotebooks(false);
        }

        private ObservableCollection<OneNoteNotebookViewModel> _notebooks;
        public ObservableCollection<OneNoteNotebookViewModel> Notebooks {
            get => _notebooks;
            set {
                SetProperty(ref _notebooks, value);
            }
        }

        private OneNoteNotebookViewModel _selectedNotebook;
        public OneNoteNotebookViewModel SelectedNotebook {
            get => _selectedNotebook;
            set {
                // Null assignments are ignored, so a binding cannot clear the chosen notebook.
                if (value == null) {
                    return;
                }
                SetProperty(ref _selectedNotebook, value);
                if (_selectedNotebook != null) {
                    // Stored twice: once globally in settings and once per course in the cache.
                    // LoadNotebooks reads the cache first and uses settings only when the cache
                    // entry is empty.
                    _settingsService.LastSelectedOneNoteNotebookId = _selectedNotebook.Id;
                    _cachingService.InsertText(GetNotebookCourseCacheId(), _selectedNotebook.Id);
                }
            }
        }

        /// <summary>
        /// Needs _parent from Init. For example, a course id of 42 gives the key
        /// "onenotenbcourse42".
        /// </summary>
        public string GetNotebookCourseCacheId() {
            return "onenotenbcourse" + _parent.Course.id.ToString();
        }
    

        private bool _isLoadingNotebooks;
        public bool IsLoadingNotebooks {
            get => _isLoadingNotebooks;
            set {
                SetProperty(ref _isLoadingNotebooks, value);
                // NoNotebooksFound depends on this flag. Raising it here, including in
                // LoadNotebooks' finally block, is what refreshes it after a load.
                OnPropertyChanged("NoNotebooksFound");
            }
        }

        private ObservableCollection<OneNoteSectionViewModel> _sections;
        public ObservableCollection<OneNoteSectionViewModel> Sections {
            get => _sections;
            set {
                SetProperty(ref _sections, value);
            }
        }

        private OneNoteSectionViewModel _selectedSection;
        public OneNoteSectionViewModel SelectedSection {
            get => _selectedSection;
            set {
                // Clears the flag on the old section before switching, so the new selection is the
                // only one marked selected.
                if (_selectedSection != null) {
                    _selectedSection.IsSelected = false;
                }
                SetProperty(ref _selectedSection, value);
                if (_selectedSection != null) {
                    _selectedSection.IsSelected = true;
                }
                // Groups have no pages of their own, so pages are loaded only for leaf sections.
                // LoadPages is started without being awaited.
                if (value != null && !value.IsGroup) {
                    Pages.Clear();
                    LoadPages();
                } else {
                    Pages.Clear();
                }
                // Any section change resets the page choice, which also re-evaluates the confirm
                // command through the SelectedPage setter.
                SelectedPage = null;
            }
        }

        private ObservableCollection<OneNotePageViewModel> _pages;
        public ObservableCollection<OneNotePageViewModel> Pages {
            get => _pages;
            set {
                SetProperty(ref _pages, value);
            }
        }

        private OneNotePageViewModel _selectedPage;
        public OneNotePageViewModel SelectedPage {
            get => _selectedPage;
            set {
                if (_selectedPage != null) {
                    _selectedPage.IsSelected = false;
                }
                SetProperty(ref _selectedPage, value);
                if (_selectedPage != null) {
                    _selectedPage.IsSelected = true;
                }
                // The command's CanExecute depends on SelectedPage, so it must be told to
                // re-query.
                ConfirmOneNoteSelectionCommand.NotifyCanExecuteChanged();
            }
        }

        private bool _isLoadingPages;
        public bool IsLoadingPages {
            get { return _isLoadingPages; }
            set { SetProperty(ref _isLoadingPages, value); }
        }

        private bool _isLoadingPreview;
        public bool IsloadingPreview {
            get => _isLoadingPreview;
            set { SetProperty(ref _isLoadingPreview, value); }
        }

        private RelayCommand _confirmOneNoteSelectionCommand;
        private CourseAppointmentLessonPlanningViewModel _parent;

        public RelayCommand ConfirmOneNoteSelectionCommand {
            get {
                return _confirmOneNoteSelectionCommand ?? (_confirmOneNoteSelectionCommand = new RelayCommand(ConfirmOneNoteSelectionCommandExecute, CanConfirmOneNoteSelectionCommand));
            }
        }
        private bool CanConfirmOneNoteSelectionCommand() {
            return SelectedPage != null;
        }
        private void ConfirmOneNoteSelectionCommandExecute() {
           
        }


        private RelayCommand _refreshCommand;
        public RelayCommand RefreshCommand {
            get {
                return _refreshCommand ?? (_refreshCommand = new RelayCommand(RefreshCommandExecute));
            }
        }
        private async void RefreshCommandExecute() {
            // Ignores a refresh while a load is running. The force value is passed on to both
            // hierarchy requests.
            if (IsLoadingNotebooks) {
                return;
            }
            await LoadNotebooks(true);
        }

        public bool NoNotebooksFound {
            // True only after loading ends with a null or empty list.
            get => !_isLoadingNotebooks && (_notebooks == null || _notebooks.Count == 0);
        }

        /// <summary>
        /// Needs both a notebook and a page to be selected. Site is checked before Teams. For
        /// example, page "p1" in a site notebook with SiteId "s9" becomes "p1|site|s9".
        /// </summary>
        public async Task<Appointment> SavePage() {

            string pageId = string.Empty;
            if (_selectedNotebook.IsSiteNotebook) {
                pageId = this.SelectedPage.Id + "|site|" + _selectedNotebook.SiteId;
            } else if (_selectedNotebook.IsTeamsNotebook) {
                pageId = this.SelectedPage.Id + "|team|" + _selectedNotebook.TeamsId;
            } else {
                pageId = this.SelectedPage.Id;
            }
            return await _commandService.ChangeOneNotePage(_appointment.id, pageId);
        }

        private async Task LoadNotebooks(bool force = false) {
            try {
                IsLoadingNotebooks = true;
                var refreshed = await _oauthLoginService.RefreshAccessToken(_oneNoteService,
                    DrateTo.ServiceInterfaces.OAuthLoginCause.Notes);
                // If the token refresh fails, the notebook list is left as it was, and the finally
                // block still clears the loading flag.
                if (refreshed) {
                    var rootSite = await _oneNoteService.GetRootSite();

                    List<Notebook> notebooks = new List<Notebook>();
                    List<Notebook> userNotebooks = await _oneNoteService.GetHierarchy(force);
                    // The null-conditional comparison skips both null and empty results.
                    if (userNotebooks?.Count > 0) {
                        notebooks.AddRange(userNotebooks);
                    }

                    if (rootSite != null) {
                        string siteId = rootSite.Id;
                        List<Notebook> sitesNotebooks = await _oneNoteService.GetHierarchyBySite(siteId, force);
                        if (sitesNotebooks?.Count > 0) {
                            notebooks.AddRange(sitesNotebooks);
                        }
                    }

                    if (notebooks != null) {
                        Notebooks = new ObservableCollection<OneNoteNotebookViewModel>(notebooks.Select(notebook => {
                            return _requestScopeFactory.CreateNotebook(notebook);
                        }));
                    } else {
                        Notebooks = new ObservableCollection<OneNoteNotebookViewModel>();
                    }

                    string notebookId = await _cachingService.GetText(GetNotebookCourseCacheId());
                    if (String.IsNullOrEmpty(notebookId)) {
                        notebookId = _settingsService.LastSelectedOneNoteNotebookId;
                    }

                    // Assigns the field instead of using the setter, so the restored choice is not
                    // written back to settings and cache. The change is then raised by hand. If
                    // nothing matches, the first notebook is used, or null when the list is empty.
                    _selectedNotebook = Notebooks.SingleOrDefault(notebook_ => notebook_.Id == notebookId);
                    if (_selectedNotebook == null) {
                        _selectedNotebook = Notebooks.FirstOrDefault();
                    }
                    OnPropertyChanged("SelectedNotebook");

                }
            }
            finally {
                IsLoadingNotebooks = false;
            }
        }

        private async Task LoadPages() {
            try {
                IsLoadingPages = true;
                // Keeps the section that was selected when the request started. If it differs
                // after the await, the results are dropped, so pages for an older section never
                // replace the list for the current one.
                var section = _selectedSection;
                List<OneNotePage> pages;
                if (_selectedNotebook.IsSiteNotebook) {
                    pages = await _oneNoteService.GetPagesFromSectionInSite(_selectedNotebook.SiteId, _selectedSection.Id);
                } else if (_selectedNotebook.IsTeamsNotebook) {
                    pages = await _oneNoteService.GetPagesFromSectionInTeam(_selectedNotebook.TeamsId, _selectedSection.Id);
                } else {
                    pages = await _oneNoteService.GetPagesFromSection(_selectedSection.Id);
                }
                if (section != _selectedSection) {
                    return;
                }
                Pages = new ObservableCollection<OneNotePageViewModel>(pages.Select(page => _requestScopeFactory.CreatePage(page)));
            }
            finally {
                // Runs even when the results are dropped or a request throws.
                IsLoadingPages = false;
            }
        }
    }
}

/*
 * Builds one node of a OneNote notebook tree for binding, which is either a single section or a
 * section group with child nodes. A node comes from the constructor and then gets its content from
 * one of the two Init overloads. The group overload asks the request scope factory for a child
 * node for each of its sections and section groups, one level deeper, and sorts them by display
 * name. Toggling runs through ExpandCollapseCommand: it reports the node's Id to the owning
 * notebook view model, then flips IsExpanded, which also raises a change for the icon text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels {
    public class OneNoteSectionViewModel : ObservableObject  {
        private OneNoteSection _section;
        private OneNoteSectionGroup _sectionGroup;

        private IRequestScopeFactory _requestScopeFactory;
        private IOneNoteService _oneNoteService;
        private IPlatformService _platformService;

        private OneNoteNotebookViewModel _notebook;
        private ObservableCollection<OneNoteSectionViewModel> _sections;
        private bool _isExpanded;
        private bool _isSelected;

        private int _level;

        public OneNoteSectionViewModel(
            IOneNoteService oneNoteService,
            IPlatformService platformService,
            IRequestScopeFactory requestScopeFactory) {
            _oneNoteService = oneNoteService;
            _platformService = platformService;
            _requestScopeFactory = requestScopeFactory;
            // Starts empty so a leaf section, which never gets children, binds to an empty list
            // rather than null.
            _sections = new ObservableCollection<OneNoteSectionViewModel>();
        }

        /// <summary>
        /// Leaf overload: _sectionGroup stays null, so IsGroup reports false for this node.
        /// </summary>
        public void Init(OneNoteNotebookViewModel notebook, OneNoteSection section, int level) {
            _notebook = notebook;
            _section = section;
            _level = level;
        }

        /// <summary>
        /// Children are requested with level + 1, sections first and then groups. For example, a
        /// level-0 group holding sections "B" and "A" and a group "C" yields level-1 children
        /// ordered A, B, C.
        /// </summary>
        public void Init(OneNoteNotebookViewModel notebook, OneNoteSectionGroup sectionGroup, int level) {
            _level = level;
            _notebook = notebook;
            _sectionGroup = sectionGroup;

            List<OneNoteSectionViewModel> sections = new List<OneNoteSectionViewModel>();
            sections.AddRange(_sectionGroup.Sections.Select((section) => {
                return _requestScopeFactory.CreateSection(_notebook, section, _level + 1);
            }));
            sections.AddRange(_sectionGroup.SectionGroups.Select((sectionGroup_) => {
                return _requestScopeFactory.CreateSection(_notebook, sectionGroup_, _level + 1);
            }));

            // Assigns the field directly, so no PropertyChanged is raised for Sections here.
            // Sorting the combined list interleaves sections and groups alphabetically.
            _sections = new ObservableCollection<OneNoteSectionViewModel>(sections.OrderBy(section => section.DisplayName));
        }

        /// <summary>
        /// Picks between two fixed glyph strings by _isExpanded. It is computed, so the IsExpanded
        /// setter raises its change.
        /// </summary>
        public string IsExpandedIconText {
            get {
                return this._isExpanded ? "\ue011" : "\ue00f";
            }
        }

        public bool IsSelected {
            get => _isSelected;
            set {
                SetProperty(ref _isSelected, value);
            }
        }

        public int Level {
            get => _level;
            set {
                SetProperty(ref _level, value);
            }
        }

        public ObservableCollection<OneNoteSectionViewModel> Sections {
            get {
                return this._sections;
            }

            set {
                SetProperty(ref _sections, value);
            }
        }

        /// <summary>
        /// True only for nodes set up by the section-group Init overload.
        /// </summary>
        public bool IsGroup {
            get {
                return _sectionGroup != null;
            }
        }

        /// <summary>
        /// A section takes precedence over a group. If neither Init overload has run, the result is
        /// an empty string.
        /// </summary>
        public string Id {
            get {
                if (_section != null) {
                    return _section.Id;
                } else if (_sectionGroup != null) {
                    return _sectionGroup.Id;
                } else {
                    return string.Empty;
                }
            }
        }

        public string DisplayName {
            get {
                if (_section != null) {
                    return _section.DisplayName;
                } else if (_sectionGroup != null) {
                    return _sectionGroup.DisplayName;
                } else {
                    return string.Empty;
                }
            }
        }

        public bool IsExpanded {
            get {
                return _isExpanded;
            }
            set {
                SetProperty(ref _isExpanded, value);
                // Needed because IsExpandedIconText has no setter of its own to raise a
                // notification.
                OnPropertyChanged("IsExpandedIconText");
            }
        }

        private RelayCommand _expandCollapseCommand;
        public RelayCommand ExpandCollapseCommand {
            get {
                // Created on first access and cached, so bindings always get the same instance.
                return _expandCollapseCommand ?? (_expandCollapseCommand = new RelayCommand(ExpandCollapseCommandExecute));
            }
        }
        private void ExpandCollapseCommandExecute() {
            // Tells the notebook about the current state before it flips. A collapsed node calls
            // ExpandSection and then has IsExpanded set to true.
            if (!_isExpanded) {
                _notebook.ExpandSection(Id);
            } else {
                _notebook.CollapseSection(Id);
            }
            this.IsExpanded = !this.IsExpanded;
        }
    }
}

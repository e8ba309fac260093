/*
 * Holds the detail pane state for one course. Init takes the master-detail owner and the course;
 * the header and term view models are created from that course on first read. Terms starts with
 * only the course itself as the running term. ShowAllTermsCommand appends the course's other
 * terms, after which IsShowAllTermsVisible turns false. The Update methods push refreshes of
 * students, grading setup and grading keys down to every term currently in the list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    /// <summary>
    /// Detail pane for one course of the courses master-detail screen. It shows the selected
    /// (running) term and can load the course's other terms on demand.
    /// </summary>
    public class CourseDetailViewModel : DetailViewModel
    {
        private readonly IDataService _dataService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private Course _course;
        private ObservableCollection<CourseDetailTermViewModel> _terms;
        private CourseDetailHeaderViewModel _header;
        private RelayCommand _showAllTermsCommand;
        private CourseDetailTermViewModel _selectedTerm;

        public CourseDetailViewModel(IDataService dataService, IRequestScopeFactory requestScopeFactory)
        {
            _dataService = dataService;
            _requestScopeFactory = requestScopeFactory;
        }

        public void Init(IMasterDetail masterDetail, Course course)
        {
            Init(masterDetail);
            // A null course throws here rather than later, since every property below reads it.
            _course = course ?? throw new ArgumentNullException(nameof(course));
        }

        public Course Course => _course;

        public string Title => _course.title;

        public string Description => _course.courseId;

        public string CourseColor => _course.courseColor;

        public CourseDetailHeaderViewModel Header => _header ??= _requestScopeFactory.CreateCourseDetailHeader(_course);

        /// <summary>
        /// Built lazily with only the course's own term; ShowAllTermsCommand adds the others.
        /// </summary>
        public ObservableCollection<CourseDetailTermViewModel> Terms
        {
            get
            {
                if (_terms == null)
                {
                    // The running term gets the HasTerms result as its multiple-terms flag, while
                    // terms added later are always created with that flag set to true.
                    _terms = new ObservableCollection<CourseDetailTermViewModel>
                    {
                        _requestScopeFactory.CreateCourseDetailTerm(_course, true, _dataService.HasTerms(_course))
                    };
                }
                return _terms;
            }
        }

        /// <summary>
        /// The term shown; the course's own term until another is chosen.
        /// </summary>
        public CourseDetailTermViewModel SelectedTerm
        {
            // Until a term is set, reading falls back to the first term, and that read builds
            // Terms if needed. Setting null brings the fallback back.
            get => _selectedTerm ?? Terms.FirstOrDefault();
            set => SetProperty(ref _selectedTerm, value);
        }

        /// <summary>
        /// True only while the list holds just the running term and the course has other terms. For
        /// example, once ShowAllTermsCommand has added two terms the count is 3 and this turns
        /// false.
        /// </summary>
        public bool IsShowAllTermsVisible => Terms.Count == 1 && _dataService.HasTerms(_course);

        public RelayCommand ShowAllTermsCommand => _showAllTermsCommand ??= new RelayCommand(ShowAllTermsCommandExecute);

        private void ShowAllTermsCommandExecute()
        {
            foreach (var term in _dataService.GetTerms(_course))
            {
                // The course itself is already in the list as the running term, so its id is
                // skipped to avoid a duplicate entry.
                if (term.id != _course.id)
                {
                    Terms.Add(_requestScopeFactory.CreateCourseDetailTerm(term, false, true));
                }
            }
            OnPropertyChanged(nameof(IsShowAllTermsVisible));
        }

        public async Task UpdateStudents()
        {
            foreach (var term in Terms)
            {
                // Terms are reloaded one after another, each awaited before the next starts.
                await term.StudentsPerformance.LoadStudents(true);
            }
        }

        public void UpdateGrades()
        {
            foreach (var term in Terms)
            {
                term.UpdateGradingSetup();
            }
        }

        public void UpdateGradingKeys()
        {
            foreach (var term in Terms)
            {
                term.GradingKeys.UpdateGradingKeys();
            }
        }
    }
}

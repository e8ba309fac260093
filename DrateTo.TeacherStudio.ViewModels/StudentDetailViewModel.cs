/*
 * Drives the student detail pane. Init attaches to the master-detail host, selects the student's
 * first running course and subscribes to course-selection and contact-deletion messages. Terms
 * begins with a single term view model for the selected course, and LoadAllTermsCommand appends
 * the remaining terms of the selected running course and clears HasUnloadedTerms. A course-change
 * message reselects the course, updates the header and discards the cached terms so they are
 * rebuilt on the next read. Header, contact info and terms are created through the request scope
 * factory, and remark edits replace the Student on the shared aggregate.
 */
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class StudentDetailViewModel : DetailViewModel
    {
        private readonly ITeacherStudioSettingsService _settingsService;
        private readonly IRequestScopeFactory _requestScopeFactory;
        private readonly IContentDialogService _contentDialogService;
        private readonly IDataService _dataService;
        private readonly ICommandService _commandService;
        private StudentCourseAggregate _studentCourse;
        private CourseAggregate _selectedRunningCourse;
        private ObservableCollection<StudentDetailTermViewModel> _terms;
        private StudentDetailHeaderViewModel _studentDetailHeader;
        private StudentDetailContactInfoViewModel _contactInfo;
        private bool _hasUnloadedTerms;
        private Course _selectedCourse;
        private RelayCommand _loadAllTermsCommand;
        private RelayCommand _editStudentRemarksCommand;

        public StudentDetailViewModel(ITeacherStudioSettingsService settingsService, IRequestScopeFactory requestScopeFactory, IContentDialogService contentDialogService, IDataService dataService, ICommandService commandService)
        {
            _settingsService = settingsService;
            _requestScopeFactory = requestScopeFactory;
            _contentDialogService = contentDialogService;
            _dataService = dataService;
            _commandService = commandService;
        }

        /// <summary>
        /// The base Init runs first, so a null studentCourse throws only after the host is already
        /// attached.
        /// </summary>
        public void Init(IMasterDetail masterDetail, StudentCourseAggregate studentCourse)
        {
            Init(masterDetail);
            _studentCourse = studentCourse ?? throw new ArgumentNullException(nameof(studentCourse));
            // With no running courses FirstOrDefault yields null, and nothing is selected, so
            // Terms stays empty.
            SelectCourse(_studentCourse.JoinedCourses.RunningCourses.FirstOrDefault());
            // Both handlers ignore the recipient argument and forward only the message.
            Messenger.Register<StudentDetailSelectedCourseChangedMessage>(this, (r, m) => StudentDetailSelectedCourseChangedMessageReceived(m));
            Messenger.Register<ContactInfoDeletedMessage>(this, (r, m) => ContactInfoDeletedMessageReceived(m));
        }

        public Student Student => _studentCourse.Student;

        /// <summary>
        /// Name formatting is delegated to a helper that also receives the settings service.
        /// </summary>
        public string DisplayName => StudentViewModelHelper.GetDisplayName(_studentCourse.Student, _settingsService);

        public bool HasAddress => !string.IsNullOrEmpty(Address);

        public string Address => Student.address;

        public StudentDetailHeaderViewModel Header => _studentDetailHeader ?? (_studentDetailHeader = _requestScopeFactory.CreateStudentDetailHeader(_studentCourse));
        
        /// <summary>
        /// Built on first read: empty when no course is selected, otherwise holding one term for
        /// the selected course. Setting _terms to null forces a rebuild.
        /// </summary>
        public ObservableCollection<StudentDetailTermViewModel> Terms
        {
            get
            {
                if (_terms == null)
                {
                    _terms = new ObservableCollection<StudentDetailTermViewModel>();
                    if (_selectedCourse != null)
                    {
                        _terms.Add(_requestScopeFactory.CreateStudentDetailTerm(_studentCourse, _selectedCourse));
                    }
                }
                return _terms;
            }
        }

        public StudentDetailContactInfoViewModel ContactInfo => _contactInfo ?? (_contactInfo = _requestScopeFactory.StudentDetailContactInfo(Student));

        public bool HasUnloadedTerms
        {
            get { return _hasUnloadedTerms; }
            set { SetProperty(ref _hasUnloadedTerms, value); }
        }

        public string StudentRemarks => _studentCourse.Student.remark;

        /// <summary>
        /// Gets the LoadAllTermsCommand command. 
        /// </summary>
        public RelayCommand LoadAllTermsCommand => _loadAllTermsCommand ?? (_loadAllTermsCommand = new RelayCommand(() => LoadAllTermsCommandExecute(), () => CanLoadAllTermsCommand()));

        private bool CanLoadAllTermsCommand()
        {
            // Always true, so the command is always enabled. Whether anything gets added depends
            // on the selected running course.
            return true;
        }

        private void LoadAllTermsCommandExecute()
        {
            // Adds every term except the one already shown. With terms 3, 5, 7 and selected course
            // 5, it appends 3 and then 7 after the existing entry. It writes to _terms directly,
            // so Terms must already have been read.
            foreach (var term in _selectedRunningCourse.Terms)
            {
                if (term.Id != _selectedCourse.id)
                {
                    _terms.Add(_requestScopeFactory.CreateStudentDetailTerm(_studentCourse, term.RunningCourse));
                }
            }
            // The collection reports each Add itself, and this additionally notifies bindings of
            // the Terms property.
            OnPropertyChanged(nameof(Terms));
            HasUnloadedTerms = false;
        }

        private void StudentDetailSelectedCourseChangedMessageReceived(StudentDetailSelectedCourseChangedMessage msg)
        {
            // Matches the message's course id among the running courses. A course that is not
            // found, or not running, leaves the pane unchanged.
            var course = _studentCourse.JoinedCourses.RunningCourses.SingleOrDefault(course => course.Id == msg.Course.id);
            if (course != null)
            {
                SelectCourse(course);
                Header.UpdateCourseSelection(msg.Course);
                // Clearing the cache before the notification makes the Terms getter rebuild for
                // the new selection.
                _terms = null;
                OnPropertyChanged(nameof(Terms));
                // Here HasUnloadedTerms comes from HasTerms alone, replacing the value
                // SelectCourse just computed from membership.
                HasUnloadedTerms = _selectedRunningCourse.HasTerms;
            }
        }

        private void ContactInfoDeletedMessageReceived(ContactInfoDeletedMessage msg)
        {
            // Reading ContactInfo creates the child if it does not exist yet, then resets its
            // contacts.
            ContactInfo.ResetContacts();
        }

        public RelayCommand EditStudentRemarksCommand => _editStudentRemarksCommand ?? (_editStudentRemarksCommand = new RelayCommand(() => EditStudentRemarksCommandExecute()));

        private async void EditStudentRemarksCommandExecute()
        {
            // A null remark is shown as an empty string in the dialog.
            string currentRemarks = _studentCourse.Student.remark ?? string.Empty;
            var (dialogResult, resultText) = await _contentDialogService.ShowInputTextDialog(Resources.StudentGeneralRemarks, Resources.RemarkWatermark, Resources.Save, Resources.Cancel, true, currentRemarks);
            if (dialogResult == DialogResult.Primary)
            {
                // The returned student replaces the aggregate's, and StudentRemarks reads from it,
                // so the notification shows the saved text.
                _studentCourse.Student = await _commandService.UpdateStudentRemark(_studentCourse.Student.id, resultText);
                OnPropertyChanged(nameof(StudentRemarks));
            }
        }

        /// <summary>
        /// A null course clears _selectedRunningCourse but leaves _selectedCourse and
        /// HasUnloadedTerms as they were.
        /// </summary>
        private void SelectCourse(CourseAggregate course)
        {
            _selectedRunningCourse = course;
            if (_selectedRunningCourse != null)
            {
                if (_selectedRunningCourse.IsMemberOfRunningCourse)
                {
                    _selectedCourse = _selectedRunningCourse.RunningCourse;
                }
                else
                {
                    // When the student is not a member of the running course itself, the first
                    // term's running course is shown instead.
                    _selectedCourse = _selectedRunningCourse.Terms.FirstOrDefault().RunningCourse;
                }
                // A member sees its running course first, so more terms remain whenever HasTerms
                // is true. A non-member already sees the first term, so more remain only when
                // there are at least two terms: two terms give true, one gives false.
                HasUnloadedTerms = _selectedRunningCourse.IsMemberOfRunningCourse ? _selectedRunningCourse.HasTerms : _selectedRunningCourse.Terms.Count > 1;
            }
        }
    }
}

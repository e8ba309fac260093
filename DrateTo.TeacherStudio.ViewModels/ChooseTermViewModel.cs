/*
 * Lets the user pick another term of a course and announces the choice through the messenger. Init
 * loads the course's terms, wraps each one in a CourseViewModel and preselects the term whose id
 * matches the course. ConfirmCommand stays disabled until a term with a different id is chosen. It
 * then sends SelectStudentTermMessage if a student was passed to Init, or SelectCourseTermMessage
 * if not.
 */
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using Microsoft.Extensions.Logging;

namespace DrateTo.TeacherStudio.ViewModels
{
    public partial class ChooseTermViewModel : ObservableRecipient
    {
        IDataService _dataService;
        IRequestScopeFactory _requestScopeFactory;
        Course _course;
        CourseViewModel _selectedTerm;
        ObservableCollection<CourseViewModel> _terms;
        Student? _student;

        public ChooseTermViewModel(
            IDataService dataService,
            IRequestScopeFactory requestScopeFactory
        )
        {
            _dataService = dataService;
            _requestScopeFactory = requestScopeFactory;
        }

        /// <summary>
        /// Fills the fields directly without change notifications, so it must run before the view
        /// binds to Terms and SelectedTerm.
        /// </summary>
        public void Init(Course course, Student? student = null)
        {
            _course = course;
            var terms = _dataService.GetTerms(_course);
            _terms = new ObservableCollection<CourseViewModel>(
                terms.Select(course_ => _requestScopeFactory.CreateCourse(course_))
            );
            // If the course is not among its own terms, nothing is preselected and SelectedTerm is
            // null.
            _selectedTerm = _terms.Where(term => term.Course.id == course.id).FirstOrDefault();
            _student = student;
        }

        public ObservableCollection<CourseViewModel> Terms
        {
            get { return _terms; }
        }

        public CourseViewModel SelectedTerm
        {
            get { return _selectedTerm; }
            set
            {
                SetProperty(ref _selectedTerm, value);
                ConfirmCommand.NotifyCanExecuteChanged();
            }
        }

        private RelayCommand? _confirmCommand;

        public RelayCommand ConfirmCommand
        {
            get
            {
                return _confirmCommand
                    ?? (_confirmCommand = new RelayCommand(
                        ConfirmCommandExecute,
                        CanConfirmCommand
                    ));
            }
        }

        /// <summary>
        /// Compares ids, so with course id 5 and selected term id 5 confirming is disabled, while
        /// with term id 6 it is enabled.
        /// </summary>
        bool CanConfirmCommand()
        {
            return _course.id != SelectedTerm.Course.id;
        }

        void ConfirmCommandExecute()
        {
            if (_student is not null)
            {
                // The early return makes sure only one of the two messages is sent.
                Messenger.Send(new SelectStudentTermMessage(_student, SelectedTerm.Course));
                return;
            }

            Messenger.Send(new SelectCourseTermMessage(_course, SelectedTerm.Course));
        }
    }
}

/*
 * Wraps one course or term aggregate for display and exposes its id, title, colour and running
 * course. It can hold a nested list of term view models. Its command sends the running course on
 * the toolkit messenger. Init must be called before any property is read, because they all
 * dereference _course.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.Models;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class CourseTermViewModel : ObservableRecipient
    {
        private CourseAggregate _course;
        private ObservableCollection<CourseTermViewModel> _allTerms;
        private bool _isSelected;
        private RelayCommand _selectCourseTermCommand;

        public void Init(CourseAggregate course)
        {
            _course = course;
            _allTerms = new ObservableCollection<CourseTermViewModel>();
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                SetProperty(ref _isSelected, value);
            }
        }

        public Course Course => _course.RunningCourse;

        public int Id => _course.Id;

        public string Title => _course.Title;

        public string Color => _course.Color;

        /// <summary>
        /// If AllTerms is null, the lifted comparison null &gt; 0 is false, so HasTerms is false
        /// rather than throwing.
        /// </summary>
        public bool HasTerms => AllTerms?.Count > 0;

        public ObservableCollection<CourseTermViewModel> AllTerms
        {
            get => _allTerms;
            set
            {
                SetProperty(ref _allTerms, value);
                // HasTerms is derived from AllTerms, so replacing the collection raises it by
                // hand. Adding items to the existing collection does not raise HasTerms.
                OnPropertyChanged(nameof(HasTerms));
            }
        }

        public RelayCommand SelectCourseTermCommand
        {
            get
            {
                // The command is created on first access and then reused.
                return _selectCourseTermCommand ?? (_selectCourseTermCommand = new RelayCommand(SelectCourseTermCommandExecute));
            }
        }

        void SelectCourseTermCommandExecute()
        {
            // The message carries the aggregate's RunningCourse, not this view model.
            Messenger.Send(new StudentDetailSelectedCourseChangedMessage(_course.RunningCourse));
        }

        public override string ToString()
        {
            return Title;
        }
    }
}

using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using TeacherStudio;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DrateTo.TeacherStudio.Localization;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class AddTodoListViewModel
        : AddCoreChecklistViewModel
    {
        private Appointment _appointment;
        private String _todos;

        public AddTodoListViewModel(IDataService dataService, IDispatcherService dispatcherService, IRequestScopeFactory requestScopeFactory, ICommandService commandService)
            : base(dataService, dispatcherService, requestScopeFactory, commandService)
        {
        }

        public void Init(Course course, Appointment appointment)
        {
            base.Init(course);
            _appointment = appointment;
            if (_appointment != null)
            {
                this.SelectedDate = _appointment.firstDay;
                this.ShowDateSelection = false;
                this.ShowTitle = false;
            }
        }

        protected Appointment Appointment
        {
            get
            {
                return _appointment;
            }
        }

        /// <summary>
        /// Inserts the dummy only when the first item exists and is not already a dummy, so
        /// repeated reads do not stack entries; an empty list gets none.
        /// </summary>
        public override  ObservableCollection<CourseViewModelBase> Courses
        {
            get
            {
                var result = base.Courses;
                if (result.FirstOrDefault() != null && !(result.FirstOrDefault() is DummySelectionItemViewModel))
                {
                    result.Insert(0, this.RequestScopeFactory.CreateDummySelectionItem(Resources.TodoListNoCourse));
                }
                return result;
            }
        }

        public String Todos
        {
            get
            {
                return _todos;
            }
            set
            {
                this.SetProperty(ref _todos, value);
                // Re-evaluates whether saving is allowed each time the text changes.
                this.SaveCommand.NotifyCanExecuteChanged();
            }
        }

        protected override bool CanSaveCommand()
        {
            return base.CanSaveCommand() && !string.IsNullOrEmpty(_todos);
        }

        protected override async void SaveCommandExecute()
        {
            // The dummy entry is not a CourseViewModel, so choosing it gives no course and the id
            // -1.
            var course = this.SelectedCourse != null && this.SelectedCourse is CourseViewModel ? ((CourseViewModel)this.SelectedCourse).Course : null;
            await this.CommandService.AddTodoList(course != null ? course.id : -1, _appointment != null ? _appointment.id : -1, Title, SelectedDate, _todos);
        }
    }
}

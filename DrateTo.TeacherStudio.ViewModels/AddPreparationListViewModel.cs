/*
 * Saves a preparation to-do list tied to an appointment. It reuses the to-do list form but always
 * uses a fixed localized title, and raises Saved once the command service call has been awaited.
 */
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using TeacherStudio;
using System;
using DrateTo.TeacherStudio.Localization;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class AddPreparationListViewModel
        : AddTodoListViewModel
    {
        public AddPreparationListViewModel(IDataService dataService, IDispatcherService dispatcherService, IRequestScopeFactory requestScopeFactory, ICommandService commandService)
            : base(dataService, dispatcherService, requestScopeFactory, commandService)

        {
        }

        public event EventHandler Saved;

        protected override bool CanSaveCommand()
        {
            return !string.IsNullOrEmpty(this.Todos);
        }

        protected override async void SaveCommandExecute()
        {
            var course = this.SelectedCourse != null && this.SelectedCourse is CourseViewModel ? ((CourseViewModel)this.SelectedCourse).Course : null;
            // No course is sent as -1, while Appointment is read without a check and so must have
            // been set through Init.
            await this.CommandService.AddTodoList(course != null ? course.id : -1, Appointment.id, Resources.Preparations, SelectedDate, Todos);
            this.Saved?.Invoke(this, new EventArgs());
        }
    }
}

/*
 * Creates a checklist for a course by overriding the shared add-checklist save action so that it
 * sends the chosen course, title and date to the command service.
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
    public class AddChecklistViewModel
        : AddCoreChecklistViewModel
    {
        public AddChecklistViewModel(IDataService dataService, IDispatcherService dispatcherService, IRequestScopeFactory requestScopeFactory, ICommandService commandService)
            : base(dataService, dispatcherService, requestScopeFactory, commandService)

        {
        }

        protected override async void SaveCommandExecute()
        {
            // The selected item is cast directly to CourseViewModel, so saving expects a real
            // course to be selected.
            await this.CommandService.AddChecklist(((CourseViewModel)this.SelectedCourse).Course.id, Title, SelectedDate);
        }
    }
}

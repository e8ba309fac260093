/*
 * Closes the content dialog once a given task finishes. A plain ContinueWith runs whether the task
 * completes, faults or is cancelled, so Cancel(false) is called in every case.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System;
using System.Threading.Tasks;

namespace DrateTo.TeacherStudio.ViewModels {
    public class ProgressDialogViewModel : ObservableObject {
        IContentDialogService _contentDialogService;

        public ProgressDialogViewModel(IContentDialogService contentDialogService) {
            _contentDialogService = contentDialogService;
        }
        public async Task Init(Task task) {
            // Init awaits the continuation and not the task itself, so a fault in the task is not
            // rethrown here.
            await task.ContinueWith((task) => {
                _contentDialogService.Cancel(false);
            });
        }

    }
}

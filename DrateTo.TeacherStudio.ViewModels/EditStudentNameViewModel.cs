/*
 * Dialog model for editing a student's first name, last name and student id. Init copies the
 * current values into editable fields, leaving the Student untouched while the user types. Every
 * change re-evaluates whether Save is enabled. SaveChanges sends the rename and writes the
 * service's returned values back into the same Student instance. Init must precede any
 * CanPrimaryButtonExecute check, since that reads _student.
 */
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public class EditStudentNameViewModel: ContentDialogViewModelBase, IContentDialogViewModel
    {
        readonly IDataService _dataService;
        readonly ICommandService _commandService;
        Student _student;
        string _firstName;
        string _lastName;
        string _id;

        public EditStudentNameViewModel(IDataService dataService, ICommandService commandService)
        {
            _dataService = dataService;
            _commandService = commandService;
        }

        public void Init(Student student)
        {
            _student = student ?? throw new ArgumentNullException("student");
            _firstName = _student.firstName;
            _lastName = _student.lastName;
            _id = _student.studentId;
        }

        public override string PrimaryButtonText => Resources.Save;

        public override string SecondaryButtonText => Resources.Cancel;

        public string FirstName
        {
            get => _firstName;
            set
            {
                // Only a real change re-evaluates the primary button, so assigning the same text
                // does nothing.
                if (SetProperty(ref _firstName, value))
                {
                    RaisePrimaryButtonCanExecuteChanged();
                }
            }
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                if (SetProperty(ref _lastName, value))
                {
                    RaisePrimaryButtonCanExecuteChanged();
                }
            }
        }

        public string Id
        { 
            get => _id; 
            set
            {
                if (SetProperty(ref _id, value))
                {
                    RaisePrimaryButtonCanExecuteChanged();
                }
            }
        }

        public override ContentDialogButton DefaultButton => ContentDialogButton.Primary;

        protected override bool CanPrimaryButtonExecute()
        {
            // Save needs two non-empty names and at least one difference from the stored student.
            // Changing only the Id from "A1" to "A2" enables it. Clearing the Id is allowed,
            // because only the names are checked for emptiness. Restoring every original value
            // disables it again.
            return !string.IsNullOrEmpty(_firstName) &&
                !string.IsNullOrEmpty(_lastName) &&
                (_student.studentId != _id || _student.firstName != _firstName || _student.lastName != _lastName);
        }

        protected override void PrimaryButtonCommandExecute()
        {
        }

        public async Task SaveChanges()
        {
            // The rename is keyed by the internal id, while the editable Id is sent as the new
            // studentId.
            Student student = await _commandService.RenameStudent(_student.id, _firstName, _lastName, _id);
            // Values are copied from the service's returned student, not from the local edits. The
            // shared Student object is updated in place, so other holders of it see the result.
            _student.firstName = student.firstName;
            _student.lastName = student.lastName;
            _student.studentId = student.studentId;
        }
    }
}

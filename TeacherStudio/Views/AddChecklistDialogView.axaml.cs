using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Interactivity;

namespace TeacherStudio.Views
{
    /// <summary>
    /// View for Add Checklist Dialog.
    /// Code-behind handles only UI concerns - all business logic is in ViewModel.
    /// </summary>
    public partial class AddChecklistDialogView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddChecklistDialogView"/> class.
        /// </summary>
        public AddChecklistDialogView()
        {
            // Loads the AXAML layout with its compiled bindings; the controls it declares exist
            // only after this call.
            InitializeComponent();
        }
    }
}

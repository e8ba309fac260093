/*
 * On iOS, hides the title, description and location inputs while a date picker or combo box
 * drop-down is open, and shows them again when it closes.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System;
using Avalonia;
using Avalonia.Input;
using Avalonia.Markup.Xaml.Templates;

namespace TeacherStudio.Controls
{
    public partial class AddAppointmentControl : UserControl
    {
        public AddAppointmentControl()
        {
            // Loads the XAML that defines TitleTextBox, DescriptionTextBox and LocationComboBox,
            // so it must run before any handler touches them.
            InitializeComponent();
        }

        void DatePickerEx_OnOpened(object sender, EventArgs e)
        {
            HideNativeTextBoxes();
        }

        void HideNativeTextBoxes()
        {
            // On other platforms this does nothing, so visibility stays as set in XAML.
            if (OperatingSystem.IsIOS())
            {
                this.TitleTextBox.IsVisible = false;
                this.DescriptionTextBox.IsVisible = false;
                this.LocationComboBox.IsVisible = false;
            }
        }

        void DatePickerEx_OnClosed(object sender, EventArgs e)
        {
            ShowNativeTextBoxes();
        }

        void ShowNativeTextBoxes()
        {
            // Both popup kinds share this helper, so closing either one reshows all three controls
            // even if the other popup is still open.
            if (OperatingSystem.IsIOS())
            {
                this.TitleTextBox.IsVisible = true;
                this.DescriptionTextBox.IsVisible = true;
				this.LocationComboBox.IsVisible = true;
            }
        }

        void ComboBox_OnDropDownOpened(object sender, EventArgs e)
        {
            HideNativeTextBoxes();
        }

        void ComboBox_OnDropDownClosed(object sender, EventArgs e)
        {
            ShowNativeTextBoxes();
        }
    }
}

/*
 * Keeps a picker view model's selected-students list in step with per-row check boxes. The handler
 * takes the student bound to the box that fired, sets its selection flag, and adds or removes it
 * from the list. Nothing changes when no view model is attached or while it reports it is
 * deselecting students.
 */
using System;
using Avalonia.Controls;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Controls
{
    public partial class StudentsPickerControl : UserControl
    {
        public StudentsPickerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yields null when DataContext is null, but throws if DataContext holds another type.
        /// </summary>
        public StudentsPickerViewModel StudentsPicker => (StudentsPickerViewModel)DataContext;

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox checkBox &&
                StudentsPicker != null &&
                !StudentsPicker.IsDeselectingStudents)
            {
                if (checkBox.DataContext is StudentViewModel item)
                {
                    // IsChecked is nullable, so an indeterminate (null) box takes the unselect
                    // branch just like false.
                    if (checkBox.IsChecked == true)
                    {
                        item.IsSelected = true;

                        // The Contains check keeps each student in the list at most once, even if
                        // the handler runs twice for one box.
                        if (!StudentsPicker.SelectedStudents.Contains(item))
                        {
                            StudentsPicker.SelectedStudents.Add(item);
                        }
                    }
                    else
                    {
                        item.IsSelected = false;

                        if (StudentsPicker.SelectedStudents.Contains(item))
                        {
                            StudentsPicker.SelectedStudents.Remove(item);
                        }
                    }
                }
            }
        }
    }
}

/*
 * Gives the student picture a context menu: when its data context becomes a
 * StudentDetailHeaderViewModel, a MenuFlyout built from the avatar's menu items is attached to
 * StudentPersonPicture, and a tap shows the tapped control's attached flyout.
 */
using System;
using Avalonia;
using Avalonia.Markup.Xaml;
using Avalonia.Controls;
using DrateTo.TeacherStudio.ViewModels;
using Avalonia.Interactivity;
using Avalonia.Layout;

namespace TeacherStudio.Views
{
    public partial class StudentDetailView : UserControl
    {
        public StudentDetailView()
        {
            InitializeComponent();
        }

        private void StudentPersonPicture_OnTapped(object sender, Avalonia.Input.TappedEventArgs e)
        {
            if (sender is Control control)
            {
                Avalonia.Controls.Primitives.FlyoutBase.ShowAttachedFlyout(control);
            }
        }

        private void StudentPersonPicture_OnDataContextChanged(object sender, EventArgs e)
        {
            if (sender is Control control)
            {
                // Any other data context, including null, leaves the earlier flyout attached.
                if(control.DataContext is StudentDetailHeaderViewModel viewModel)
                {
                    var flyout = new MenuFlyout
                    {
                        ItemsSource = viewModel.Avatar.MenuItems
                    };

                    // Each matching change replaces the flyout, so the menu follows the current
                    // view model.
                    StudentPersonPicture.SetValue(Avalonia.Controls.Primitives.FlyoutBase.AttachedFlyoutProperty, flyout);               
                }
            }
        }
    }
}

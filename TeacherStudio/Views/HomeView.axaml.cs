/*
 * Hosts the home page and replaces its content with a landscape, widescreen or portrait layout
 * whenever the base control reports a size change. The MainViewModel from the IoC container is set
 * as DataContext, which Avalonia passes down to whichever layout is shown. Reinit forwards
 * initialization to the current layout if it implements IPage.
 */
using System;
using System.Threading.Tasks;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Extensions;
using TeacherStudio.Services;

namespace TeacherStudio.Views
{

    public partial class HomeView : TeacherStudio.Controls.ResponsiveUserControl, TeacherStudio.Services.IPage
    {
        public HomeView()
        {
            InitializeComponent();
            // The previewer has no container, so returning here skips the service lookup.
            if (global::Avalonia.Controls.Design.IsDesignMode)
            {
                return;
            }

            DataContext = DrateTo.TeacherStudio.IoC.GetService<MainViewModel>();
        }

        protected override void SizeChangedToLandscape()
        {
            // Each size change builds a new instance, so the previous layout's state is lost.
            Content = new HomeViewLandscape();
        }

        protected override void SizeChangedToWidescreen()
        {
            Content = new HomeViewWidescreen();
        }

        protected override void SizeChangedToPortrait()
        {
            Content = new HomeViewPortrait();
        }

        public async System.Threading.Tasks.Task Init(object? parameter)
        {
        }

        public async System.Threading.Tasks.Task Reinit()
        {
            if (Content is IPage page)
            {
                // Layouts always receive a null parameter on reinitialization.
                await page.Init(null);
            }
        }
    }
}

/*
 * Keeps a top navigation grid in step with the app's navigation. Outside design mode, its data
 * context is the shared MainViewModel from IoC, and it listens for navigation events. After each
 * navigation it removes its previous "more" button. It then adds a new white IconButton only when
 * the current page implements IHasMenuItems. Resizing shows or hides the license info.
 */
using System.ComponentModel.Design;
using Avalonia;
using Avalonia.Collections;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using ViewModels;

namespace TeacherStudio.Controls
{
    public partial class NavigationBar : Grid
    {                
        private readonly INavigationService _navigationService;
        private IconButton? _moreIconButton ;

        public NavigationBar()
        {
            InitializeComponent();

            // In design mode no view model or navigation service is fetched, so the more button is
            // never built there.
            if (!Design.IsDesignMode)
            {
                DataContext = IoC.GetService<MainViewModel>();
                _navigationService = IoC.GetService<INavigationService>();
                _navigationService.OnNavigation += NavigationService_OnNavigation;
            }
        }
            
       private MainViewModel? Main => DataContext as MainViewModel;
        
        protected override void OnLoaded(RoutedEventArgs e)
        {                        
            base.OnLoaded(e);          
        } 

        private void NavigationService_OnNavigation(object? sender, NavigationEventArgs e)
        {
            RecreateMoreButton();
        }

        private void RecreateMoreButton()
        {
            // Removing first keeps at most one more button in the panel across repeated
            // navigations.
            if (_moreIconButton is not null)
            {
                RightStackPanel.Children.Remove(_moreIconButton);                
            }

            // If the MoreIcon resource is missing under the default theme, no button is added even
            // for pages with menu items.
            if (_navigationService.CurrentViewModel is IHasMenuItems && 
                Application.Current!.TryGetResource("MoreIcon", Avalonia.Styling.ThemeVariant.Default, out var moreIcon))
            {
                _moreIconButton = new IconButton()
                {
                    Icon = (string?)moreIcon,
                    Foreground = new Avalonia.Media.SolidColorBrush(Avalonia.Media.Colors.White),
                    MenuItems = Main.MenuItems
                };

                RightStackPanel.Children.Add(_moreIconButton);
            }
        }

        protected override void OnSizeChanged(SizeChangedEventArgs e)
        {
            base.OnSizeChanged(e);
            // Example: at width 800 the license info hides, and at 801 it shows.
            LicenseBarInfo.IsVisible = e.NewSize.Width > 800;
        }


    }
}

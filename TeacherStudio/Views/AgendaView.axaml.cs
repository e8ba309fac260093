using Avalonia.Controls;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;
using System.Threading.Tasks;
using TeacherStudio.Controls;

namespace TeacherStudio.Views
{
    public partial class AgendaView : UserControl
    {
        public AgendaView()
        {
            InitializeComponent();
            // The view model comes from the application's service container, not from XAML, so the
            // view always binds to the instance the container supplies.
            DataContext = IoC.GetService<AgendaViewModel>();
        }

        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);
            // The returned task is not awaited, so agenda loading keeps running after OnLoaded
            // returns.
            Load();
        }

        #region Properties
        /// <summary>
        /// Yields null if DataContext is later replaced with anything other than an
        /// AgendaViewModel.
        /// </summary>
        AgendaViewModel Agenda => DataContext as AgendaViewModel;
        #endregion

        #region Methods
        public async Task Load()
        {
            await Agenda.LoadAgenda();
        }
        #endregion
    }
}

/*
 * Portrait home page whose Init and Reinit both await a reload of AgendaView, so each entry
 * refreshes the agenda; the Init parameter goes unused.
 */
using Avalonia.Controls;
using System.Threading.Tasks;
using TeacherStudio.Services;

namespace TeacherStudio.Views
{
    public partial class HomeViewPortrait : UserControl, IPage
    {
        public HomeViewPortrait()
        {
            InitializeComponent();
        }

        public async Task Init(object parameter)
        {
            await AgendaView.Load();
        }

        public async Task Reinit()
        {
            await AgendaView.Load();
        }
    }
}

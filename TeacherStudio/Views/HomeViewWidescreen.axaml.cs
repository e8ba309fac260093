/*
 * Widescreen home page that loads its agenda view when initialized.
 */
using System.Threading.Tasks;
using Avalonia.Controls;
using TeacherStudio.Services;

namespace TeacherStudio.Views;

public partial class HomeViewWidescreen : UserControl, IPage
{
    public HomeViewWidescreen()
    {
        InitializeComponent();
    }

    public async Task Init(object parameter)
    {
        // The parameter is ignored; initialization completes once the agenda has loaded.
        await AgendaView.Load();
    }
}

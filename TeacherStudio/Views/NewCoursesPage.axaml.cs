/*
 * Page that swaps its Content between a legacy and a new courses view as its size class changes.
 * Portrait always uses the legacy view, while landscape and widescreen choose by device idiom,
 * with phones getting the legacy view.
 */
using System.Threading.Tasks;
using TeacherStudio.Controls;
using TeacherStudio.Services;

namespace TeacherStudio.Views;

public partial class NewCoursesPage : ResponsiveUserControl, IPage
{
  public NewCoursesPage()
  {
    InitializeComponent();
  }


  public async Task Init(object parameter)
  {
  }

  private void TrySwitchToDeviceView()
  {
    if (Microsoft.Maui.Devices.DeviceInfo.Current.Idiom == Microsoft.Maui.Devices.DeviceIdiom.Phone)
    {
      // Content is replaced only when TrySwitchToView reports success, so a failed switch keeps
      // the current view.
      if (
        this.TrySwitchToView<LegacyCoursesView>(
          Content, out var legacyView
        )
      )
      {
        Content = legacyView;
      }
    }
    else if (
      this.TrySwitchToView<NewCoursesView>(
        Content, out var newView
      )
    )
    {
      Content = newView;
    }
  }


  protected override void SizeChangedToLandscape()
    => TrySwitchToDeviceView();


  protected override void SizeChangedToWidescreen()
    => TrySwitchToDeviceView();


  protected override void SizeChangedToPortrait()
  {
    if (this.TrySwitchToView<LegacyCoursesView>(Content, out var legacyView))
      Content = legacyView;
  }
}

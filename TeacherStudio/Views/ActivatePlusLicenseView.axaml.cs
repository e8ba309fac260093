using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class ActivatePlusLicenseView : UserControl
{
    /// <summary>
    /// Sets no DataContext; the markup's bindings expect an inherited LicensingSettingsViewModel.
    /// </summary>
    public ActivatePlusLicenseView()
    {
        InitializeComponent();
    }
}

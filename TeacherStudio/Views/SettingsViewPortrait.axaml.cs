/*
 * Code-behind that builds the portrait settings control from its markup.
 */
namespace TeacherStudio.Views;

using Avalonia.Controls;
using Avalonia.Interactivity;

public partial class SettingsViewPortrait : UserControl
{
    /// <summary>
    /// Loads the paired AXAML layout.
    /// </summary>
    public SettingsViewPortrait() => this.InitializeComponent();
}

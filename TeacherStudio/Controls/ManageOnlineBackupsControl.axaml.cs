/*
 * Avalonia control that, once loaded, asks its data context view model to load the backups.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Controls;

public partial class ManageOnlineBackupsControl : UserControl
{
  public ManageOnlineBackupsControl()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Null when DataContext is unset or holds another type.
  /// </summary>
  private ManageOnlineBackupsViewModel? ManageOnlineBackups => DataContext as ManageOnlineBackupsViewModel;

  protected override void OnLoaded(RoutedEventArgs e)
  {
    base.OnLoaded(e);
    // DataContext must already be a ManageOnlineBackupsViewModel by load time, otherwise this call
    // throws.
    ManageOnlineBackups!.LoadBackups();
  }
}

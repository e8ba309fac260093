/*
 * Hosts the reusable-remarks editor: the constructor resolves its view model from the IoC
 * container as DataContext, and EditReusableRemarks reads it back. Size-mode overrides center the
 * scroll viewer in landscape and widescreen and stretch it in portrait. While loaded, the view
 * handles RemarkStatusDeletedMessage by removing that remark id from the view model, and unloading
 * ends the subscription.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using TeacherStudio.Controls;

namespace TeacherStudio.Views;

public partial class ReusableRemarksView : ResponsiveUserControl
{
    public ReusableRemarksView()
    {
        InitializeComponent();
        DataContext = global::DrateTo.TeacherStudio.IoC.GetService<global::DrateTo.TeacherStudio.ViewModels.EditReusableRemarksViewModel>();
    }


    /// <summary>
    /// Relies on DataContext still holding the view model set in the constructor, since any other
    /// value casts to null.
    /// </summary>
    private global::DrateTo.TeacherStudio.ViewModels.EditReusableRemarksViewModel EditReusableRemarks =>
        (DataContext as global::DrateTo.TeacherStudio.ViewModels.EditReusableRemarksViewModel)!;

    #region Sizing

    [SuppressMessage("ReSharper", "Xaml.RedundantNameQualifier")]
    protected override void SizeChangedToLandscape()
    {
        ResuableRemarksScrollViewer.HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center;
    }
    [SuppressMessage("ReSharper", "Xaml.RedundantNameQualifier")]
    protected override void SizeChangedToWidescreen()
    {
        ResuableRemarksScrollViewer.HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Center;
    }
    [SuppressMessage("ReSharper", "Xaml.RedundantNameQualifier")]
    protected override void SizeChangedToPortrait()
    {
        ResuableRemarksScrollViewer.HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Stretch;
    }

    #endregion

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);

        // Pairing this with UnregisterAll on unload keeps one subscription per load, because the
        // messenger rejects a duplicate registration for the same recipient and message type.
        WeakReferenceMessenger.Default.Register<global::DrateTo.TeacherStudio.ViewModels.RemarkStatusDeletedMessage>(this, (r, m) => RemarkStatusDeletedMessageReceived(m));
    }

    private void RemarkStatusDeletedMessageReceived(global::DrateTo.TeacherStudio.ViewModels.RemarkStatusDeletedMessage m)
    {
        EditReusableRemarks.RemoveRemark(m.Id);
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        WeakReferenceMessenger.Default.UnregisterAll(this);
    }
}

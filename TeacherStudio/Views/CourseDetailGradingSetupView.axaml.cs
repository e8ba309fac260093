/*
 * Refreshes grades or grading keys on the CourseDetailViewModel bound as DataContext whenever
 * grading messages arrive on the default weak-reference messenger. Listening runs only between
 * OnLoaded and OnUnloaded.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;

using CommunityToolkit.Mvvm.Messaging;

using DrateTo.TeacherStudio.ViewModels;


namespace TeacherStudio.Views;

public partial class CourseDetailGradingSetupView : UserControl
{
    public CourseDetailGradingSetupView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Null if DataContext is unset or of another type; the handlers dereference it with !,
    /// assuming a CourseDetailViewModel is bound when a message arrives.
    /// </summary>
    public CourseDetailViewModel? CourseDetail => DataContext as CourseDetailViewModel;

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);

        // Token-based registrations: only messages sent on the matching string channel reach these
        // handlers.
        WeakReferenceMessenger.Default.Register<CourseDetailGradingSetupView, EditGradingCategoryViewModel, string>(this, "ChildGradingCategoryAdded", (r, m) => r.ChildGradingCategoryAddedMessageReceived(m));
        WeakReferenceMessenger.Default.Register<CourseDetailGradingSetupView, EditGradingCategoryViewModel, string>(this, "DeleteGradingCategory", (r, m) => r.DeleteGradingCategoryMessageReceived(m));

        WeakReferenceMessenger.Default.Register<GradingCriteriaChangedMessage>(this, (r, m) => ((CourseDetailGradingSetupView)r).GradingCriteriaChangedMessageReceived(m));
        WeakReferenceMessenger.Default.Register<GradingKeysChangedMessage>(this, (r, m) => ((CourseDetailGradingSetupView)r).GradingKeysChangedMessageReceived(m));
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        // Clears both the token and untokened registrations, so a later OnLoaded can register
        // afresh.
        WeakReferenceMessenger.Default.UnregisterAll(this);
    }

    private void GradingCriteriaChangedMessageReceived(GradingCriteriaChangedMessage msg)
    {
        CourseDetail!.UpdateGrades();
    }

    private void DeleteGradingCategoryMessageReceived(EditGradingCategoryViewModel msg)
    {
        CourseDetail!.UpdateGrades();
    }

    private void ChildGradingCategoryAddedMessageReceived(EditGradingCategoryViewModel msg)
    {
        CourseDetail!.UpdateGrades();
    }
    /// <summary>
    /// Key changes refresh only the grading keys, not the grades.
    /// </summary>
    private void GradingKeysChangedMessageReceived(GradingKeysChangedMessage msg)
    {
        CourseDetail!.UpdateGradingKeys();
    }
}

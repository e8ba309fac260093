/*
 * Code-behind for a course-detail students view. Each DataContext change rebuilds a "more" icon
 * button in ContentRoot, fed with the selected term's menu items. While loaded, the view listens
 * on the default weak-reference messenger for student and grade messages and reloads the course's
 * student list. OnUnloaded drops every registration this view holds, so only a view in the visual
 * tree refreshes.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Styling;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;

namespace TeacherStudio.Views;

public partial class CourseDetailStudentsView : UserControl
{
    /// <summary>
    /// Kept so the next rebuild can remove the old button from ContentRoot before adding a new one.
    /// </summary>
    private IconButton? _moreIconButton;

    public CourseDetailStudentsView()
    {
        InitializeComponent();
        DataContextChanged += OnDataContextChanged;
    }

    public OptionsSettingsViewModel OptionsSettings => IoC.GetService<SettingsViewModel>().OptionsSettings;

    private void OnDataContextChanged(object? sender, EventArgs _)
    {
        RecreateMoreButton();
    }

    private CourseDetailViewModel? CourseDetail => DataContext as CourseDetailViewModel;

    /// <inheritdoc />
    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);

        WeakReferenceMessenger.Default.Register<StudentChangedMessage>(this,
            (_, m) => StudentChangedMessageReceived(m));

        WeakReferenceMessenger.Default.Register<StudentGradeChangedMessage>(this,
            (_, m) => StudentGradeChangedMessageReceived(m));
    }

    /// <inheritdoc />
    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);

        WeakReferenceMessenger.Default.UnregisterAll(this);
    }

    /// <summary>
    /// Handlers rely on DataContext being a CourseDetailViewModel whenever a message arrives.
    /// </summary>
    private async void StudentGradeChangedMessageReceived(StudentGradeChangedMessage msg)
    {
        // Only an added grade reloads the student list; other grade changes are ignored here.
        if (msg.Change == GradeChange.Added)
        {
            await CourseDetail!.UpdateStudents();
        }
    }

    private async void StudentChangedMessageReceived(StudentChangedMessage msg)
    {
        await CourseDetail!.UpdateStudents();
    }

    private void RecreateMoreButton()
    {
        if (_moreIconButton != null)
        {
            ContentRoot.Children.Remove(_moreIconButton);
        }

        // Checked after the removal, so a DataContext that is not a course leaves no button shown.
        if (CourseDetail == null)
            return;

        // When the MoreIcon resource is missing, no button is added.
        if (Application.Current!.TryGetResource("MoreIcon", ThemeVariant.Default, out var moreIcon))
        {
            _moreIconButton = new IconButton
            {
                Icon = (string)moreIcon!,
                [Grid.ColumnProperty] = 1,
                [Grid.RowProperty] = 0,
                Margin = new Thickness(10, 0, 0, 0),
            };
            // The menu items come from the term selected at rebuild time, and only a DataContext
            // change triggers a rebuild.
            _moreIconButton.MenuItems = CourseDetail.SelectedTerm.MenuItems;
            ContentRoot.Children.Add(_moreIconButton);
        }
    }

    private void GradeCalculationBehaviorsComboBox_OnLoaded(object? sender, RoutedEventArgs e)
    {
        // Replaces the inherited DataContext so the combo box binds to the options settings
        // resolved through IoC.
        GradeCalculationBehaviorsComboBox.DataContext = OptionsSettings;
    }
}

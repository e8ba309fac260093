/*
 * Drives page navigation by stacking UserControls in the panel assigned to Frame, resolving page
 * names through a static table of factories. Forward navigation builds the page, awaits its Init
 * with the parameter, disables the page below it and then adds it on top, raising
 * OnBeforeNavigation before the change and OnNavigation after it. GoBack pops the top page and
 * re-enables and reinitialises the one it reveals. NavigateTo clears the stack before navigating.
 * The student and course helpers encode their ids into "___"-separated parameter strings for the
 * target pages.
 */
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Licensing;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using System.Collections.Concurrent;
using Avalonia.Controls;
using Microsoft.Extensions.Logging;
using TeacherStudio.Controls;
using TeacherStudio.Views;

namespace TeacherStudio.Services;

/// <summary>
/// Avalonia implementation of the navigation service. Results in the creation of a new UserControl each time it is invoked.
/// The pages are stacked in the navigation host panel; going back removes the topmost page and reinitializes the previous one.
/// </summary>
public class AvaloniaNavigationService : INavigationService
{
    IApplicationInfoService applicationInfoService;
    ITeacherStudioLicenseService licenseService;
    ILogger<AvaloniaNavigationService> logger;

    public AvaloniaNavigationService(IApplicationInfoService _applicationInfoService,
        ITeacherStudioLicenseService _licenseService, ILogger<AvaloniaNavigationService> _logger)
    {
        applicationInfoService = _applicationInfoService;
        licenseService = _licenseService;
        logger = _logger;
    }

    public object Frame { get; set; }

    /// <summary>
    /// Null when Frame is unset or is not a Panel, and NavigationStackCount is then null too.
    /// </summary>
    public Panel NavigationHost => Frame as Panel;

    public int? NavigationStackCount => NavigationHost?.Children.Count;

    public event EventHandler<NavigationEventArgs> OnNavigation;
    public event EventHandler<NavigationEventArgs> OnBeforeNavigation;

    /// <summary>
    /// Init is awaited before the page is added, so the new page appears only once it is
    /// initialised. Callers start this task without awaiting it, so the exception thrown for an
    /// unknown name is not seen by them.
    /// </summary>
    async Task? InternalNavigate(string sourcePageTypeName, object? parameter = null)
    {
        logger.LogInformation("InternalNavigate called. SourcePageTypeName={SourcePageTypeName}", new object[]
        {
            sourcePageTypeName
        });
        // Course details (and the lessons page, which takes the same "course___appointment"
        // parameter) are served by LessonView; the course detail page name is prefixed to the
        // parameter with "___", e.g. parameter 7 becomes "Views.CourseDetailView___7".
        if (sourcePageTypeName == "Views.CourseDetailView" || sourcePageTypeName == "Views.NewLessonsView")
        {
            sourcePageTypeName = "Views.LessonView";
            parameter = $"Views.CourseDetailView___{parameter?.ToString()}";
        }
        
        // An unknown name reaches the else branch. A known name that is not an IPage is still
        // added, but without Init.
        if (PageFactories.TryGetValue(sourcePageTypeName, out Func<UserControl?> factory))
        {
            var newPage = factory();
            if (newPage is IPage page)
            {
                await page.Init(parameter);
            }
            
            if (NavigationHost.Children.LastOrDefault() is { } lastPage)
            {
                lastPage.IsEnabled = false;
            }
        
            OnBeforeNavigation?.Invoke(this, new NavigationEventArgs(NavigationDirection.Forward));
            NavigationHost.Children.Add(newPage);
            OnNavigation?.Invoke(this, new NavigationEventArgs(NavigationDirection.Forward));
        }
        else
        {
            throw new Exception($"Navigation aborted: {sourcePageTypeName} not found.");
        }
    }

    /// <summary>
    /// Reads the DataContext of the topmost page. It is null when the stack is empty or the context
    /// does not implement INavigationViewModel.
    /// </summary>
    public INavigationViewModel? CurrentViewModel =>
        (NavigationHost?.Children?.LastOrDefault() as UserControl)?.DataContext as INavigationViewModel;

    public async Task GoBack()
    {
        logger.LogInformation("GoBack called. NavigationStackCount={NavigationStackCount}", NavigationStackCount);
        try
        {
            if (NavigationHost.Children.LastOrDefault() is { } control)
            {
                // The last remaining page and a HomeView on top are never removed. A null stack
                // count compares as false here.
                if (NavigationStackCount > 1 && control is not HomeView)
                {
                    OnBeforeNavigation?.Invoke(this, new NavigationEventArgs(NavigationDirection.Backward));
                    NavigationHost.Children.Remove(control);
                
                    OnNavigation?.Invoke(this, new NavigationEventArgs(NavigationDirection.Backward));

                    // The revealed page was disabled when the page above it was pushed, so it is
                    // re-enabled here before its Reinit is awaited.
                    if (NavigationHost.Children.LastOrDefault() is { } revealedPage)
                    {
                        revealedPage.IsEnabled = true;
                        
                        if (revealedPage is IPage page)
                        {
                            await page.Reinit();
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure while going back resets navigation to a fresh stack that holds only the
            // home page.
            logger.LogError(ex, nameof(GoBack));
            NavigateTo("Views.HomeView");
        }
    }

    public void SwitchTo(string sourcePageTypeName, object? parameter = null)
    {
        // GoBack removes the top page synchronously before its first await, so the new page is
        // pushed in place of the old one. The revealed page's Reinit may still be running at that
        // point.
        GoBack();
        Navigate(sourcePageTypeName, parameter);
    }

    /// <summary>
    /// Compares by substring against the type name of the topmost control, after dropping the
    /// "Views." prefix. Because course detail pages are served by LessonView,
    /// "Views.CourseDetailView" is checked as "LessonView", and "Views.CourseView" is checked as
    /// "CourseView".
    /// </summary>
    public bool IsCurrentPage(string sourcePageTypeName) =>
        NavigationHost != null
        && NavigationHost.Children.Any()
        && NavigationHost.Children.Last().GetType().Name.Contains((sourcePageTypeName == "Views.CourseDetailView" ? "Views.LessonView" : sourcePageTypeName).Replace("Views.", ""));

    public void Navigate(string sourcePageTypeName, object parameter = null, bool forceDispatch = false)
    {
        #pragma warning disable CS4014 
        InternalNavigate(sourcePageTypeName, parameter);
        #pragma warning restore CS4014
    }

    public void Navigate(Type sourcePageType, object parameter, bool forceDispatch = false)
    {
        // Only string page names can be resolved through PageFactories.
        throw new NotSupportedException("Navigation by page type is not supported.");
    }

    public void NavigateTo(string sourcePageTypeName, bool forceDispatch = false)
    {
        // Clearing first makes the target page the only entry on the stack, so GoBack cannot leave
        // it afterwards.
        NavigationHost.Children.Clear();
        #pragma warning disable CS4014 
        InternalNavigate(sourcePageTypeName);
        #pragma warning restore CS4014
    }

    public void NavigateTo(string sourcePageTypeName, object parameter, bool forceDispatch = false)
    {
        NavigationHost.Children.Clear();
        #pragma warning disable CS4014 
        InternalNavigate(sourcePageTypeName, parameter);
        #pragma warning restore CS4014
    }

    public void RemoveFromBackStack(string sourcePageTypeName)
    {
        // Not supported in Avalonia.
    }

    /// <summary>
    /// The id is passed on as an int parameter without the width check used by the course-aware
    /// overload.
    /// </summary>
    public async void NavigateToStudent(Student student) => NavigateToStudent(student.id);

    public async void NavigateToStudent(int studentId)
    {
        var pageName = licenseService.IsStudentsPlusFeatureAvailable ? "Views.NewStudentsPage" : "Views.StudentView";
        Navigate(pageName, studentId);
    }

    public async void NavigateToStudent(string courseId, string studentId, string view = null)
    {
        // If either id fails to parse, nothing happens and no navigation takes place.
        if (int.TryParse(courseId, out var courseIdValue) && int.TryParse(studentId, out var studentIdValue))
        {
            NavigateToStudent(courseIdValue, studentIdValue, view);
        }
    }
    
    public async void NavigateToStudent(int courseId, int studentId, string view = null)
    {
        // The newer page is chosen only when the feature is licensed and the reported width is at
        // least 1100. Otherwise StudentView is used.
        var pageName = licenseService.IsStudentsPlusFeatureAvailable && applicationInfoService.GetWidth() >= 1100 ? "Views.NewStudentsPage" : "Views.StudentView";
        var parameter = string.Join("___", courseId.ToString(), studentId.ToString());
        if (!string.IsNullOrEmpty(view))
        {
            // For course 3, student 12 and view "grades", the parameter becomes "3___12___grades".
            // Without a view it is "3___12".
            parameter = string.Join("___", parameter, view);
        }

        Navigate(pageName, parameter);
    }

    public async void NavigateToStudent(Course course, Student student, string view = null)
    {
        // Without a course, the student-only overload is used and the parameter carries just the
        // student id.
        if (course != null)
        {
            NavigateToStudent(course.id, student.id, view);
        }
        else
        {
            NavigateToStudent(student);
        }
    }

    public async void NavigateToCourse(Course course, string view = null, bool switchTo = false) => NavigateToCourse(course.id, view, switchTo);

    public async void NavigateToCourse(int courseId, string view = null, bool switchTo = false)
    {
        var pageName = "Views.CourseView";
        var parameter = courseId.ToString();
        if (!string.IsNullOrEmpty(view))
        {
            // For course 5 with view "lessons", the parameter becomes "5___lessons".
            parameter = string.Join("___", parameter, view);
        }

        if (switchTo)
        {
            // SwitchTo replaces the current top page, while Navigate pushes the course page on top
            // of it.
            SwitchTo(pageName, parameter);
        }
        else
        {
            Navigate(pageName, parameter);
        }
    }

    /// <summary>
    /// Keys are the page names accepted by the navigation methods. Each call to a factory creates a
    /// fresh page instance. Several keys map to differently named controls, for example
    /// "Views.EditCourseView" to EditCourseControl.
    /// </summary>
    static readonly Dictionary<string, Func<UserControl?>> PageFactories = new()
    {
        { "Views.HomeView", () => new HomeView() },
        { "Views.CourseView", () => new CourseView() },
        { "Views.LicensingView", () => new LicensingView() },
        { "Views.GradingTreeView", () => new GradingTreeView() },
        { "Views.NewStudentsPage", () => new NewStudentsPage() },
        { "Views.LegacyStudentsView", () => new LegacyStudentsView() },
        { "Views.ImportStudentsView", () => new ImportStudentsView() },
        { "Views.NewCoursesPage", () => new NewCoursesPage() },
        { "Views.LessonView", () => new LessonView() },
        { "Views.EditStudentView", () => new EditStudentView() },
        { "Views.StudentView", () => new StudentView() },
        { "Views.EditCourseView", () => new EditCourseControl() },
        { "Views.OptionsView", () => new OptionsView() },
        { "Views.ScheduleView", () => new ScheduleView() },
        { "Views.ChecklistsView", () => new ChecklistsView() },
        { "Views.SettingsView", () => new SettingsView() },
        { "Views.EditSeatingPlanView", () => new EditSeatingPlanView() },
        { "Views.StudentInCourseGradesView", () => new StudentGradesView() },
        { "Views.SyncView", () => new SyncView() },
    };
}

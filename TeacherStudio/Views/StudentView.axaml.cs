/*
 * Shows one student, either on their own or within a course term, and picks the view model from
 * the navigation parameter. While loaded, it listens for messenger messages that switch student,
 * term or course, or step to the next or previous student, and each of these replaces the
 * DataContext. Before stepping to another student it saves any open remarks. Every size change
 * uses the portrait layout.
 */
using Avalonia.Input;
using ColorTextBlock.Avalonia;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio;
using TeacherStudio.Controls;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Services;
using TeacherStudio.ViewModels;
using ViewModels.Messages;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Interactivity;

namespace TeacherStudio.Views;

public partial class StudentView : ResponsiveUserControl, IPage
{
    /// <summary>
    /// Both properties read the same DataContext, so which one is non-null depends on which factory
    /// method built it.
    /// </summary>
    private StudentInCourseViewModel? StudentInCourse => DataContext as StudentInCourseViewModel;
    private StudentViewModel? Student => DataContext as StudentViewModel;

    private bool HasCourse => DataContext is StudentInCourseViewModel;
    /// <summary>
    /// Kept so that Reinit can rebuild the view model from the same parameter that Init received.
    /// </summary>
    private object? _navigationParameter;
    private Button? _flyoutButton;
    private int _selectedItemIndex = -1;
    /// <summary>
    /// Stays -1 until a term is known, and is carried over when a student is selected without a
    /// course.
    /// </summary>
    private int _selectedTermId = -1;

    public StudentView()
    {
        InitializeComponent();
    }

    public async Task Init(object? parameter)
    {
        _navigationParameter = parameter;
        InitNavigation();
    }

    public async Task Reinit()
    {
        var navService = IoC.GetService<INavigationService>();
        try
        {
            var dataSvc = IoC.GetService<IDataService>();
            // If the membership no longer exists, the page navigates back; otherwise the view
            // model is rebuilt. Any exception during the lookup also navigates back.
            var membership = dataSvc.GetCourseMembership(StudentInCourse.Membership.id);
            if (membership == null)
            {
                // the student is no longer in this course.
                navService.GoBack();
            }
            else
            {
                InitNavigation();
            }
        }
        catch (Exception ex)
        {
            await navService.GoBack();
        }
    }

    private void InitNavigation()
    {
        // For example, "12___345" becomes term 12 and student 345 with a course-scoped view model,
        // while "345" alone becomes student 345 with no course. Convert.ToInt32 throws on text
        // that is not a number.
        string[] parms = _navigationParameter.ToString().Split("___");
        int studentId = -1;
        if (parms.Length > 1)
        {
            _selectedTermId = Convert.ToInt32(parms[0]);
            studentId = Convert.ToInt32(parms[1]);
            DataContext =
                IoC.GetService<IRequestScopeFactory>().CreateStudentInCourse(studentId, _selectedTermId);
            return;
        }

        studentId = Convert.ToInt32(parms[0]);
        DataContext =
            IoC.GetService<IRequestScopeFactory>().CreateStudent(studentId);
    }

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        // Handlers are registered on load and all removed on unload, so only a loaded view reacts
        // to these messages.
        WeakReferenceMessenger.Default.Register<NextItemMessage>(this, (r, m) => { NextItemMessageReceived(m); });
        WeakReferenceMessenger.Default.Register<PreviousItemMessage>(this,
            (r, m) => { PreviousItemMessageReceived(m); });
        WeakReferenceMessenger.Default.Register<ShowSwitchContextUiMessage>(this, (r, m) =>
        {
            ShowSwitchContextUiMessageReceived(m);
        });
        WeakReferenceMessenger.Default.Register<SelectStudentMessage>(this, (r, m) =>
        {
            SelectStudentMessageReceived(m);
        });
        WeakReferenceMessenger.Default.Register<SelectStudentTermMessage>(this, (r, m) =>
        {
            SelectTermMessageReceived(m);
        });
    }

    private void SelectTermMessageReceived(SelectStudentTermMessage msg)
    {
        _selectedTermId = msg.NewTerm.id;
        // Rebuilds the DataContext for the current student, scoped to the newly chosen term.
        DataContext = IoC.GetService<IRequestScopeFactory>().CreateStudentInCourse(Student.Student.id, _selectedTermId);
    }

    private void ShowSwitchContextUiMessageReceived(ShowSwitchContextUiMessage m)
    {
        // show the Flyout control
        if (m.Button is Button)
        {
            _flyoutButton = m.Button as Button;
            // A new Flyout is created on every request, with a course chooser bound to the current
            // student view model.
            _flyoutButton.Flyout = new Flyout()
            {
                Content = new ChooseCourseView()
                {
                    DataContext = Student,
                }
            };

            // show it
            _flyoutButton.Flyout.ShowAt(_flyoutButton);
        }
    }

    private void SelectStudentMessageReceived(SelectStudentMessage msg)
    {
        // Hiding the flyout and then clearing its content drops the chooser's reference to the old
        // view model before the DataContext is replaced.
        _flyoutButton?.Flyout?.Hide();
        if (_flyoutButton?.Flyout is Flyout flyoutCtrl)
        {
            flyoutCtrl.Content = null;
        }

        // With no course in the message, the last term id is reused, which is -1 if no term was
        // ever chosen.
        if (msg.Course != null)
        {
            _selectedTermId = msg.Course.id;
        }
        DataContext =
            IoC.GetService<IRequestScopeFactory>()
                .CreateStudentInCourse(msg.Student.id, _selectedTermId);
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        WeakReferenceMessenger.Default.UnregisterAll(this);
    }

    private void PreviousItemMessageReceived(PreviousItemMessage message)
    {
        // Only a course-scoped view model has a course to step through, so a plain student view
        // ignores the message.
        if (StudentInCourse == null)
        {
            return;
        }

        if (StudentInCourse.Course.CanShowPreviousStudentCommand(Student))
        {
            // Pending remarks edits are saved first, while the current student's tabs are still
            // shown.
            this.BeforeSelectedItemChange(this, EventArgs.Empty);
            StudentInCourse.Course.ShowPreviousStudentCommand.Execute(Student);
        }
    }

    private void NextItemMessageReceived(NextItemMessage message)
    {
        if (StudentInCourse == null)
        {
            return;
        }

        if (StudentInCourse.Course.CanShowNextStudentCommand(Student))
        {
            this.BeforeSelectedItemChange(this, EventArgs.Empty);
            StudentInCourse.Course.ShowNextStudentCommand.Execute(Student);
        }
    }

    private void BeforeSelectedItemChange(object? sender, EventArgs e)
    {
        // Only the portrait layout is searched. Each tab that holds a RemarksView has its changes
        // saved.
        if (Content is StudentViewPortrait)
        {
            var ctrl = Content as StudentViewPortrait;
            foreach (var item in ctrl.StudentTabControl.Items)
            {
                var tabItem = item as TabItem;
                if (tabItem != null)
                {
                    var remarksCtrl = tabItem.Content as RemarksView;
                    if (remarksCtrl != null)
                    {
                        remarksCtrl.SaveRemarksChanges();
                    }
                }
            }
        }
    }

    protected override void SizeChangedToLandscape()
    {
        this.ChangeSizeToPortrait();
    }

    protected override void SizeChangedToWidescreen()
    {
        this.ChangeSizeToPortrait();
    }

    protected override void SizeChangedToPortrait()
    {
        this.ChangeSizeToPortrait();
    }

    private void ChangeSizeToPortrait()
    {
        // Content is replaced only when TrySwitchToView hands back a new control; landscape and
        // widescreen sizes also end up here.
        if (TrySwitchToView<StudentViewPortrait>(this.Content, out object newControl))
        {
            Content = newControl;
        }
    }
}

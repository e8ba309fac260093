/*
 * Copies the lesson plan's topic and description text from the view's editors into its view model.
 * It reads one pair of editor controls on iOS and another pair elsewhere. Writes happen when
 * either editor loses focus, when a SleepMessage arrives through the weak-reference messenger,
 * when the view unloads, and when navigation goes to the previous page. The messenger subscription
 * is made on load and dropped on unload.
 */
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio.ViewModels;
using DrateTo.ServiceInterfaces;
using System;

namespace TeacherStudio.Views;

public partial class LessonPlanningView : UserControl
{
    public LessonPlanningView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Direct cast of DataContext, so it throws if DataContext is another type and yields null when
    /// DataContext is null, which the null checks below rely on.
    /// </summary>
    public CourseAppointmentLessonPlanningViewModel LessonPlanning => (CourseAppointmentLessonPlanningViewModel)DataContext;

    protected override void OnLoaded(RoutedEventArgs e)
    {
        base.OnLoaded(e);
        WeakReferenceMessenger.Default.Register<SleepMessage>(this, (r, m) => SleepMessageReceived());
    }

    private void SleepMessageReceived()
    {
        SaveLessonPlanChanges();
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        // Drops the subscription made in OnLoaded so the messenger stops calling this view once it
        // leaves the tree.
        WeakReferenceMessenger.Default.UnregisterAll(this);
        SaveLessonPlanChanges();
    }

    private void LessonPlanningView_OnNavigation(object sender, NavigationEventArgs e)
    {
        // Only backward navigation saves; other directions leave the editor text unsaved.
        if (e.Direction == NavigationDirection.Previous)
        {
            SaveLessonPlanChanges();
        }
    }

    private void Description_LostFocus(object sender, RoutedEventArgs e)
    {
        if (LessonPlanning != null)
        {
            if (OperatingSystem.IsIOS())
            {
                SaveDescriptionNative();
            }
            else
            {
                SaveDescription();
            }
        }
    }

    private void Topic_LostFocus(object sender, RoutedEventArgs e)
    {
        if (LessonPlanning != null)
        {
            if (OperatingSystem.IsIOS())
            {
                SaveTopicNative();
            }
            else
            {
                SaveTopic();
            }
        }
    }

    public void SaveLessonPlanChanges()
    {
        // Unlike the focus handlers, this path also requires the view model's IsLoaded flag.
        if (LessonPlanning != null
            && LessonPlanning.IsLoaded)
        {
            if (OperatingSystem.IsIOS())
            {
                SaveTopicNative();
                SaveDescriptionNative();
            }
            else
            {
                SaveTopic();
                SaveDescription();
            }
        }
    }

    //Save the changes to the lessonPlan
    private void SaveDescription()
    {
        // Assigns only when the text differs, so an unchanged editor leaves the property
        // untouched.
        if (LessonPlanning.Description != PlanningEditorDefault.Text)
        {
            LessonPlanning.Description = PlanningEditorDefault.Text;
        }
    }

    private void SaveTopic()
    {
        if (LessonPlanning.Topic != TopicEntryDefault.Text)
        {
            LessonPlanning.Topic = TopicEntryDefault.Text;
        }
    }

    /// <summary>
    /// Same comparison as SaveDescription, but reads the iOS-specific editor.
    /// </summary>
    private void SaveDescriptionNative()
    {
        if (LessonPlanning.Description != PlanningEditorIos.Text)
        {
            LessonPlanning.Description = PlanningEditorIos.Text;
        }
    }

    private void SaveTopicNative()
    {
        if (LessonPlanning.Topic != TopicEntryIos.Text)
        {
            LessonPlanning.Topic = TopicEntryIos.Text;
        }
    }
}

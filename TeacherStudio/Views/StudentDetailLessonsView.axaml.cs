using System.Diagnostics.CodeAnalysis;

using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;

using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public class StudentDetailLessonsView : UserControl
{
    public StudentDetailLessonsView()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// The lessons are loaded when the view is first given its view model.
    /// </summary>
    protected override void OnDataContextChanged(EventArgs e)
    {
        base.OnDataContextChanged(e);
        if (DataContext is StudentDetailLessonsViewModel vm && vm.Lessons == null)
        {
            vm.LoadLessons();
        }
    }

    private void LessonGrid_Tapped(object? sender, TappedEventArgs e)
    {
        if (sender is Control ctrl && ctrl.DataContext is StudentDetailLessonViewModel vm)
        {
            vm.OpenLesson();
        }
    }

    [ExcludeFromCodeCoverage]
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
        }
    }
}

using System;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Layout;
using TeacherStudio.Converters;

namespace TeacherStudio.Controls;

/// <summary>
/// The grades to choose from, as a matrix of buttons that wraps at the control's width. Its data
/// context is the choosing view model; the items are its Grades (GradeToChooseViewModel): each
/// button shows DisplayGrade in GradeColor and runs ChooseGradeCommand.
/// </summary>
public class ChooseGradeMatrixControl : ItemsControl
{
    protected override Type StyleKeyOverride => typeof(ItemsControl);

    private static readonly StringToColorConverter ColorConverter = new();

    public ChooseGradeMatrixControl()
    {
        ItemsPanel = new FuncTemplate<Panel?>(() => new WrapPanel { Orientation = Orientation.Horizontal });
        ItemTemplate = new FuncDataTemplate<object>((_, _) =>
        {
            var button = new Button
            {
                Width = 50,
                Height = 50,
                Margin = new Avalonia.Thickness(2),
                Foreground = Avalonia.Media.Brushes.White,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center
            };
            button.Bind(ContentControl.ContentProperty, new Binding("DisplayGrade"));
            button.Bind(Button.CommandProperty, new Binding("ChooseGradeCommand"));
            button.Bind(BackgroundProperty, new Binding("GradeColor") { Converter = ColorConverter });
            return button;
        });
        this.Bind(ItemsSourceProperty, new Binding("Grades"));
    }
}

using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace TeacherStudio.Controls;

public class OverwriteGradeControl : UserControl
{
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
    internal ChooseGradeMatrixControl ChooseGradeMatrixControl;

    public OverwriteGradeControl()
    {
        this.InitializeComponent();
    }

    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
        {
            AvaloniaXamlLoader.Load(this);
        }
        ChooseGradeMatrixControl = this.FindControl<ChooseGradeMatrixControl>("ChooseGradeMatrixControl");
    }
}

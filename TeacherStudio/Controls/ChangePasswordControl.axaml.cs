using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;

namespace TeacherStudio.Controls;

public class ChangePasswordControl : UserControl
{
    public ChangePasswordControl()
    {
        InitializeComponent();
    }

    /// <summary>Initialize the Avalonia Designer, yes this is necessary.</summary>
    /// <param name="loadXaml">Load the XAML, this is a parameter to be AOT compatible.</param>
    [GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml) AvaloniaXamlLoader.Load(this);
    }
}

using System.Net.Http.Json;
using Avalonia;
using Avalonia.Animation;
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using Avalonia.Threading;
using TeacherStudio.ViewModels;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Interactivity;
using Avalonia.Controls.Shapes;
using Avalonia.Styling;
using ColorTextBlock.Avalonia;
using Avalonia.Media;
using Avalonia.Data;
using Avalonia.Media.Imaging;
using TeacherStudio.Extensions;

namespace TeacherStudio.Views;

public partial class GradingTreeView : UserControl
{
    /// <summary>
    /// Creates the grading tree view, whose layout is defined in its markup rather than built in
    /// code.
    /// </summary>
    public GradingTreeView()
    {
        // Loads the paired AXAML markup and builds the control tree, so any named elements
        // declared there can be used only after this call returns.
        InitializeComponent();
    }
} 

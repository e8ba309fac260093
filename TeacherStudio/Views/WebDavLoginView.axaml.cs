/*
 * Avalonia user control whose constructor only loads its markup-defined layout.
 */
using Avalonia.Controls;

namespace TeacherStudio.Views;

public partial class WebDavLoginView : UserControl
{
    public WebDavLoginView()
    {
        this.InitializeComponent();
    }
}

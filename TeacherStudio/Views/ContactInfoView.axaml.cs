/*
 * Avalonia user control whose constructor loads the layout declared in its markup.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System.Diagnostics.CodeAnalysis;

namespace TeacherStudio.Views;

public partial class ContactInfoView : UserControl
{
    public ContactInfoView()
    {
        InitializeComponent();
    }
}

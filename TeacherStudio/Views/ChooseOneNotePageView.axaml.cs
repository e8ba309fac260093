/*
 * Avalonia user control with no logic of its own; its constructor only builds its markup-defined
 * content.
 */
#nullable disable
using global::System;
using global::System.Collections;
using global::System.Collections.Generic;

namespace TeacherStudio.Views;

public partial class ChooseOneNotePageView : global::Avalonia.Controls.UserControl
{
    public ChooseOneNotePageView()
    {
        // Loads the markup; its declared child controls exist only after this call.
        InitializeComponent();
    }
}

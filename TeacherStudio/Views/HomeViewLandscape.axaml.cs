/*
 * Landscape layout of the home page; as an IPage, its Init ignores the parameter and only loads
 * the agenda.
 */
using System;
using System.Threading.Tasks;
using Avalonia.Interactivity;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Services;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Extensions;
using TeacherStudio.Services;

namespace TeacherStudio.Views;

public partial class HomeViewLandscape : global::Avalonia.Controls.UserControl, TeacherStudio.Services.IPage
{
    public HomeViewLandscape()
    {
            InitializeComponent();
    }

    

    public async System.Threading.Tasks.Task Init(object? parameter)
    {
        // The next Init waits for this load to finish.
        await AgendaView.Load();
            
    }
}

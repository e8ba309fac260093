/*
 * Binds the control to the options settings from the service container; whenever that view model
 * becomes the data context, it loads holidays and then picks the first selection.
 */
using System;
using Avalonia.Controls;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;

namespace TeacherStudio.Views
{
    public partial class ScheduleOptionsView : UserControl
    {
        public ScheduleOptionsView()
        {
            InitializeComponent();
            // Assigning the data context here raises OnDataContextChanged, which starts the
            // holiday load.
            DataContext = IoC.GetService<SettingsViewModel>().OptionsSettings;
        }

        private OptionsSettingsViewModel? Options => DataContext as OptionsSettingsViewModel;

        protected override async void OnDataContextChanged(EventArgs e)
        {
            base.OnDataContextChanged(e);

            // Skipped when the data context is null or another type.
            if (Options is not null)
            {
                await Options.LoadHolidays();
                // Runs only after loading finishes, so the selection is made from the loaded
                // holidays.
                Options.SetInitialSelectedHoliday();
            }
        }
    }
}

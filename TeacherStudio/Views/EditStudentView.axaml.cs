/*
 * Page for editing a student. Init turns an int parameter into a student-edit view model, built by
 * a factory taken from IoC, and sets it as DataContext. Each resize recomputes a bindable card
 * width.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using DrateTo.Common;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Services;

namespace TeacherStudio.Views
{
    public partial class EditStudentView : ResponsiveUserControl, IPage
    {
        private double _cardWidth;

        /// <summary>
        /// A direct property, so XAML bindings can read CardWidth and get change notifications.
        /// </summary>
        public static readonly DirectProperty<EditStudentView, double> CardWidthProperty = AvaloniaProperty.RegisterDirect<EditStudentView, double>(nameof(CardWidth), o => o.CardWidth);

        public double CardWidth
        {
            get => _cardWidth;
            private set => SetAndRaise(CardWidthProperty, ref _cardWidth, value);
        }

        public EditStudentView()
        {
            InitializeComponent();
        }

        private EditStudentViewModel EditStudent => DataContext as EditStudentViewModel;

        public async System.Threading.Tasks.Task Init(object parameter)
        {
            // Any non-int parameter leaves DataContext unchanged.
            if (parameter is int i)
            {
                DataContext = IoC.GetService<IRequestScopeFactory>().CreateStudentEdit(i);
            }
        }

        protected override void OnSizeChanged(SizeChangedEventArgs e)
        {
            base.OnSizeChanged(e);

            if (e.NewSize.Width.IsNaN()) return;

            // Width 300 gives 270, and 800 is capped at 500; widths below 50 are treated as 50, so
            // the result is never below 20.
            CardWidth = Math.Min(500, Math.Max(e.NewSize.Width, 50) - 30);
        }
    }
}

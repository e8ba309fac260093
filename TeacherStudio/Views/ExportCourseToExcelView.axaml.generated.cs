namespace TeacherStudio.Views
{
    using Avalonia;
    using Avalonia.Controls;
    using Avalonia.Input;
    using Avalonia.Media;
    using Avalonia.Markup.Xaml;
    using TeacherStudio.Extensions;
    
    public class ExportCourseToExcelView : UserControl
    {
        public ExportCourseToExcelView()
        {
            this.InitializeComponent();
        }
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void InitializeComponent(bool loadXaml = true)
        {
            if (loadXaml)
                global::Avalonia.Markup.Xaml.AvaloniaXamlLoader.Load(this);
            IncludeCourseBookCheckBox = this.FindControl<CheckBox>("IncludeCourseBookCheckBox");
            IncludeAttendanceCheckBox = this.FindControl<CheckBox>("IncludeAttendanceCheckBox");
            IncludeLessonPlanCheckBox = this.FindControl<CheckBox>("IncludeLessonPlanCheckBox");
            IncludeContactListCheckBox = this.FindControl<CheckBox>("IncludeContactListCheckBox");
            IncludeSeparateStudentsCheckBox = this.FindControl<CheckBox>("IncludeSeparateStudentsCheckBox");
            IncludeGradesOverviewCheckBox = this.FindControl<CheckBox>("IncludeGradesOverviewCheckBox");
            IncludeGradesAndCategoriesOverviewCheckBox = this.FindControl<CheckBox>("IncludeGradesAndCategoriesOverviewCheckBox");
            ExcelExportIncludeRealGradesCheckBox = this.FindControl<CheckBox>("ExcelExportIncludeRealGradesCheckBox");
            ExcelExportGradesAndCategoriesUseColorCheckBox = this.FindControl<CheckBox>("ExcelExportGradesAndCategoriesUseColorCheckBox");
        }
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox IncludeCourseBookCheckBox;
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox IncludeAttendanceCheckBox;
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox IncludeLessonPlanCheckBox;
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox IncludeContactListCheckBox;
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox IncludeSeparateStudentsCheckBox;
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox IncludeGradesOverviewCheckBox;
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox IncludeGradesAndCategoriesOverviewCheckBox;
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox ExcelExportIncludeRealGradesCheckBox;
        [System.CodeDom.Compiler.GeneratedCode("Avalonia.Generators.NameGenerator.InitializeComponentCodeGenerator", "11.3.8.0")]
        internal CheckBox ExcelExportGradesAndCategoriesUseColorCheckBox;
    }
}

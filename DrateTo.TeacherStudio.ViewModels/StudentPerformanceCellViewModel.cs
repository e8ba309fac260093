/*
 * Base view model for one cell of a student performance table. Init fixes the cell's type, text,
 * visibility and student, and virtual properties supply width, styling, interactivity and click
 * handling that derived cells override. The values depend on the cell type set in Init and, for
 * width, on which page the navigation service reports as current. The click command is created
 * lazily and routes to the virtual ClickedCommandExecute, which does nothing here.
 */
using Avalonia;
using Avalonia.Controls;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Localization;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class StudentPerformanceCellViewModel : ObservableRecipient
{
    readonly IFeatureFlagService _featureFlagService;
    readonly ITeacherStudioSettingsService _settingsService;
    readonly INavigationService _navigationService;
    
    protected StudentPerformanceCellType _type;
    string _displayName;
    StudentPerformanceViewModel _student;
    RelayCommand<object> _clickedCommand;

    public StudentPerformanceCellViewModel(
        IFeatureFlagService featureFlagService,
        ITeacherStudioSettingsService settingsService,
        INavigationService navigationService)
    {
        _featureFlagService = featureFlagService;
        _settingsService = settingsService;
        _navigationService = navigationService;
    }

    /// <summary>
    /// Writes the backing fields directly, without change notifications, so it must run before the
    /// view binds. A derived cell may set the type itself instead of calling this.
    /// </summary>
    public void Init(StudentPerformanceCellType type, string displayName, StudentPerformanceViewModel student, bool isVisible = true)
    {
        _type = type;
        _displayName = displayName;
        _isVisible = isVisible;
        _student = student;
    }

    protected IFeatureFlagService FeatureFlagService => _featureFlagService;
    
    public virtual Thickness BorderThickness => new Thickness();
    
    public virtual bool IsBold => false;

    public virtual string GradeColor => "#5C5B58";
    
    public virtual double Width
    {
        get
        {
            // On the courses page a grade cell gets 60 and every other type gets 50. On any other
            // page every type gets 50.
            if (_navigationService.IsCurrentPage("Views.NewCoursesPage"))
            {
                switch (_type)
                {
                    case StudentPerformanceCellType.Name: return 50;
                    case StudentPerformanceCellType.Attendance: return 50;
                    case StudentPerformanceCellType.Grade: return 60;
                    case StudentPerformanceCellType.RemarkStatus: return 50;
                    default: return 50;
                }
            }

            return 50;
        }
    }

    public virtual bool IsInteractive
    {
        get
        {
            // Only grade cells report as interactive; every other type, including unlisted ones,
            // falls to false.
            switch (_type)
            {
                case StudentPerformanceCellType.Name: return false;
                case StudentPerformanceCellType.Attendance: return false;
                case StudentPerformanceCellType.Grade: return true;
                case StudentPerformanceCellType.RemarkStatus: return false;
                default: return false;
            }
        }
    }
    
    public virtual string DisplayName => _displayName;
    
    public ResourcesInstance LocalizedResources => ResourcesInstance.Instance;
    
    bool _isVisible = true;
    public virtual bool IsVisible => _isVisible;

    /// <summary>
    /// True for cells that can be edited by clicking them; the view then shows them as a button.
    /// </summary>
    public virtual bool IsEditMode => false;

    public StudentPerformanceCellType Type => _type;
    
    public StudentPerformanceViewModel Student { get => _student; set => SetProperty(ref _student, value); }
    
    /// <summary>
    /// Created on first access and reused afterwards, so the view always binds the same command
    /// instance.
    /// </summary>
    public RelayCommand<object> ClickedCommand => _clickedCommand ?? (_clickedCommand = new RelayCommand<object>(ClickedCommandExecute));

    /// <summary>
    /// Hook for derived cells; the base cell ignores clicks.
    /// </summary>
    protected virtual async void ClickedCommandExecute(object frameworkElement)
    {
    }
}

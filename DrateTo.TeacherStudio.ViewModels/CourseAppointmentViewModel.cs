/*
 * Backs the lesson page of a course: it lists the course's lessons, tracks the selected one, and
 * owns the four facet view models that show it. Init parses the navigation string, loads the
 * course and lesson, and creates the facets for them. GetItems supplies the course's lessons in
 * date order, and SetInitialSelectedItem selects the lesson named in the navigation string. On a
 * selection change, UpdateSelectedItem stores the new lesson, drops the cached
 * AppointmentViewModel, refreshes the header and calls CallSelectedItemChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DrateTo.ServiceInterfaces;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

/// <summary>
/// The lesson page (LessonView): the lessons of one course as items, the selected lesson shown in
/// the facets attendances, grading, lesson planning (with OneNote) and preparations.
/// Created by IRequestScopeFactory.CreateFacetteList with "Views.CourseDetailView___course___appointment".
/// </summary>
public class CourseAppointmentViewModel(
    IDataService dataService,
    INavigationService navigationService,
    IRequestScopeFactory requestScopeFactory,
    IDispatcherService dispatcherService,
    ICommandService commandService)
    : FacetteListViewModel(dataService, navigationService, requestScopeFactory, dispatcherService, commandService)
{
    private Course? _course;
    private Appointment? _appointment;
    private AppointmentViewModel? _appointmentViewModel;
    private List<FacetteItemViewModel>? _facettes;

    public override void Init(string navigationParams)
    {
        base.Init(navigationParams);

        // For example, "Views.CourseDetailView___12___345" gives course id 12 and lesson id 345;
        // fewer than three parts throws IndexOutOfRangeException, and a non-numeric id makes
        // int.Parse throw FormatException.
        var parts = navigationParams.Split("___");
        _course = DataService.GetCourse(int.Parse(parts[1]));
        _appointment = DataService.GetAppointment(int.Parse(parts[2]));

        // Every facet receives the course and lesson from the navigation string, so Init must
        // finish before Facettes is read.
        Attendances = RequestScopeFactory.CreateCourseAppointmentAttendances(_course, _appointment);
        Grades = RequestScopeFactory.CreateCourseAppointmentGrading(_course, _appointment);
        LessonPlanning = RequestScopeFactory.CreateCourseAppointmentLessonPlanning(_course, _appointment);
        Preparations = RequestScopeFactory.CreateCourseAppointmentPreparations(_course, _appointment);
    }

    public override Course? Course => _course;

    /// <summary>
    /// Built on first read for the current lesson; UpdateSelectedItem sets it back to null, so the
    /// next read builds one for the new lesson.
    /// </summary>
    public AppointmentViewModel Appointment =>
        _appointmentViewModel ??= RequestScopeFactory.CreateAppointment(_course!, _appointment!);

    public CourseAppointmentAttendancesViewModel Attendances { get; private set; } = null!;

    public CourseAppointmentGradingViewModel Grades { get; private set; } = null!;

    public CourseAppointmentLessonPlanningViewModel LessonPlanning { get; private set; } = null!;

    public CourseAppointmentPreparationsViewModel Preparations { get; private set; } = null!;

    public override string Title => _course?.title ?? string.Empty;

    public override string Subtitle => _appointment?.GetDisplayDateString() ?? string.Empty;

    public override string Color => _course?.courseColor ?? string.Empty;

    /// <summary>
    /// Built once; the grading facet takes part only when it is a facet itself.
    /// </summary>
    public override List<FacetteItemViewModel> Facettes
    {
        get
        {
            if (_facettes == null)
            {
                // The list order, attendances, grading, lesson planning and then preparations, is
                // the order of the facets on the page.
                _facettes = new List<FacetteItemViewModel> { Attendances };
                if (Grades is FacetteItemViewModel grading) _facettes.Add(grading);
                _facettes.Add(LessonPlanning);
                _facettes.Add(Preparations);
            }

            return _facettes;
        }
    }

    /// <summary>
    /// The lessons of the course in date order.
    /// </summary>
    protected override Task<List<Model>> GetItems()
    {
        // The query runs on a worker thread; OrderBy is stable, so lessons with the same
        // FirstDayWithTime keep the data service's order.
        return Task.Run(() => DataService.GetAppointments(_course!)
            .OrderBy(appointment => appointment.FirstDayWithTime)
            .Cast<Model>()
            .ToList());
    }

    protected override void SetInitialSelectedItem()
    {
        // Selects nothing when Items is null or the lesson from the navigation string is not among
        // the items.
        SelectedItem = Items?.FirstOrDefault(item => item.id == _appointment?.id);
    }

    protected override void UpdateSelectedItem(Model? selectedItem)
    {
        // Reselecting the current lesson returns early, so the header and the appointment view
        // model are not rebuilt.
        if (selectedItem is not Appointment appointment || appointment.id == _appointment?.id) return;

        // The list's instance is stored as it is here; the facets each reread the lesson from the
        // data service.
        _appointment = appointment;
        _appointmentViewModel = null;
        OnPropertyChanged(nameof(Appointment));
        UpdateHeader();
        CallSelectedItemChanged();
    }
}

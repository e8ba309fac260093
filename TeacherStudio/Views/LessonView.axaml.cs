/*
 * Hosts a lesson page whose data context is a facette list view model built from the navigation
 * parameter. Init creates that model, loads its items and facettes and, for course appointments,
 * selects the appointment's item. Reinit navigates back once that appointment no longer exists.
 * While loaded, the view passes next and previous messenger messages to the model's commands and
 * saves lesson-plan edits before the selected item changes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Avalonia.Controls;
using Avalonia.Interactivity;
using CommunityToolkit.Mvvm.Messaging;
using DrateTo.TeacherStudio;
using DrateTo.TeacherStudio.Models;
using DrateTo.TeacherStudio.ServiceInterfaces;
using DrateTo.TeacherStudio.ViewModels;
using TeacherStudio.Controls;
using TeacherStudio.Services;
using TeacherStudio.ViewModels;

namespace TeacherStudio.Views
{
    public partial class LessonView : ResponsiveUserControl, IPage
    {
        public LessonView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null whenever DataContext is not a FacetteListViewModel; the handlers below assume Init
        /// has already assigned it.
        /// </summary>
        private FacetteListViewModel FacetteList { get { return DataContext as FacetteListViewModel; } }

        /// <summary>
        /// Tab index opened on the portrait layout; stays 0 when the model reports -1.
        /// </summary>
        private int _initialTab = 0;

        public async Task Init(object parameter)
        {
            DataContext = IoC.GetService<IRequestScopeFactory>().CreateFacetteList(parameter.ToString());
            if (FacetteList.InitialTab != -1)
            {
                _initialTab = FacetteList.InitialTab;
            }

            // The index is reset to 0 before loading, so LoadItems is always called with false
            // here.
            _selectedItemIndex = 0;
            await FacetteList.LoadItems(_selectedItemIndex == -1);

            // With the index at 0 this passes only when the list has at least one item: a Count of
            // 3 passes, while a Count of 0 skips facette loading and selection.
            if (_selectedItemIndex != -1 && FacetteList.Items.Count >= _selectedItemIndex && _selectedItemIndex < FacetteList.Items.Count)
            {
                foreach (var facette in FacetteList.Facettes)
                {
                    await facette.LoadAsync();
                }

                if (FacetteList is CourseAppointmentViewModel courseAppointment)
                {
                    int appointmentId = courseAppointment.Appointment.Appointment.id;
                    // Single throws unless exactly one loaded item has the appointment's id.
                    FacetteList.SelectedItem =
                        FacetteList.Items.Single(x => x.id == appointmentId);
                }
            }
        }

        public Task Reinit()
        {
            if (FacetteList is CourseAppointmentViewModel courseAppointment)
            {
                int appointmentId = courseAppointment.Appointment.Appointment.id;
                // A null lookup means the data service no longer has the appointment, so the page
                // navigates back instead of showing it.
                if (IoC.GetService<IDataService>().GetAppointment(appointmentId) == null)
                {
                    IoC.GetService<INavigationService>().GoBack();
                }
            }

            return Task.CompletedTask;
        }

        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);
            // These subscriptions are paired with OnUnloaded, and all of them need FacetteList to
            // be set, so Init must run before the view loads.
            FacetteList.BeforeSelectedItemChange += FacetteListOnBeforeSelectedItemChange;
            FacetteList.SelectedItemChanged += FacetteList_SelectedItemChanged;
            WeakReferenceMessenger.Default
                .Register<NextItemMessage>(this, (r, m) => NextItemMessageReceived(m));
            WeakReferenceMessenger.Default
                .Register<PreviousItemMessage>(this, (r, m) => PreviousItemMessageReceived(m));
        }

        protected override void OnUnloaded(RoutedEventArgs e)
        {
            base.OnUnloaded(e);
            FacetteList.BeforeSelectedItemChange -= FacetteListOnBeforeSelectedItemChange;
            FacetteList.SelectedItemChanged -= FacetteList_SelectedItemChanged;
            // Removes both message registrations made in OnLoaded at once.
            WeakReferenceMessenger.Default.UnregisterAll(this);
        }

        private void PreviousItemMessageReceived(PreviousItemMessage message)
        {
            // When the command cannot execute, the message is ignored.
            if (FacetteList.PreviousItemCommand.CanExecute(null))
            {
                FacetteList.PreviousItemCommand.Execute(null);
            }
        }

        private void NextItemMessageReceived(NextItemMessage message)
        {
            if (FacetteList.NextItemCommand.CanExecute(null))
            {
                FacetteList.NextItemCommand.Execute(null);
            }
        }

        private int _selectedItemIndex = -1;

        /// <summary>
        /// Keeps the last selected index the model reports; Init resets it to 0.
        /// </summary>
        private void FacetteList_SelectedItemChanged(object sender, EventArgs e)
        {
            _selectedItemIndex = FacetteList.SelectedItemIndex;
        }

        private void FacetteListOnBeforeSelectedItemChange(object sender, EventArgs e)
        {
            // Only the portrait layout is inspected; each planning tab saves its lesson plan
            // before the selection moves to another item.
            if (Content is LessonViewPortrait portraitView)
            {
                foreach (var item in portraitView.LessonTabControl.Items)
                {
                    if (item is TabItem tabItem)
                    {
                        if (tabItem.Content is LessonPlanningView planningView)
                        {
                            planningView.SaveLessonPlanChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Landscape, widescreen and portrait sizes all use the portrait layout.
        /// </summary>
        protected override void SizeChangedToLandscape()
        {
            OpenPortraitView();
        }

        protected override void SizeChangedToWidescreen()
        {
            OpenPortraitView();
        }

        protected override void SizeChangedToPortrait()
        {
            OpenPortraitView();
        }

        private void OpenPortraitView()
        {
            // Content is replaced only when TrySwitchToView yields new content, so the initial tab
            // is applied to each newly built portrait view.
            if (TrySwitchToView<LessonViewPortrait>(Content, out var newContent))
            {
                Content = newContent;

                if (_initialTab > 0)
                {
                    if (newContent is LessonViewPortrait lessonViewPortrait)
                    {
                        lessonViewPortrait.LessonTabControl.SelectedIndex = _initialTab;
                    }
                }
            }
        }
    }
}

/*
 * Keeps a notebook's sections as one flat observable list, where each entry's Level marks how
 * deeply it is nested. Init fills the list with top-level entries at level 0: plain sections
 * first, then section groups. Each entry is built through the request scope factory with this view
 * model as its parent. ExpandSection and CollapseSection then insert or remove entries in place,
 * next to the section being toggled, and both rely on list order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels;

public class OneNoteNotebookViewModel : ObservableObject
{
    private IRequestScopeFactory _requestScopeFactory;
    private Notebook _notebook;
    private ObservableCollection<OneNoteSectionViewModel> _sections;

    public OneNoteNotebookViewModel(IRequestScopeFactory requestScopeFactory)
    {
        _requestScopeFactory = requestScopeFactory;
        _sections = new ObservableCollection<OneNoteSectionViewModel>();
    }

    public void Init(Notebook notebook)
    {
        _notebook = notebook;

        var allSections = new List<OneNoteSectionViewModel>();
        // adds normal sections first
        allSections.AddRange(notebook.Sections.Select(section => _requestScopeFactory.CreateSection(this, section, 0)));

        // adds section groups slightly differently
        allSections.AddRange(notebook.SectionGroups.Select(sectionGroup => _requestScopeFactory.CreateSection(this, sectionGroup, 0)));

        // The field is assigned directly, not through the Sections setter, so no property-change
        // notification is raised here.
        _sections = new ObservableCollection<OneNoteSectionViewModel>(allSections.Select(section => section));
    }

    /// <summary>
    /// These properties read _notebook directly, so Init must run before any of them is read.
    /// </summary>
    public bool IsSiteNotebook => _notebook.IsSiteNotebook;
    public string? SiteId => _notebook.SiteId;
    public bool IsTeamsNotebook => _notebook.IsTeamsNotebook;
    public string? TeamsId => _notebook.TeamsId;
    public string DisplayName => _notebook.DisplayName;
    public string Id => _notebook.Id;


    public ObservableCollection<OneNoteSectionViewModel> Sections
    {
        get => _sections;
        set => SetProperty(ref _sections, value);
    }

    public void ExpandSection(string sectionId)
    {
        var currentSection = _sections.Single(section_ => section_.Id == sectionId);
        if (currentSection != null)
        {
            // Direct children go into the slots just below the parent: with the parent at index 2,
            // children A and B land at 3 and 4.
            var position = _sections.IndexOf(currentSection);
            var isLast = position == _sections.Count - 1;
            foreach (var section in currentSection.Sections)
            {
                position += 1;
                if (isLast)
                    _sections.Add(section);
                else
                    _sections.Insert(position, section);
            }
        }
    }

    public void CollapseSection(string sectionId)
    {
        var currentSection = _sections.Single(section_ => section_.Id == sectionId);
        if (currentSection != null)
        {
            var allChildren = new List<OneNoteSectionViewModel>();
            // Scans forward from the entry after the parent and stops at the first entry whose
            // level is not deeper. For example, a level-0 parent followed by levels 1, 2 and 0
            // loses the two deeper entries.
            var index = _sections.IndexOf(currentSection);
            for (var i = index + 1; i < _sections.Count; i++)
            {
                if (_sections[i].Level <= currentSection.Level)
                    break;

                allChildren.Add(_sections[i]);
            }

            // Removal waits until the scan is finished, so the loop above never indexes into a
            // list that is shrinking.
            foreach (var child in allChildren)
            {
                _sections.Remove(child);
            }
        }
    }
}

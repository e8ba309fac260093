/*
 * Contract for a master-detail list that loads, searches and sorts its items asynchronously and
 * filters them. It also moves the selection forward or back and supports multi-selection with
 * deletion of the selected items. It raises property change notifications. Flags tell a view which
 * of filtering, sorting, searching and multi-selection apply.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using DrateTo.TeacherStudio.ServiceInterfaces;

namespace DrateTo.TeacherStudio.ViewModels
{
    public interface IMasterDetail : INotifyPropertyChanged
    {
        Task LoadItems();

        Task Search(string queryText);

        Task Sort();
        
        ObservableCollection<ItemFilterViewModel> Filters { get; set; }

        ItemFilterViewModel SelectedFilter { get; set; }

        void SelectNextItem();

        void SelectPreviousItem();

        ListViewSelectionMode ListViewSelectionMode { get; set; }

        string SelectionModeButtonText { get; }
        
        RelayCommand ToggleSelectionCommand { get; }

        bool IsMultiSelectionActive { get; }

        /// <summary>
        /// Items are typed as object, so each implementation decides how to treat what it receives.
        /// </summary>
        void AddItemsToMultiSelection(IList<object> items);

        void RemoveItemsFromMultiSelection(IList<object> items);

        RelayCommand DeleteSelectedItemsCommand { get; }

        bool IsFilteringAvailable { get; }

        bool IsSortingAvailable { get; }

        bool IsSearchingAvailable { get; }

        bool IsMultiselectionAvailable { get; }

        RelayCommand AddItemCommand { get; }

        void AddItem(object item);

        ISorting Sorting { get; }

        /// <summary>
        /// Detail exposes only Update, so the master can refresh it without knowing its concrete
        /// type.
        /// </summary>
        IDetail Detail { get; }
    }
}

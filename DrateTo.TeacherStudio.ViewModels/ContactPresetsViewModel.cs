/*
 * Supplies a fixed list of five localized contact-name presets, created once in the constructor
 * and exposed as an observable collection that views can bind to.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.Localization;

namespace DrateTo.TeacherStudio.ViewModels
{
	public class ContactPresetsViewModel : ObservableObject
	{
		public ObservableCollection<string> _items;

		public ContactPresetsViewModel()
		{
			Items = new ObservableCollection<string>(new[] { Resources.ContactPresetParents, Resources.ContactPresetStudent, Resources.ContactPresetFather, Resources.ContactPresetMother, Resources.ContactPresetFurther });
		}

		public ObservableCollection<string> Items
		{
			get => _items;
			private set => SetProperty(ref _items, value);
		}
	}
}

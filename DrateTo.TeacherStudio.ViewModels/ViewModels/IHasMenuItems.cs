/*
 * Interface for menu item view models; its default implementation returns null.
 */
using DrateTo.TeacherStudio.ViewModels;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ViewModels
{
	public interface IHasMenuItems
    {
		List<MenuItemViewModel> GetMenuItems()
		{
			return null;
		}
    }
}

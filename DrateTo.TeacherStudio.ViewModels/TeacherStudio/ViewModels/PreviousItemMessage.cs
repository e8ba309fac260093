using CommunityToolkit.Mvvm.ComponentModel;
using DrateTo.TeacherStudio.ViewModels;
using System.Runtime.CompilerServices;

namespace TeacherStudio.ViewModels
{
    // A message published when the user wants to advance to the previous item in a navigation scope.
	public class PreviousItemMessage : MessageBase
	{

    }
}

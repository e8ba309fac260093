/*
 * Swaps the page's Content between LegacyStudentsView and NewStudentsView as its size class
 * changes: landscape and widescreen choose by device idiom (phones get the legacy view), while
 * portrait always tries the legacy view. Init stores the navigation parameter for the first view
 * switch that follows.
 */
using Avalonia.Controls;

using CommunityToolkit.Mvvm.Messaging;

using Microsoft.Maui.Devices;

using TeacherStudio.Controls;
using TeacherStudio.Services;
using TeacherStudio.ViewModels;

namespace TeacherStudio.Views;

public partial class NewStudentsPage : ResponsiveUserControl, IPage
{
	private string? _navigationParams;
	private bool _firstNavigation;

	public NewStudentsPage()
  {
    InitializeComponent();
  }

	public async Task Init(object parameter)
	{
		// Any non-string parameter is stored as null.
		_navigationParams = parameter as string;
		_firstNavigation=true;
	}

	private void TrySwitchToDeviceView()
	{
		if (Microsoft.Maui.Devices.DeviceInfo.Current.Idiom == DeviceIdiom.Phone)
		{
			if (this.TrySwitchToView<LegacyStudentsView>(Content, out object? view))
			{
				Content = view;
				InitNavigation(view);
			}

			return;
		}

		if (this.TrySwitchToView<NewStudentsView>(Content, out object? newView))
		{
			Content = newView;
			InitNavigation(newView);
		}
	}

	protected override void SizeChangedToLandscape()
	{
		TrySwitchToDeviceView();
	}

	private async Task InitNavigation(object? content)
	{
		if (_firstNavigation)
		{
			if (content is NewStudentsView newView)
			{
				await newView.Init(_navigationParams);
			}
		}

		// Cleared even for the legacy view, so the parameter reaches NewStudentsView at most once
		// per Init.
		_firstNavigation = false;
	}

	protected override void SizeChangedToWidescreen()
	{
		TrySwitchToDeviceView();
	}

	protected override void SizeChangedToPortrait()
	{
		if (this.TrySwitchToView<LegacyStudentsView>(Content, out object? view))
		{
			Content = view;
		}
	}
}

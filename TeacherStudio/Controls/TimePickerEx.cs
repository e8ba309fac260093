using System;
using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Time picker that exposes Popup Open/Close events, like DatePickerEx.
/// </summary>
public class TimePickerEx : Avalonia.Controls.TimePicker {
	protected override Type StyleKeyOverride => typeof(Avalonia.Controls.TimePicker);

	public event EventHandler<EventArgs> Opened;
	public event EventHandler<EventArgs> Closed;

	protected override void OnApplyTemplate(Avalonia.Controls.Primitives.TemplateAppliedEventArgs e) {
		base.OnApplyTemplate(e);

		var popup = e.NameScope.Find<Avalonia.Controls.Primitives.Popup>("PART_Popup");
		if (popup != null) {
			popup.Opened -= PopupOnOpened;
			popup.Closed -= PopupOnClosed;
			popup.Opened += PopupOnOpened;
			popup.Closed += PopupOnClosed;
		}
	}

	private void PopupOnOpened(object sender, EventArgs e) {
		Opened?.Invoke(this, e);
	}

	private void PopupOnClosed(object sender, EventArgs e) {
		Closed?.Invoke(this, e);
	}
}

/*
 * Re-raises the template popup's Opened and Closed events as this date picker's own events, with
 * the picker as sender.
 */
using System;
using Avalonia.Controls;

namespace TeacherStudio.Controls;

/// <summary>
/// Custom date picker that exposes Popup Open/Close events.
/// </summary>
public class DatePickerEx : Avalonia.Controls.DatePicker {
	/// <summary>
	/// Keeps the base DatePicker style and template, which supply PART_Popup.
	/// </summary>
	protected override Type StyleKeyOverride => typeof(Avalonia.Controls.DatePicker);

	public event EventHandler<EventArgs> Opened;
	public event EventHandler<EventArgs> Closed;

	protected override void OnApplyTemplate(Avalonia.Controls.Primitives.TemplateAppliedEventArgs e) {
		base.OnApplyTemplate(e);

		var popup = e.NameScope.Find<Avalonia.Controls.Primitives.Popup>("PART_Popup");
		if (popup != null) {
			// Detaching first avoids duplicate handlers if the template is applied again with the
			// same popup.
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

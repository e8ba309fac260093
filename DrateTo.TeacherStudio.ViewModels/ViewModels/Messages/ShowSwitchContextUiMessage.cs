/*
 * Message carrying a button as an untyped object, settable after construction.
 */
namespace ViewModels.Messages
{
	public class ShowSwitchContextUiMessage
	{
		public ShowSwitchContextUiMessage(object button)
		{
			Button = button;
		}

		public object Button { get; set; }
	}
}

/*
 * Empty message class derived from ObservableObject; it carries no payload.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace ViewModels.Messages
{
    public class PinStateChangedMessage : ObservableObject
    {
    }
}

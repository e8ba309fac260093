/*
 * Moves work onto the Avalonia UI thread: BeginInvoke posts an action and returns at once, while
 * Invoke awaits an async function run there.
 */
using Avalonia.Threading;
using DrateTo.ServiceInterfaces;
using System;
using System.Threading.Tasks;

public class AvaloniaDispatcherService : IDispatcherService
{
	public void BeginInvoke(Action a, bool checkAccess = true)
	{
		Dispatcher.UIThread.Post(a, DispatcherPriority.Default);
	}

	public void Init() { }

	public async Task<T> Invoke<T>(Func<Task<T>> func)
	{
		return await Dispatcher.UIThread.InvokeAsync(func);
	}
}

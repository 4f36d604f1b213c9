using System.Runtime.ExceptionServices;

namespace Tests;

/// <summary>
/// Runs a test body on a new STA thread, as controls and the mouse cursor need, and rethrows
/// what it threw.
/// </summary>
internal static class StaThread
{
	public static void Run(Action body)
	{
		Exception? error = null;
		var thread = new Thread(() =>
		{
			try
			{
				body();
			}
			catch (Exception e)
			{
				error = e;
			}
		});
		thread.SetApartmentState(ApartmentState.STA);
		thread.Start();
		thread.Join();

		if (error != null)
			ExceptionDispatchInfo.Capture(error).Throw();
	}
}

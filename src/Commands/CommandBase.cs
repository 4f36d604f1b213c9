using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace PRILEVIA.NextExtension.Windows.Commands
{
	/// <summary>
	/// Base of the commands that BaseModel creates and refreshes.
	/// </summary>
	public abstract class CommandBase : ICommand
	{
		public event EventHandler? CanExecuteChanged;

		/// <summary>
		/// The thread CanExecuteChanged is raised on; null raises it on the caller's thread.
		/// </summary>
		public Dispatcher? Dispatcher { get; set; }

		public abstract bool CanExecute(object? parameter);

		public abstract void Execute(object? parameter);

		public void RaiseCanExecuteChanged()
		{
			if (Dispatcher != null && !Dispatcher.CheckAccess())
				Dispatcher.InvokeAsync(RaiseCanExecuteChanged);
			else
				CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}

using System;
using System.Threading.Tasks;

namespace PRILEVIA.NextExtension.Windows.Commands
{
	public class AsyncCommand : CommandBase
	{
		private readonly Func<Task> _executeMethod;
		private readonly Func<bool> _canExecuteMethod;
		private readonly Action<Exception>? _exceptionCallback;

		public AsyncCommand(Func<Task> executeMethod, Func<bool> canExecuteMethod, Action<Exception>? exceptionCallback)
		{
			_executeMethod = executeMethod;
			_canExecuteMethod = canExecuteMethod;
			_exceptionCallback = exceptionCallback;
		}

		public override bool CanExecute(object? parameter)
		{
			return _canExecuteMethod();
		}

		/// <summary>
		/// A failure of the task goes to the exception callback; without one it is rethrown on the
		/// caller's synchronization context.
		/// </summary>
		public override async void Execute(object? parameter)
		{
			try
			{
				await _executeMethod();
			}
			catch (Exception e) when (_exceptionCallback != null)
			{
				_exceptionCallback(e);
			}
		}
	}
}

/*
 * Command that runs a parameterless action and asks a parameterless predicate whether it may run.
 * It ignores the parameter in both calls.
 */
using System;

namespace PRILEVIA.NextExtension.Windows.Commands
{
	public class Command : CommandBase
	{
		private readonly Action _executeMethod;
		private readonly Func<bool> _canExecuteMethod;

		public Command(Action executeMethod, Func<bool> canExecuteMethod)
		{
			_executeMethod = executeMethod;
			_canExecuteMethod = canExecuteMethod;
		}

		public override bool CanExecute(object? parameter)
		{
			return _canExecuteMethod();
		}

		public override void Execute(object? parameter)
		{
			_executeMethod();
		}
	}
}

using System;
using PRILEVIA.NextExtension.Windows.ValueConverters;

namespace PRILEVIA.NextExtension.Windows.Commands
{
	/// <summary>
	/// The command parameter is brought to T as converters bring their arguments, so a string
	/// written in markup reaches a typed method. A parameter that cannot be brought to T gives
	/// CanExecute false, and Execute does nothing.
	/// </summary>
	public class Command<T> : CommandBase
	{
		private readonly Action<T> _executeMethod;
		private readonly Func<T, bool> _canExecuteMethod;

		public Command(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
		{
			_executeMethod = executeMethod;
			_canExecuteMethod = canExecuteMethod;
		}

		public override bool CanExecute(object? parameter)
		{
			var argument = ValueConverterHelper.TryConvert<T>(parameter, out var success);
			return success && _canExecuteMethod(argument);
		}

		public override void Execute(object? parameter)
		{
			var argument = ValueConverterHelper.TryConvert<T>(parameter, out var success);
			if (success)
				_executeMethod(argument);
		}
	}
}

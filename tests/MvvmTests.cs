/*
 * Tests BaseModel through a small model whose Command depends on Value and whose Twice is
 * calculated from Value. It covers change notification, thread checks, and the asynchronous and
 * typed commands.
 */
using PRILEVIA.NextExtension.Windows.Commands;
using PRILEVIA.NextExtension.Windows.Mvvm;
using Xunit;

namespace Tests;

public class MvvmTests
{
	private class Model : BaseModel
	{
		private int _value;

		public Model()
		{
			// Registering on nameof(Value) makes a change of Value raise this command's
			// CanExecuteChanged.
			Command = CreateAndRegisterCommand(() => { }, () => Value > 0, nameof(Value));
		}

		public int Value
		{
			get => _value;
			set => SetProperty(ref _value, value);
		}

		// Two attributes on one property, as AllowMultiple permits.
		[CalculatedProperty(nameof(Value))]
		[CalculatedProperty(nameof(Command))]
		public int Twice => Value * 2;

		public Command Command { get; }
	}

	[BaseModel.MultiThreaded]
	private class SharedModel : Model
	{
	}

	[Fact]
	public void BaseModel_RaisesThePropertyItsDependantsAndItsCommands()
	{
		var model = new Model();
		var raised = new List<string?>();
		var canExecuteChanged = 0;
		model.PropertyChanged += (_, e) => raised.Add(e.PropertyName);
		model.Command.CanExecuteChanged += (_, _) => canExecuteChanged++;

		model.Value = 1;
		model.Value = 1;

		// The second assignment repeats the value and raises nothing, so Value and Twice appear
		// once each and CanExecuteChanged fires once.
		Assert.Equal(new[] { "Value", "Twice" }, raised);
		Assert.Equal(1, canExecuteChanged);
		Assert.True(model.Command.CanExecute(null));
	}

	[Fact]
	public void BaseModel_ForbidsChangesFromAnotherThreadUnlessMultiThreaded()
	{
		var model = new Model();
		var shared = new SharedModel();

		// The set from another thread throws, so Value stays 0; SharedModel's MultiThreaded
		// attribute lets the same set through.
		Assert.Throws<InvalidOperationException>(() => StaThread.Run(() => model.Value = 1));
		StaThread.Run(() => shared.Value = 1);
		Assert.Equal(0, model.Value);
		Assert.Equal(1, shared.Value);
	}

	[Fact]
	public void AsyncCommand_HandsTheExceptionToItsCallback()
	{
		var failure = new InvalidOperationException();
		Exception? received = null;
		var command = new AsyncCommand(() => Task.FromException(failure), () => true, e => received = e);

		command.Execute(null);

		// The faulted task's exception has reached the callback by the time Execute returns.
		Assert.Same(failure, received);
	}

	[Fact]
	public void CommandOfT_ConvertsAStringParameter_AndRefusesOneThatCannotBe()
	{
		var received = 0;
		var command = new Command<int>(x => received = x, x => x > 0);

		command.Execute("7");

		Assert.Equal(7, received);
		Assert.True(command.CanExecute("5"));
		// A plain object and the text "abc" cannot become an int, so CanExecute is false.
		Assert.False(command.CanExecute(new object()));
		Assert.False(command.CanExecute("abc"));
	}
}

/*
 * Keeps a wait cursor up while any instance is undisposed, using a count shared under _countLock.
 * Each constructor raises the count and sets Mouse.OverrideCursor. Dispose lowers the count once
 * and clears the cursor when the count falls to zero. A shared 10-second timer on the application
 * dispatcher clears the override whenever it finds the count at zero.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace PRILEVIA.NextExtension.Windows.Ui
{
	public sealed class WaitCursor : IDisposable
	{
		private static DispatcherTimer? _globalCheckTimer;
		private static int _count;

		private readonly object _disposeLock = new ();
		private readonly DispatcherTimer? _dispatcherTimer;
		private static readonly object _countLock = new ();

		private bool _isDisposed;

		private static void Increment()
		{
			lock (_countLock)
			{
				_count++;
				Mouse.OverrideCursor = Cursors.Wait;
				if (_globalCheckTimer == null)
				{
					var app = Application.Current;
					// Without an Application object, no shared timer is made, but the cursor is
					// still set.
					if(app == null)
						return;

					app.Dispatcher.InvokeAsync(() =>
					{
						// Checked again because several Increment calls can post this callback
						// before the first one runs.
						if (_globalCheckTimer == null)
						{
							_globalCheckTimer = new DispatcherTimer(TimeSpan.FromSeconds(10), DispatcherPriority.ContextIdle, (_, _) =>
							{
								lock (_countLock)
								{
									if (_count == 0 && Mouse.OverrideCursor != null)
										Mouse.OverrideCursor = null!;
								}
							}, Dispatcher.CurrentDispatcher);
							_globalCheckTimer.Start();
						}
					});
				}
			}
		}

		private static void Decrement()
		{
			lock (_countLock)
			{
				_count--;
				if (_count <= 0)
					Mouse.OverrideCursor = null;
			}
		}

		public static int ActiveCount => _count;

		public WaitCursor(bool autoDisposeOnApplicationIdle = true)
		{
			Increment();

			// The Background dispatch ends the cursor once pending input and render work is done.
			// The timer is a fallback.
			if (autoDisposeOnApplicationIdle)
			{
				// автоматический Dispose на случай, если Dispose не будет вызван
				_dispatcherTimer = new DispatcherTimer(TimeSpan.FromSeconds(10), DispatcherPriority.ContextIdle, (_, _) => Dispose(),
					Dispatcher.CurrentDispatcher);
				_dispatcherTimer.Start();

				// удаление с окончанием текущего бездействия
				Dispatcher.CurrentDispatcher.InvokeAsync(Dispose, DispatcherPriority.Background);
			}
		}

		/// <summary>
		///   Создаёт wait-курсор не более чем на 10 секунд.
		///   В дальнейшем можно быть уверенным, что этот курсор исчезнет автоматически.</summary>
		public static void CreateAbandoned()
		{
			new WaitCursor();
		}

		/// <inheritdoc />
		public void Dispose()
		{
			lock (_disposeLock)
			{
				// The flag limits each instance to one decrement, though the timer, the dispatch
				// and callers may all call Dispose.
				if (!_isDisposed)
					Decrement();

				_isDisposed = true;

				_dispatcherTimer?.Stop();
			}
		}
	}
}

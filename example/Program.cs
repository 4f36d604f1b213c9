/*
 * Starts WPF with the main window bound to a new MainViewModel.
 */
using System.Windows;

namespace Example;

public static class Program
{
	/// <summary>
	/// WPF needs an STA thread.
	/// </summary>
	[STAThread]
	public static void Main()
	{
		new Application().Run(new MainWindow { DataContext = new MainViewModel() });
	}
}

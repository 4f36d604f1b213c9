/*
 * Holds the edited Name and Age. AddCommand is enabled only while Name has text and appends a
 * Person to People. Summary is raised again when either input changes.
 */
using System.Collections.ObjectModel;
using Lib.NetExtension.Extensions;
using PRILEVIA.NextExtension.Windows.Commands;
using PRILEVIA.NextExtension.Windows.Mvvm;

namespace Example;

public record Person(string Name, int Age);

public class MainViewModel : BaseModel
{
	private string _name = string.Empty;
	private int _age;

	public MainViewModel()
	{
		// The button asks CanExecute again whenever Name changes.
		AddCommand = CreateAndRegisterCommand(Add, () => !Name.IsNullOrEmpty(), nameof(Name));
	}

	public string Name
	{
		get => _name;
		set => SetProperty(ref _name, value);
	}

	public int Age
	{
		get => _age;
		set => SetProperty(ref _age, value);
	}

	[CalculatedProperty(nameof(Name), nameof(Age))]
	public string Summary => $"{Name}, {Age}";

	public Command AddCommand { get; }

	public ObservableCollection<Person> People { get; } = new();

	private void Add()
	{
		People.Add(new Person(Name, Age));
		// Clearing Name also turns AddCommand off again; Age is kept.
		Name = string.Empty;
	}
}

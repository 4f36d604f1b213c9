using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Threading;
using PRILEVIA.NextExtension.Windows.Commands;
using Lib.NetExtension;
using Lib.NetExtension.Extensions;
using Lib.NetExtension.Misc;

namespace PRILEVIA.NextExtension.Windows.Mvvm
{
	/// <summary>
	///   Базовый класс, реализующий функциональность MVVM и содержащий регистрацию и автоматическую обработку команд
	///   NextExtension.Windows.Commands.<see cref="CommandBase"/>.<br/>
	///   Для регистрации команд предоставлены методы <see cref="RegisterCommand"/>,
	///   <see cref="CreateAndRegisterCommand(Action, Func{bool}, string[])"/>,
	///   <see cref="CreateAndRegisterCommand{T}(Action{T}, Func{T, bool}, string[])"/>
	///   и <see cref="CreateAndRegisterAsyncCommand(Func{Task}, Func{bool}, string[])"/>.
	///   Каждый метод регистрации имеет параметр-массив имён свойств (<see cref="Object.GetType()"/>.GetProperty({имя свойства}))
	///   строк с <see cref="System.ComponentModel.INotifyPropertyChanged"/>-событиями, при которых происходит проверка возможности выполнения
	///   команд - вызов их метода NextExtension.Windows.Commands.CommandBase.RaiseCanExecuteChanged.
	///   <para>Для свойств, зависящих от других свойств, есть возможность использовать
	///   автоматический механизм разрешения зависимостей: можно указать атрибут
	///   BaseModel.CalculatedPropertyAttribute статически или в наследующем классе.
	///   Ограничения:
	///   <list type="bullet">
	///   <item> Функциональность работает только внутри этого класса.</item>
	///   <item> Обязательно указать свойство в <see cref="RegisterCommand"/>,
	///   <see cref="CreateAndRegisterCommand(Action, Func{bool}, string[])"/>,
	///   <see cref="CreateAndRegisterCommand{T}(Action{T}, Func{T, bool}, string[])"/> или
	///   <see cref="CreateAndRegisterAsyncCommand(Func{Task}, Func{bool}, string[])"/>,
	///   если это свойство будет отражено в <see cref="CommandBase.CanExecute(object)"/>
	///   (и если указываются свойства с зависимыми свойствами (атрибутом), то указывать и их).</item>
	///   </list>
	///   </para><para>
	///   Работа с Threading.Dispatcher'ом:
	///   Этот класс <see cref="BaseModel"/> реализует свойство <see cref="Dispatcher"/>,
	///   значение которого устанавливается в момент создания и определяется
	///   либо текущим Dispatcher'ом, либо явно указываемым в конструкторе.
	///   Класс <see cref="CommandBase"/> также имеет свойство <see cref="CommandBase.Dispatcher"/>.
	///   При создании команд методами <see cref="CreateAndRegisterCommand(Action, Func{bool}, string[])"/>,
	///   <see cref="CreateAndRegisterCommand{T}(Action{T}, Func{T, bool}, string[])"/>
	///   и <see cref="CreateAndRegisterAsyncCommand(Func{Task}, Func{bool}, string[])"/>
	///   полю NextExtension.Windows.Commands.CommandBase.Dispatcher объекта команды будет присвоено значение <see cref="Dispatcher"/>.
	///   <see cref="RegisterCommand"/> не изменяет <see cref="CommandBase.Dispatcher"/>.
	///   </para></summary>
	public abstract class BaseModel : NotificationObject
	{
		/// <summary>
		///   Свойства с этим атрибутом разрешается менять из других потоков.</summary>
		[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
		public class MultiThreadedAttribute : Attribute
		{ }

		/// <summary>
		///   Свойства с этим атрибутом могут явно указать от каких свойств они зависят.
		///   После изменения значения свойства вызывается событие <see cref="NotificationObject.PropertyChanged"/>
		///   со свойствами, указанными в атрибуте.</summary>
		[AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
		public class CalculatedPropertyAttribute : Attribute
		{
			/// <summary>
			/// Names of the properties whose change also raises PropertyChanged for the property
			/// that has this attribute.
			/// </summary>
			public IReadOnlyList<string> MasterProperties { get; }


			public CalculatedPropertyAttribute(string masterProperty)
			{
				MasterProperties = new[] { masterProperty };
			}

			public CalculatedPropertyAttribute(params string[] masterProperties)
			{
				// A null array becomes empty so the map-building loop can always enumerate the
				// list.
				MasterProperties = masterProperties ?? Array.Empty<string>();
			}
		}



		/// <summary>
		/// Dependency maps are built once per concrete model type and shared by all its instances;
		/// a type without any attribute stores null so the reflection scan is not repeated. Access
		/// is guarded by the lock because models can be created on different threads.
		/// </summary>
		private static readonly Dictionary<Type, CalculatedPropertyMap> _calculatedPropertiesCache = new();
		private static readonly object _calculatedPropertiesCacheLock = new();


		/// <summary>
		///   Инициализирует модель с определённым <see cref="Dispatcher"/>.</summary>
		/// <param name="dispatcher">Dispatcher.</param>
		protected BaseModel(Dispatcher dispatcher)
		{
			Dispatcher = dispatcher;
		}

		/// <summary>
		///   Инициализирует модель с текущим <see cref="Dispatcher"/>.</summary>
		protected BaseModel()
		{
			// The parameterless constructor takes the dispatcher of the creating thread, so models
			// built on a worker thread are bound to that thread, not the UI thread.
			Dispatcher = Dispatcher.CurrentDispatcher;
		}



		/// <summary>
		///   Поток, в котором была создана модель.</summary>
		public Dispatcher Dispatcher { get; }



		/// <summary>
		/// Created lazily on the first registration; a model without commands keeps null and
		/// UpdateCommands does nothing.
		/// </summary>
		private List<CommandInfo>? _registeredCommands;



		/// <summary>
		///   Регистрирует команду для автоматического вызова
		///   NextExtension.Windows.Commands.<see cref="CommandBase.RaiseCanExecuteChanged">CommandBase.RaiseCanExecuteChanged</see>
		///   при изменении заданного свойства.</summary>
		/// <param name="command">Команда для регистрации.</param>
		/// <param name="propertyNames">Имена свойств с <see cref="System.ComponentModel.INotifyPropertyChanged"/>-событиями,
		///   при которых нужно будет вызывать метод <see cref="CommandBase.RaiseCanExecuteChanged"/>
		///   и выполнить проверку возможности выполнения команды.</param>
		protected void RegisterCommand(CommandBase command, params string[] propertyNames)
		{
			// Each property name gets its own entry, so one command listed under three names is
			// raised on any of them. Registering the same command and name twice makes it raise
			// twice.
			ArgumentValidation.NotNull(command, nameof(command));
			ArgumentValidation.NotNull(propertyNames, nameof(propertyNames));

			foreach (string propertyName in propertyNames)
			{
				// With an empty propertyNames array nothing is stored and the command is never
				// refreshed automatically.
				_registeredCommands ??= new List<CommandInfo>();
				_registeredCommands.Add(new CommandInfo(command, propertyName));
			}
		}

		/// <summary>
		///   Создаёт команду без аргументов и регистрирует её для автоматического вызова
		///   <see cref="CommandBase.RaiseCanExecuteChanged"/> при изменении заданного свойства.<br/>
		///   Устанавливает NextExtension.Windows.Commands.CommandBase.Dispatcher созданной команды на основе <see cref="Dispatcher"/>.</summary>
		/// <param name="executeMethod">Метод, который будет выполняться при вызове команды.</param>
		/// <param name="canExecuteMethod">Делегат, определяющий может ли метод <paramref name="executeMethod"/> выполняться.</param>
		/// <param name="propertyNames">Имена свойств с <see cref="System.ComponentModel.INotifyPropertyChanged"/>-событиями,
		///   при которых нужно будет вызывать метод <see cref="CommandBase.RaiseCanExecuteChanged"/>
		///   и выполнить проверку возможности выполнения команды.</param>
		protected Command CreateAndRegisterCommand(Action executeMethod, Func<bool> canExecuteMethod, params string[] propertyNames)
		{
			ArgumentValidation.NotNull(canExecuteMethod, nameof(canExecuteMethod));
			ArgumentValidation.NotNull(canExecuteMethod, nameof(canExecuteMethod));

			// The command gets this model's Dispatcher so that its CanExecuteChanged can be raised
			// on the model's thread.
			var command = new Command(executeMethod,
				canExecuteMethod)
			{
				Dispatcher = Dispatcher
			};
			RegisterCommand(command, propertyNames);
			return command;
		}

		/// <summary>
		///   Создаёт команду с типизированным аргументом и регистрирует её для автоматического вызова
		///   <see cref="CommandBase.RaiseCanExecuteChanged"/> при изменении заданного свойства.<br/>
		///   Устанавливает NextExtension.Windows.Commands.CommandBase.Dispatcher объекта команды на основе <see cref="Dispatcher"/>.</summary>
		/// <typeparam name="T">Тип параметра команды.</typeparam>
		/// <param name="executeMethod">Метод, который будет выполняться при вызове команды.</param>
		/// <param name="canExecuteMethod">Делегат, определяющий, может ли выполняться метод <paramref name="executeMethod"/>.</param>
		/// <param name="propertyNames">Имена свойств с <see cref="System.ComponentModel.INotifyPropertyChanged"/>-событиями,
		///   при которых нужно будет вызывать метод <see cref="CommandBase.RaiseCanExecuteChanged"/>
		///   и выполнить проверку возможности выполнения команды.</param>
		protected Command<T> CreateAndRegisterCommand<T>(Action<T> executeMethod, Func<T, bool> canExecuteMethod, params string[] propertyNames)
		{
			ArgumentValidation.NotNull(canExecuteMethod, nameof(canExecuteMethod));
			ArgumentValidation.NotNull(canExecuteMethod, nameof(canExecuteMethod));

			// The command gets this model's Dispatcher so that its CanExecuteChanged can be raised
			// on the model's thread.
			var command = new Command<T>(
				executeMethod,
				canExecuteMethod)
			{
				Dispatcher = Dispatcher
			};
			RegisterCommand(command, propertyNames);
			return command;
		}

		/// <summary>
		///   Создаёт асинхронную команду и регистрирует её для автоматического вызова
		///   <see cref="CommandBase.RaiseCanExecuteChanged"/> при изменении заданного свойства.<br/>
		///   Свойство NextExtension.Windows.Commands.CommandBase.Dispatcher объекта команды будет равно <see cref="Dispatcher"/>.</summary>
		/// <param name="executeMethod">Метод, который будет выполняться при вызове команды.</param>
		/// <param name="canExecuteMethod">Метод, который определяет может ли выполняться метод <paramref name="executeMethod"/>.</param>
		/// <param name="propertyNames">Имена свойств с <see cref="System.ComponentModel.INotifyPropertyChanged"/>-событиями,
		///   при которых нужно будет вызывать метод <see cref="CommandBase.RaiseCanExecuteChanged"/>
		///   и выполнить проверку возможности выполнения команды.</param>
		protected AsyncCommand CreateAndRegisterAsyncCommand(Func<Task> executeMethod, Func<bool> canExecuteMethod, params string[] propertyNames)
		{
			ArgumentValidation.NotNull(canExecuteMethod, nameof(canExecuteMethod));
			ArgumentValidation.NotNull(canExecuteMethod, nameof(canExecuteMethod));

			// Passing no exception callback leaves failures of the Task to AsyncCommand's own
			// handling.
			var command = new AsyncCommand(executeMethod, canExecuteMethod, exceptionCallback: null)
			{
				Dispatcher = Dispatcher
			};
			RegisterCommand(command, propertyNames);
			return command;
		}

		/// <summary>
		///   Вызывает <see cref="CommandBase.RaiseCanExecuteChanged"/> для зарегистрированных команд, которые реагируют на <paramref name="propertyName"/>.</summary>
		/// <param name="propertyName">Имя свойства.</param>
		protected void UpdateCommands(string propertyName)
		{
			// Linear scan over every registration on each property change; names are compared with
			// ordinal, case-sensitive string equality.
			if (_registeredCommands != null)
				for (int i = 0; i < _registeredCommands.Count; i++)
				{
					var command = _registeredCommands[i];
					if (command.EventName == propertyName)
						command.Command.RaiseCanExecuteChanged();
				}
		}


		private sealed class CommandInfo
		{
			public CommandBase Command { get; }
			public string EventName { get; }


			public CommandInfo(CommandBase command, string eventName)
			{
				Command = command;
				EventName = eventName;
			}
		}

		/// <summary>
		/// Maps a master property name to the properties that are computed from it.
		/// </summary>
		private sealed class CalculatedPropertyMap
		{
			private readonly Dictionary<string, List<PropertyInfo>> _dependentProperties = new ();




			public void AddDependency(string masterProperty, PropertyInfo dependentProperty)
			{
				ArgumentValidation.NotNull(masterProperty, nameof(masterProperty));

				if(!_dependentProperties.TryGetValue(masterProperty, out List<PropertyInfo>? properties))
				{
					properties = new List<PropertyInfo>();
					_dependentProperties.Add(masterProperty, properties);
				}

				// The list is created above when missing, so it is never null here.
				properties.AssertNoNull().Add(dependentProperty);
			}


			public bool TryGetDependentProperties(string masterProperty, out IReadOnlyList<PropertyInfo>? properties)
			{
				ArgumentValidation.NotNull(masterProperty, nameof(masterProperty));

				if(_dependentProperties.TryGetValue(masterProperty, out List<PropertyInfo>? props))
				{
					properties = props;
					return true;
				}

				properties = null;
				return false;
			}
		}




		/// <summary>
		/// Order matters: listeners and commands see the changed property first, and only then its
		/// dependent properties are raised. Each dependent raise re-enters this method, so chains
		/// such as A → B → C are followed; a cycle between properties would recurse without end.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			UpdateCommands(propertyName);




			// The per-instance flag avoids taking the static lock on every later property change.
			if(!_calculatedPropertyMapInitialized)
			{
				lock (_calculatedPropertiesCacheLock)
				{
					if (!_calculatedPropertiesCache.TryGetValue(GetType(), out CalculatedPropertyMap? calculatedPropertyMap))
					{
						// Static and non-public properties are scanned too, so attributes on
						// private computed properties also count. Every
						// CalculatedPropertyAttribute of a property is read, as AllowMultiple
						// permits several.
						foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic))
						{
							foreach (var attribute in property.GetCustomAttributes<CalculatedPropertyAttribute>())
								foreach (var masterProperty in attribute.MasterProperties)
								{
									// Null or empty master names are ignored instead of rejected.
									if (!masterProperty.IsNullOrEmpty())
									{
										calculatedPropertyMap ??= new CalculatedPropertyMap();
										calculatedPropertyMap.AddDependency(masterProperty, property);
									}
								}
						}
						_calculatedPropertiesCache.Add(GetType(), calculatedPropertyMap);
					}
					_calculatedPropertyMap = calculatedPropertyMap;
				}
				_calculatedPropertyMapInitialized = true;
			}

			if (_calculatedPropertyMap != null && _calculatedPropertyMap.TryGetDependentProperties(propertyName, out var properties))
			{
				foreach (var property in properties.AssertNoNull())
					RaisePropertyChanged(property.Name);
			}
		}




		private bool _isMultiThreaded;
		private bool _isMultiThreadedInitialized;

		/// <summary>
		/// The class-level attribute is read once per instance and cached in fields.
		/// </summary>
		private bool IsMultiThreaded()
		{
			if (!_isMultiThreadedInitialized)
			{
				_isMultiThreaded = GetType().GetCustomAttribute<MultiThreadedAttribute>() != null;
				_isMultiThreadedInitialized = true;
			}
			return _isMultiThreaded;
		}


		/// <summary>
		/// Runs before a value is stored. Changes from a thread other than Dispatcher's throw
		/// unless the class or the property has MultiThreadedAttribute.
		/// </summary>
		protected override void OnPropertyChanging(string propertyName, object? newValue)
		{
			if (!IsMultiThreaded() &&
				!Dispatcher.CheckAccess())
			{
				// GetProperty returns null for unknown names and throws AmbiguousMatchException
				// when a derived class hides the property with new; for unknown names the change
				// is allowed.
				var property = GetType().GetProperty(propertyName);
				if (property != null && property.GetCustomAttribute<MultiThreadedAttribute>() == null)
					throw new InvalidOperationException("Changing a property with a property changed notification from another thread is forbidden. " +
																							"To make changing possible mark the property with MultiThreadedAttribute");
			}
		}

		private CalculatedPropertyMap? _calculatedPropertyMap;
		private bool _calculatedPropertyMapInitialized;
	}
}

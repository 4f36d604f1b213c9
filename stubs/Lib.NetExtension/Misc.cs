// Replacement of the maker's helper library Lib.NetExtension, which no registry serves.
// Written from its callers in src/: only the members they use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Lib.NetExtension.Extensions;

namespace Lib.NetExtension.Misc
{
	/// <summary>
	/// Shows an enum value by its description; decorators of the same value are equal.
	/// </summary>
	public class EnumDecorator
	{
		public EnumDecorator(Enum? value)
		{
			Value = value;
		}

		public Enum? Value { get; }

		public override string ToString()
		{
			return Value?.GetDescription() ?? string.Empty;
		}

		public override bool Equals(object? obj)
		{
			return obj is EnumDecorator other && Equals(Value, other.Value);
		}

		public override int GetHashCode()
		{
			return Value?.GetHashCode() ?? 0;
		}
	}

	public abstract class NotificationObject : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler? PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Runs before a new value is stored.
		/// </summary>
		protected virtual void OnPropertyChanging(string propertyName, object? newValue)
		{
		}

		/// <summary>
		/// An equal value changes nothing and gives false.
		/// </summary>
		protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return false;

			OnPropertyChanging(propertyName, value);
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}
	}
}

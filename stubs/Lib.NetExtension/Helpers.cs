// Replacement of the maker's helper library Lib.NetExtension, which no registry serves.
// Written from its callers in src/: only the members they use.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Lib.NetExtension.Helpers
{
	public static class ObjectEqualityHelper
	{
		/// <summary>
		/// Null matches only null. A string compared with a value of another type, as when the
		/// value is written in XAML markup, is first converted to that type.
		/// </summary>
		public static bool IsSameValue(object? a, object? b)
		{
			if (a == null || b == null)
				return a == null && b == null;

			if (a.Equals(b))
				return true;

			if (b is string && a is not string)
				(a, b) = (b, a);

			if (a is string text && b is not string)
				return TryConvertFromString(text, b.GetType(), out var converted) && b.Equals(converted);

			return false;
		}

		private static bool TryConvertFromString(string text, Type type, out object? value)
		{
			value = null;
			var converter = TypeDescriptor.GetConverter(type);
			if (!converter.CanConvertFrom(typeof(string)))
				return false;

			try
			{
				value = converter.ConvertFrom(null, CultureInfo.InvariantCulture, text);
				return true;
			}
			catch (Exception)
			{
				// Type converters report bad text with several exception types.
				return false;
			}
		}
	}

	public static class ConvertHelper
	{
		public static bool TryChangeType<T>(object? value, out T result, IFormatProvider? provider)
		{
			result = default!;
			var underlyingType = Nullable.GetUnderlyingType(typeof(T));

			if (value == null)
				return !typeof(T).IsValueType || underlyingType != null;

			try
			{
				result = (T)Convert.ChangeType(value, underlyingType ?? typeof(T), provider);
				return true;
			}
			catch (Exception e) when (e is InvalidCastException or FormatException or OverflowException)
			{
				return false;
			}
		}
	}

	public static class EnumHelper
	{
		public static IEnumerable<Enum> GetValues(Type enumType)
		{
			return Enum.GetValues(enumType).Cast<Enum>();
		}
	}
}

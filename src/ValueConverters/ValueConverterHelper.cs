namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System.ComponentModel;

	using Lib.NetExtension.Extensions;
	using Lib.NetExtension.Helpers;


	/// <summary>
	///   Вспомогательные методы для приведения значений к типам аргументов конвертеров.</summary>
	internal static class ValueConverterHelper
	{
		/// <summary>
		///   Пытается привести значение к типу <typeparamref name="T"/>.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="success">Будет возвращено <see langword="true"/>, если приведение прошло успешно.</param>
		/// <returns> Приведённое значение.</returns>
		public static T TryConvert<T>(object value, out bool success)
		{
			// An exact type match, or a derived or boxed match, is taken without any converter
			// work.
			if (value is T typedValue)
			{
				success = true;
				return typedValue;
			}

			// Null is accepted for reference types and Nullable<T>, giving default, which is null
			// for both. For a plain value type a null falls through to the final attempt below.
			if (value == null && (!typeof(T).IsValueType || TypeExtensions.IsNullableType(typeof(T))))
			{
				success = true;
				return default;
			}

			// The converter routes are the same as in UniversalValueConverter; an exception from
			// ConvertFrom or ConvertTo, such as text that is not a number, gives failure.
			try
			{
				if (value != null)
				{
					var targetTypeConverter = TypeDescriptor.GetConverter(typeof(T));
					if (targetTypeConverter.CanConvertFrom(value.GetType()))
					{
						success = true;
						// ConvertFrom and ConvertTo are called without a culture, so they use the
						// current culture rather than the binding's culture.
						return (T)targetTypeConverter.ConvertFrom(value);
					}

					var valueTypeConverter = TypeDescriptor.GetConverter(value.GetType());
					if (valueTypeConverter.CanConvertTo(typeof(T)))
					{
						success = true;
						return (T)valueTypeConverter.ConvertTo(value, typeof(T));
					}
				}
			}
			catch (Exception)
			{
				success = false;
				return default;
			}

			// The last attempt; its result and success flag are returned as they are, including a
			// null value meant for a value type.
			success = ConvertHelper.TryChangeType<T>(value, out T result, null);
			return result;
		}
	}
}

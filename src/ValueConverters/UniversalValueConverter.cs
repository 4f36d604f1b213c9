namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows;





	/// <summary>
	///   Конвертер, пытающийся выполнить конвертацию значения в указанный тип, используя различные TypeConverter'ы.
	///   Обратная конвертация выполняется в тип, в котором сохранено исходное значение.</summary>
	public class UniversalValueConverter : ValueConverter
	{
		/// <summary>
		/// Remembers the runtime type of the last non-null forward value so that ConvertBack can
		/// rebuild that type when the binding asks only for object.
		/// </summary>
		private Type _sourceType = typeof(object);

		
		/// <summary>
		/// Tries three routes in order: the target type's converter reading the value, the value
		/// type's converter writing the target type, and finally the target converter parsing
		/// value.ToString(). Any exception from any route yields UnsetValue instead of breaking the
		/// binding.
		/// </summary>
		private static object PerformConvert(object value, Type targetType, CultureInfo culture)
		{
			if (value == null)
				return null;

			var originalTargetTypeConverter = TypeDescriptor.GetConverter(targetType);
			try
			{
				// пробуем конвертировать значение в указанный тип, используя его TC'ы
				if (originalTargetTypeConverter.CanConvertFrom(value.GetType()))
				{
					// A null context is allowed for TypeConverter calls; the culture is passed so
					// that numbers and dates parse with the binding's culture.
					return originalTargetTypeConverter.ConvertFrom(context: null, culture, value);
				}

				// пробуем конвертировать значение, используя TC его типа
				var valueTypeConverter = TypeDescriptor.GetConverter(value.GetType());
				if (valueTypeConverter.CanConvertTo(targetType))
				{
					return valueTypeConverter.ConvertTo(context: null, culture, value, targetType);
				}

				// пробуем конвертировать строковое представление значения
				string valueString = value.ToString();
				// ToString() can return null on a type that overrides it that way, and ConvertFrom
				// would then throw, so null is returned directly.
				return valueString != null
					? originalTargetTypeConverter.ConvertFrom(context: null, culture, valueString)
					: null;
			}
			catch
			{
				// Conversion failures are swallowed on purpose: a bad string typed into a bound
				// field gives UnsetValue, which leaves the source as it is, rather than an
				// exception in the binding engine.
				return DependencyProperty.UnsetValue;
			}
		}

		
		/// <summary>
		/// This is instance state shared by every binding that uses the same converter instance, so
		/// a ConvertBack can see the type recorded by a different binding.
		/// </summary>
		protected override object DoConvert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null value keeps the type recorded earlier, so clearing a field does not lose the
			// type needed for later back conversion.
			if (value != null)
				_sourceType = value.GetType();

			return PerformConvert(value, targetType, culture);
		}

		
		/// <summary>
		/// When targetType is object and no forward conversion has run yet, the fallback is still
		/// object.
		/// </summary>
		protected override object DoConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (targetType == typeof(object))
				targetType = _sourceType;

			return PerformConvert(value, targetType, culture);
		}

		
	}
}

/*
 * Shows an element when the bound value is an instance of the Type parameter, including derived or
 * implementing types. Back conversion gives that Type for Visible.
 */
namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;


	[ValueConversion(typeof(object), typeof(Visibility))]
	public class TypeInheritanceToVisibilityConverter : ValueConverter<object, Visibility, Type>
	{
		protected override Visibility DoConvert(object value, Type parameter, CultureInfo culture)
		{
			// A null value or parameter gives Collapsed.
			if (value != null && parameter != null && parameter.IsInstanceOfType(value))
				return Visibility.Visible;

			return Visibility.Collapsed;
		}

		protected override object DoConvertBack(Visibility value, Type parameter, CultureInfo culture)
		{
			if (value == Visibility.Visible)
				return parameter;

			// Hidden and Collapsed both give null.
			return null;
		}
	}
}

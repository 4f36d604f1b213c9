namespace PRILEVIA.NextExtension.Windows.MultiValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;


	/// <summary>
	/// Performs an OR on all boolean values. <b>null</b> values are ignored in the OR operation. Use together with <see cref="System.Windows.Data.MultiBinding"/> to bind multiple <b>bool</b> source properties to one <b>bool</b> target property. <b>bool</b> target property becomes true if any one or more binded <b>bool</b> source property is true.
	/// </summary>
	public class BooleanOrMultiConverter : OneWayMultiValueConverter<object, bool>
	{
		/// <summary>
		/// With no arguments the result is false.
		/// </summary>
		protected override bool DoConvert(object[] values, CultureInfo culture)
		{
			var result = false;

			foreach (var val in GetNotEmptyArguments(values))
			{
				// Every argument is converted even after a true result, so a later value that
				// cannot be converted still throws.
				result |= System.Convert.ToBoolean(val);
			}

			return result;
		}
	}
}

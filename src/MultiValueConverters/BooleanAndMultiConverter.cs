namespace PRILEVIA.NextExtension.Windows.MultiValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;




	/// <summary>
	/// True only when at least one argument is present and all are true; with no arguments the
	/// result is false, unlike a plain AND.
	/// </summary>
	[ValueConversion(typeof(object), typeof(bool))]
	public class BooleanAndMultiConverter : OneWayMultiValueConverter<object, bool>
	{
		protected override bool DoConvert(object[] values, CultureInfo culture)
		{
			var assigned = false;
			var result = true;

			foreach (var val in GetNotEmptyArguments(values))
			{
				// System.Convert.ToBoolean accepts bool, numbers (non-zero is true) and the
				// strings "True"/"False"; other values throw InvalidCastException. The loop stops at
				// the first false.
				result &= System.Convert.ToBoolean(val);
				assigned = true;
				if (!result)
					break;
			}

			return result && assigned;
		}
	}
}

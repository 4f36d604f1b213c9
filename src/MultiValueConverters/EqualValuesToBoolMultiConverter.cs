/*
 * True when every neighbouring pair of bound values is the same by IsSameValue.
 */
namespace PRILEVIA.NextExtension.Windows.MultiValueConverters
{
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;

	using Lib.NetExtension.Helpers;



	[ValueConversion(typeof(object), typeof(bool))]
	public class EqualValuesToBoolMultiConverter : OneWayMultiValueConverter<object, bool>
	{
		protected override bool DoConvert(object[] values, CultureInfo culture)
		{
			// With zero or one value the loop never runs, so the result is true.
			for (var i = 1; i < values.Length; i++)
			{
				var previous = values[i - 1];
				var current = values[i];

				// For [1, 1, 2], the pair at index 2 differs, so the result is false.
				if (!ObjectEqualityHelper.IsSameValue(previous, current))
					return false;
			}
			return true;
		}
	}
}

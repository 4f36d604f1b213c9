/*
 * True when the bound value matches any of the five candidate slots by IsSameValue, and Invert
 * flips the result.
 */
namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System.Globalization;
	using System.Linq;
	using System.Windows.Data;

	using Lib.NetExtension.Helpers;


	[ValueConversion(typeof(object), typeof(bool))]
	public class ValueOneOfToBoolConverter : OneWayValueConverter<object, bool>
	{
		public bool Invert { get; set; }

		public object Value1 { get; set; }
		public object Value2 { get; set; }
		public object Value3 { get; set; }
		public object Value4 { get; set; }
		public object Value5 { get; set; }


		protected override bool DoConvert(object value, CultureInfo culture)
		{
			// Null slots are dropped. An unset slot therefore never matches a null value, and with
			// no slots set the result is false, or true with Invert.
			var values = new[] { Value1, Value2, Value3, Value4, Value5 }
				.Where(x => x != null);

			var result = values.Any(x=>ObjectEqualityHelper.IsSameValue(value, x));

			return Invert ? !result : result;
		}
	}
}

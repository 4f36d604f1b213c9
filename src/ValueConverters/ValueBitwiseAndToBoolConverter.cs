/*
 * True when the bound int shares any bit with Value. For a bound 6 and a Value of 4, 6 & 4 is 4,
 * which is not zero, so true.
 */
namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System.Globalization;
	using System.Windows.Data;





	[ValueConversion(typeof(int), typeof(bool))]
	public class ValueBitwiseAndToBoolConverter : OneWayValueConverter<int, bool>
	{
		public bool Invert { get; set; }
		/// <summary>
		/// A Value of 0 makes the result false, or true with Invert.
		/// </summary>
		public int Value { get; set; }





		protected override bool DoConvert(int value, CultureInfo culture)
		{
			bool result = (value & Value) != 0;
			return Invert ? !result : result;
		}
	}
}

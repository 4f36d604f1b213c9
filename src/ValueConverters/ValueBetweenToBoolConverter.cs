/*
 * True when the bound value lies in the inclusive range Min to Max. For Min 1 and Max 5, the value
 * 5 gives true. A value that is not IComparable gives false.
 */
namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows.Data;


	[ValueConversion(typeof(object), typeof(bool))]
	public class ValueBetweenToBoolConverter : OneWayValueConverter<object, bool>
	{
		public bool Invert { get; set; }
		public IComparable Min { get; set; }
		public IComparable Max { get; set; }


		protected override bool DoConvert(object value, CultureInfo culture)
		{
			bool result = value is IComparable comparable &&
				comparable.CompareTo(Min) >= 0 &&
				comparable.CompareTo(Max) <= 0;

			return Invert ? !result : result;
		}
	}
}

/*
 * True when the bound value equals Value by IsSameValue, and Invert flips the result. Back
 * conversion can only write Value to the source.
 */
namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;

	using Lib.NetExtension.Helpers;


	[ValueConversion(typeof(object), typeof(bool))]
	public class ValueEqualToBoolConverter : ValueConverter<object, bool>
	{
		public bool Invert { get; set; }
		public object Value { get; set; }


		protected override bool DoConvert(object value, CultureInfo culture)
		{
			bool result = ObjectEqualityHelper.IsSameValue(value, Value);
			return Invert ? !result : result;
		}

		protected override object DoConvertBack(bool value, CultureInfo culture)
		{
			// Returns Value when the checkbox state means "equal": true without Invert, false with
			// it.
			if (value != Invert)
				return Value;

			// UnsetValue leaves the source as it is. So when the box leaves the "equal" state,
			// nothing is written back.
			return DependencyProperty.UnsetValue;
		}
	}
}

namespace PRILEVIA.NextExtension.Windows.MultiValueConverters
{
	using System.Globalization;
	using System.Windows;

	using Lib.NetExtension.Helpers;



	/// <summary>
	/// Returns the second bound value if the first one matches <see cref="IfThenElseMultiConverter.If"/>,
	/// otherwise the third bound value (or <b>null</b> if there is none).
	/// </summary>
	public class IfThenElseMultiConverter : OneWayMultiValueConverter<object, object>
	{
		/// <summary>
		/// Pattern for the first bound value. Default is <b>true</b> (because typically it'll be bound to a toggle button)
		/// </summary>
		public object If { get; set; } = true;




		/// <summary>
		/// With fewer than two values there is no "then" branch, so UnsetValue makes the binding
		/// use its fallback.
		/// </summary>
		protected override object DoConvert(object[] values, CultureInfo culture)
		{
			if (values.Length < 2)
				return DependencyProperty.UnsetValue;

			var condition = values[0];

			// The condition is compared with If through IsSameValue. A bound bool true with If
			// left at its default true gives values[1].
			return ObjectEqualityHelper.IsSameValue(condition, If)
				? values[1]
				: values.Length >= 3
					? values[2]
					: null;
		}
	}
}

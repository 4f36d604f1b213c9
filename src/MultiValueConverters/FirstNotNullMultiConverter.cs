namespace PRILEVIA.NextExtension.Windows.MultiValueConverters
{
	using System.Globalization;
	using System.Windows;

	using Lib.NetExtension.Extensions;





	/// <summary>
	/// Gets the first binded value which is not <b>null</b>. If all the binded values are <b>null</b>, <b>null</b> will be returned.
	/// </summary>
	public class FirstNotNullMultiConverter : OneWayMultiValueConverter<object, object>
	{
		/// <summary>
		/// A value of DependencyProperty.UnsetValue is not null, so it is returned as the first
		/// value.
		/// </summary>
		protected override object DoConvert(object[] values, CultureInfo culture)
		{
			return values.FirstOrDefault(x => x != null);
		}
	}
}

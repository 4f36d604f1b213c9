namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows.Data;


	/// <summary>
	/// True when the bound value is strictly greater than Value; equal values give false before
	/// Invert.
	/// </summary>
	[ValueConversion(typeof(object), typeof(bool))]
	public class ValueLargerThanToBoolConverter : OneWayValueConverter<object, bool>
	{
		public bool Invert { get; set; }
		public IComparable Value { get; set; }


		/// <summary>
		///   Сравнивает параметр с указанным значением. Если параметр <see cref="String"/>,
		///   и указанное значение - <see cref="Double"/> или <see cref="Int32"/>,
		///   параметр будет преобразован в этот числовой тип перед сравнением.</summary>
		/// <param name="v1">Параметр для сравнения.</param>
		/// <param name="v2">Значение для сравнения.</param>
		/// <returns> -1 - если <see cref="v1"/> меньше <see cref="v2"/>;
		///   0 - если они равны;
		///   1 - если <see cref="v1"/> больше <see cref="v2"/>.</returns>
		private static int CompareValues(IComparable v1, IComparable v2)
		{
			// Converts a string Value into the numeric type of the bound value, since XAML
			// attributes supply strings. Parse reads them with the invariant culture, as XAML reads
			// its numbers, and throws FormatException on text that is not a number, which is not
			// caught here. Other type pairs are left to CompareTo, which can throw ArgumentException.
			if (v2 is string && (v1 is double || v1 is int))
			{
				if (v1 is double)
					v2 = Double.Parse((string)v2, CultureInfo.InvariantCulture);
				else
					v2 = Int32.Parse((string)v2, CultureInfo.InvariantCulture);
			}

			return v1.CompareTo(v2);
		}


		protected override bool DoConvert(object value, CultureInfo culture)
		{
			// A value that is not IComparable, including null, gives false before Invert.
			bool result = value is IComparable comparable && CompareValues(comparable, Value) > 0;
			return Invert ? !result : result;
		}
	}
}

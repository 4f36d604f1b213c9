/*
 * Merges the bound collections into one list for a single target, such as an ItemsSource fed by
 * several sources.
 */
namespace PRILEVIA.NextExtension.Windows.MultiValueConverters
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;

	using Lib.NetExtension.Extensions;






	/// <summary>
	/// Concatenates multiple collections and returns the concatenated one.
	/// </summary>
	[ValueConversion(typeof(IEnumerable), typeof(IEnumerable))]
	public class ConcatenationMultiConverter : OneWayMultiValueConverter<IEnumerable, IEnumerable>
	{
		protected override IEnumerable DoConvert(IEnumerable[] values, CultureInfo culture)
		{
			// A new list is built on each call, so the target gets a fresh collection on every
			// update.
			var results = new List<object> ();

			// Items are appended in binding order, and null collections are skipped.
			foreach (var enumerable in values)
				if (enumerable != null)
					results.AddRange (enumerable.SelectFrom (input => input));

			return results;
		}
	}
}

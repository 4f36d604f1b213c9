/*
 * One-way converter that returns the first item of any sequence and never reads past it.
 */
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using Lib.NetExtension.Extensions;
using Lib.NetExtension.Misc.MetaData;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(IEnumerable), typeof(object))]
    public class GetEnumerableFirstConverter : OneWayValueConverter<IEnumerable, object?>
    {
        protected override object? DoConvert(IEnumerable? value, CultureInfo culture)
        {
            if (value == null) return null; 
            var enumerator = value.GetEnumerator();
            // A non-generic enumerator need not be disposable; the as-cast then yields null, and
            // using skips the dispose.
            using var disposableEnumerator = enumerator as IDisposable;
            if (enumerator.MoveNext())
                return enumerator.Current;
            // Null, an empty sequence and a sequence whose first item is null all give null.
            return null;
        }
    }
}

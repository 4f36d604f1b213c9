/*
 * One-way converter that tells whether a sequence has at least one item. It advances the
 * enumerator only once, so a long or lazy sequence is not walked.
 */
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using Lib.NetExtension.Extensions;
using Lib.NetExtension.Misc.MetaData;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(IEnumerable), typeof(bool))]
    public class NotEmptyEnumerableToBool : OneWayValueConverter<IEnumerable?, bool>
    {
        protected override bool DoConvert(IEnumerable? value, CultureInfo culture)
        {
            // Null counts as empty.
            if (value == null) return false; 
            var enumerator = value.GetEnumerator();
            using var disposableEnumerator = enumerator as IDisposable;
            return enumerator.MoveNext();
        }
    }
}

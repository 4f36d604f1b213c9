/*
 * Copies a sequence of doubles into a DoubleCollection for targets that need that type, and
 * returns the collection itself on the way back.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Lib.NetExtension.Extensions;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(IEnumerable<double>), typeof(DoubleCollection))]
    public class DoubleEnumerableToDoubleCollectionConverter : ValueConverter<IEnumerable<double>, DoubleCollection>
    {
        protected override DoubleCollection DoConvert(IEnumerable<double>? value, CultureInfo culture)
        {
            // A new collection is built on every call, so null input gives an empty collection
            // rather than null.
            var result = new DoubleCollection();
            if (value != null)
            {
                result.AddRange(value);
            }

            return result;
        }

        /// <summary>
        /// A DoubleCollection already implements IEnumerable&lt;double&gt;, so it is returned
        /// without copying.
        /// </summary>
        protected override IEnumerable<double>? DoConvertBack(DoubleCollection? value, CultureInfo culture)
        {
            return value;
        }
    }
}

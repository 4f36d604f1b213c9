/*
 * Gives true for any non-null value and false for null, with Invert swapping the result; zero,
 * false and empty strings all count as not null.
 */
using System.Globalization;
using System.Windows.Data;
using Lib.NetExtension.Misc.MetaData;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(object), typeof(bool))]
    public class NotNullValueToBoolConverter : OneWayValueConverter<object?, bool>
    {
        public bool Invert { get; set; }

        protected override bool DoConvert(object? value, CultureInfo culture)
        {
            var result = value != null;
            return Invert == false ? result : !result;
        }
    }
}

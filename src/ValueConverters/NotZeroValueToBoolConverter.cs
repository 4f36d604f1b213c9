/*
 * One-way converter that gives false only for 0; negative and positive ints both give true.
 */
using System.Globalization;
using System.Windows.Data;
using Lib.NetExtension.Misc.MetaData;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(int), typeof(bool))]
    public class NotZeroValueToBoolConverter : OneWayValueConverter<int, bool>
    {
        protected override bool DoConvert(int value, CultureInfo culture)
        {
            return value != 0;
        }
    }
}

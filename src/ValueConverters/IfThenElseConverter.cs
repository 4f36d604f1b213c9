/*
 * One-way converter that returns Then when the value matches If by
 * ObjectEqualityHelper.IsSameValue, and Else otherwise. If defaults to true, and an unset Then or
 * Else gives null.
 */
using System.Globalization;
using Lib.NetExtension.Helpers;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    public class IfThenElseConverter : OneWayValueConverter<object?, object?>
    {
        public object If { get; set; } = true;
        public object? Then { get; set; }
        public object? Else { get; set; }

        protected override object? DoConvert(object? value, CultureInfo culture)
        {
            if (ObjectEqualityHelper.IsSameValue(value, If))
                return Then;
            return Else;
        }
    }
}

/*
 * Negates a bool in both directions, so a two-way binding writes back the inverse of what the
 * target shows.
 */
using System.Globalization;
using System.Windows.Data;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(bool), typeof(bool))]
    public class BooleanInversionConverter : ValueConverter<bool, bool>
    {
        protected override bool DoConvert(bool value, CultureInfo culture)
        {
            return !value;
        }

        protected override bool DoConvertBack(bool value, CultureInfo culture)
        {
            return !value;
        }
    }
}

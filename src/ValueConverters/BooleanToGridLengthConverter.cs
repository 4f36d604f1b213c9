/*
 * Maps a bool to a grid row or column size: true gives one star and false gives zero pixels.
 * Invert swaps the mapping in both directions.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(bool), typeof(GridLength))]
    public class BooleanToGridLengthConverter : ValueConverter<bool, GridLength>
    {
        public bool Invert { get; set; }

        protected override GridLength DoConvert(bool value, CultureInfo culture)
        {
            if (Invert) value = !value;
            return value == false ? new GridLength(0) : new GridLength(1, GridUnitType.Star);
        }

        protected override bool DoConvertBack(GridLength value, CultureInfo culture)
        {
            // Any star length, for example 2*, converts back to true, while pixel and Auto lengths
            // give false before Invert is applied.
            var result = value.IsStar;
            if (Invert) result = !result;
            return result;
        }
    }
}

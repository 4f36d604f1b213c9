/*
 * Maps true to Visible and false to Collapsed, with Invert swapping the two, so a hidden element
 * takes no layout space.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BooleanToVisibilityConverter : ValueConverter<bool, Visibility>
    {
        public bool Invert { get; set; }

        protected override Visibility DoConvert(bool value, CultureInfo culture)
        {
            if (Invert) value = !value;
            return value == false ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override bool DoConvertBack(Visibility value, CultureInfo culture)
        {
            // Only Visible counts as true; Hidden and Collapsed both give false before Invert is
            // applied.
            var result = (value == Visibility.Visible);
            if (Invert) result = !result;
            return result;
        }
    }
}

/*
 * One-way converter that writes a double into the sides of a Thickness chosen by the four ApplyTo
 * flags, with zero on every other side.
 */
using System.Globalization;
using System.Windows;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    public class DoubleToThicknessConverter : OneWayValueConverter<double, Thickness>
    {
        public bool ApplyToLeft { get; set; }
        public bool ApplyToTop { get; set; }
        public bool ApplyToRight { get; set; }
        public bool ApplyToBottom { get; set; }


        protected override Thickness DoConvert(double value, CultureInfo culture)
        {
            // For example, 4 with ApplyToLeft and ApplyToRight gives (4,0,4,0). With no flag set,
            // the result is zero thickness.
            return new Thickness(
                ApplyToLeft ? value : 0,
                ApplyToTop ? value : 0,
                ApplyToRight ? value : 0,
                ApplyToBottom ? value : 0);
        }
    }
}

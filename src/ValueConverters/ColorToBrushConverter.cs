/*
 * Wraps a colour in a new SolidColorBrush whose Opacity comes from this converter, leaving the
 * colour's own alpha untouched. Converting back reads only the brush colour, so Opacity is
 * dropped; a gradient brush gives its first stop, and other brushes or an empty gradient give
 * black.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using Lib.NetExtension.Extensions;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(Color), typeof(Brush))]
    public class ColorToBrushConverter : ValueConverter<Color, Brush>
    {
        /// <summary>
        /// Brush opacity from 0 to 1; the default of 1 shows the colour as given.
        /// </summary>
        public double Opacity { get; set; } = 1;

        protected override Brush DoConvert(Color value, CultureInfo culture)
        {
            return new SolidColorBrush(value) { Opacity = Opacity };
        }

        protected override Color DoConvertBack(Brush value, CultureInfo culture)
        {
            if (value is SolidColorBrush solidColorBrush)
                return solidColorBrush.Color;
            if (value is GradientBrush gradientBrush)
            {
                return gradientBrush.GradientStops?.FirstOrDefault()?.Color ?? Colors.Black;
            }
            return Colors.Black;
        }
    }
}

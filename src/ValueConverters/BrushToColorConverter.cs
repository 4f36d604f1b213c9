/*
 * Extracts a colour from a brush. A solid brush gives its colour, a gradient brush gives the
 * colour of its first stop, and anything else, null included, gives NoColor. Converting back
 * builds a new solid brush, so gradient stops and brush opacity are not restored.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using Lib.NetExtension.Extensions;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(Brush), typeof(Color))]
    public class BrushToColorConverter : ValueConverter<Brush, Color>
    {
        public Color NoColor { get; set; } = Colors.Black;

        protected override Color DoConvert(Brush? value, CultureInfo culture)
        {
            if (value is SolidColorBrush solidColorBrush)
                return solidColorBrush.Color;
            if (value is GradientBrush gradientBrush)
            {
                // A gradient brush with no stops also falls back to NoColor.
                return gradientBrush.GradientStops?.FirstOrDefault()?.Color ?? NoColor;
            }
            return NoColor;
        }

        protected override Brush DoConvertBack(Color value, CultureInfo culture)
        {
            return new SolidColorBrush(value);
        }
    }
}

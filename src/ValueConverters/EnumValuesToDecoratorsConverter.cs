/*
 * Converts a collection of enum values into an array of EnumDecorator, and an array of decorators
 * back into an array of their wrapped values.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Lib.NetExtension.Misc;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(IEnumerable), typeof(EnumDecorator[]))]
    public class EnumValuesToDecoratorsConverter : ValueConverter<IEnumerable, EnumDecorator[]>
    {
        protected override EnumDecorator[] DoConvert(IEnumerable? value, CultureInfo culture)
        {
            // OfType drops nulls and items that are not enums, so a mixed list comes back shorter
            // after a round trip; a null collection gives an empty array.
            return value?.OfType<Enum>().Select(x => new EnumDecorator(x)).ToArray() ?? Array.Empty<EnumDecorator>();
        }

        protected override IEnumerable? DoConvertBack(EnumDecorator[]? value, CultureInfo culture)
        {
            return value?.Select(x => x.Value).ToArray() ?? Array.Empty<Enum>();
        }
    }
}

/*
 * Wraps an enum value in an EnumDecorator and unwraps it on the way back. Together with
 * CastResult, this lets only decorators count as valid converted results.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Lib.NetExtension.Misc;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(Enum), typeof(EnumDecorator))]
    public class EnumValueToDecoratorConverter : ValueConverter<Enum?, EnumDecorator?>
    {
        protected override EnumDecorator? DoConvert(Enum? value, CultureInfo culture)
        {
            // A null value is still wrapped, so DoConvert itself never returns null.
            return new EnumDecorator(value);
        }

        /// <summary>
        /// Accepts only EnumDecorator instances as a result; any other object is flagged invalid
        /// and gives null.
        /// </summary>
        protected override EnumDecorator? CastResult(object? value, out bool valueIsValid)
        {
            if (value is EnumDecorator result)
            {
                valueIsValid = true;
                return result;
            }
            valueIsValid = false;
            return null;
        }

        protected override Enum? DoConvertBack(EnumDecorator? value, CultureInfo culture)
        {
            // A null decorator, or one whose Value is null, throws instead of writing null back to
            // the source.
            var result = value?.Value;
            if (result == null)
            {
                throw new InvalidOperationException("Enum decorator is not set");
            }

            return result;
        }
    }
}

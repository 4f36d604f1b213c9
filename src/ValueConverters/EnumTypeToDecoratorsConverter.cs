/*
 * One-way converter that lists the values of an enum type, each wrapped in an EnumDecorator, in
 * the order EnumHelper.GetValues returns them.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Lib.NetExtension.Helpers;
using Lib.NetExtension.Misc;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(Type), typeof(EnumDecorator[]))]
    public class EnumTypeToDecoratorsConverter : OneWayValueConverter<Type, EnumDecorator[]>
    {
        protected override EnumDecorator[] DoConvert(Type value, CultureInfo culture)
        {
            // A null type or a non-enum type throws instead of producing an empty list.
            if (value == null || !value.IsEnum)
                throw new InvalidOperationException("Value must be of enum type");
            return EnumHelper.GetValues(value).Select(x => new EnumDecorator(x)).ToArray();
        }
    }
}

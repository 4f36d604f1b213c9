/*
 * Returns the runtime type of the value, or null for null, so a derived instance reports its own
 * type rather than a declared one.
 */
using System;
using System.Globalization;
using Lib.NetExtension.Extensions;
using Lib.NetExtension.Misc.MetaData;

namespace PRILEVIA.NextExtension.Windows.ValueConverters;

public class GetObjectTypeConverter : OneWayValueConverter<object?, Type?>
{
    protected override Type? DoConvert(object? value, CultureInfo culture)
    {
        if (value == null) return null; 
        return value.GetType();
    }
}

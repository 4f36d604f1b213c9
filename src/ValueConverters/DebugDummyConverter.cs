/*
 * Pass-through converter that returns the value unchanged in both directions. When ShouldBeOfType
 * is set and the value is not null, DoConvert first calls IsTypeOrDerivedType on the value's
 * runtime type; null values skip that call.
 */
using System;
using System.Globalization;
using System.Windows;
using Lib.NetExtension.Extensions;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    public class DebugDummyConverter : ValueConverter<object, object>
    {
        public Type? ShouldBeOfType { get; set; }

        protected override object DoConvert(object value, CultureInfo culture)
        {   
            if (ShouldBeOfType != null && value != null)
            {
                value.GetType()
                .IsTypeOrDerivedType(ShouldBeOfType);
            }
            return value;
        }

        protected override object DoConvertBack(object value, CultureInfo culture)
        {
            return value;
        }
    }
}

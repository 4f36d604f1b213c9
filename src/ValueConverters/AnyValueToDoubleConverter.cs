/*
 * Two-way converter that turns any source value into a double and, on the way back, tries to
 * restore the type of the last value it converted. DoConvert records that runtime type in
 * _initialType and DoConvertBack reads it, so the round trip depends on a Convert having run on
 * the same instance first; without one the double is returned as is.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(object), typeof(double))]
    public class AnyValueToDoubleConverter : ValueConverter<object, double>
    {
        /// <summary>
        /// Shared by every binding that uses this instance, and holds the type of the most recent
        /// non-null value.
        /// </summary>
        private Type? _initialType;

        protected override double DoConvert(object value, CultureInfo culture)
        {
            // Null gives 0 and keeps whatever type an earlier call recorded.
            if (value == null)
                return 0;

            _initialType = value.GetType();
            if (value is double v)
                return v;
            if (value is IConvertible c)
                return c.ToDouble(CultureInfo.InvariantCulture);
            // Values that are not IConvertible fall to TypeDescriptor converters, first double's
            // own and then the value type's; if neither fits, the result is 0.
            var typeConverter = TypeDescriptor.GetConverter(typeof(double));
            if (typeConverter.CanConvertFrom(value.GetType()))
            {
                return (double)(typeConverter.ConvertFrom(value) ?? 0);
            }
            typeConverter = TypeDescriptor.GetConverter(value.GetType());
            if (typeConverter.CanConvertTo(typeof(double)))
            {
                return (double)(typeConverter.ConvertTo(value, typeof(double)) ?? 0);
            }

            return 0;
        }

        protected override object DoConvertBack(double value, CultureInfo culture)
        {
            if (_initialType != null)
            {
                if (_initialType == typeof(double))
                    return value;
                // Asks double's converter first and then the original type's converter; if neither
                // can produce that type, the plain double is returned.
                var typeConverter = TypeDescriptor.GetConverter(typeof(double));
                if (typeConverter.CanConvertTo(_initialType))
                {
                    return typeConverter.ConvertTo(value, _initialType);
                }
                typeConverter = TypeDescriptor.GetConverter(_initialType);
                if (typeConverter.CanConvertFrom(typeof(double)))
                {
                    return typeConverter.ConvertFrom(value);
                }
            }

            return value;
        }
    }
}

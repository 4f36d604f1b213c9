/*
 * Two-way converter that turns any value into an int and records the last converted runtime type
 * in _initialType, so DoConvertBack can hand back a value of that type. After the IConvertible
 * path it tries only int's own TypeDescriptor converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(object), typeof(int))]
    public class AnyValueToIntConverter : ValueConverter<object, int>
    {
        private Type? _initialType;

        protected override int DoConvert(object value, CultureInfo culture)
        {
            if (value == null)
                return 0;

            _initialType = value.GetType();
            if (value is int i)
                return i;
            // Uses the invariant culture. A double is rounded to the nearest even number, so 2.5
            // gives 2 and 3.5 gives 4, and values out of int range throw OverflowException.
            if (value is IConvertible c)
                return c.ToInt32(CultureInfo.InvariantCulture);
            var typeConverter = TypeDescriptor.GetConverter(typeof(int));
            if (typeConverter.CanConvertFrom(value.GetType()))
            {
                return (int)(typeConverter.ConvertFrom(value) ?? 0);
            }

            return 0;
        }

        protected override object DoConvertBack(int value, CultureInfo culture)
        {
            if (_initialType != null)
            {
                if (_initialType == typeof(int))
                    return value;
                // With no recorded type, or when int's converter cannot reach that type, the int
                // itself is returned.
                var typeConverter = TypeDescriptor.GetConverter(typeof(int));
                if (typeConverter.CanConvertTo(_initialType))
                {
                    return typeConverter.ConvertTo(value, _initialType);
                }
            }
            return value;
        }
    }
}

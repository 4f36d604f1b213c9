/*
 * Tells whether a value is of, or derives from, a base type given either as the converter
 * parameter or by BaseType, with Invert flipping the answer.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Lib.NetExtension.Extensions;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(object), typeof(bool))]
    public class TypeInheritanceToBooleanConverter : ValueConverter<object?, bool, Type?>
    {
        public Type? BaseType { get; set; }
        public bool Invert { get; set; }

        protected override bool DoConvert(object? value, Type? parameter, CultureInfo culture)
        {
            bool ProcessInvert(bool x)
            {
                if (!Invert) return x;
                return !x;
            }

            // The converter parameter takes precedence over BaseType.
            var baseType = parameter ?? this.BaseType;
            if (value != null && baseType != null)
            {
                // A value that is itself a Type is checked as a type through IsTypeOrDerivedType;
                // any other value is tested as an instance.
                if (value is Type type)
                {
                    return ProcessInvert(type.IsTypeOrDerivedType(baseType));
                }
                return ProcessInvert(baseType.IsInstanceOfType(value));
            }

            // With no value or no base type, the uninverted answer is false, so Invert itself is
            // returned.
            return this.Invert;
        }

        protected override object? DoConvertBack(bool value, Type? parameter, CultureInfo culture)
        {   
            // True returns only the parameter, with BaseType not used here, and false gives null.
            return value ? parameter : null;
        }
    }
}

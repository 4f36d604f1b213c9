/*
 * One-way converter that reads the value at the end of the dot-separated PropertyName, starting
 * from the bound object and using reflection on each object's runtime type.
 */
using System;
using System.Globalization;
using System.Reflection;
using Lib.NetExtension.Misc.MetaData;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    public class GetPropertyValueConverter : OneWayValueConverter<object?, object?>
    {
        public string? PropertyName { get; set; }

        private object? GetPropertyValue(object? obj)
        {
            if (obj == null || PropertyName == null)
                return null;

            var props = PropertyName.Split('.');
            // Every segment is read, the last one included, so "Address.Street" returns the Street
            // value of the Address.
            for (int i = 0; i < props.Length; i++)
            {
                var p = props[i];
                // A null value midway stops the walk, and null is returned.
                if (obj == null)
                    break;

                var prop = obj.GetType().GetProperty(p);
                // A segment that is not a property of the current runtime type throws, naming both
                // the full path and that segment.
                if (prop == null)
                {
                    throw new InvalidOperationException($"Property path {PropertyName} is invalid: property {p} does not exists in type {obj.GetType().Name}");
                }

                obj = prop.GetValue(obj);
            }

            return obj;
        }

        protected override object? DoConvert(object? value, CultureInfo culture)
        {
            // Null input returns null even when PropertyName is unset.
            if (value == null) return null;

            if (PropertyName == null)
                throw new InvalidOperationException("Property PropertyName is not set");

            return GetPropertyValue(value);
        }
    }
}

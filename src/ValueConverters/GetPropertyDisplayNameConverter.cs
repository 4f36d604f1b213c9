/*
 * One-way converter that follows the dot-separated PropertyName from the bound object and returns
 * the display name declared on the last property in the path. GetPropertyDisplayName walks the
 * path by reflection on each object's runtime type. It reads the values of every segment except
 * the last, then looks up display attributes on the final property.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;
using System.Windows.Data;
using Lib.NetExtension.Extensions;
using Lib.NetExtension.Misc.MetaData;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(object), typeof(string))]
    public class GetPropertyDisplayNameConverter : OneWayValueConverter<object?, string?>
    {
        public string? PropertyName { get; set; }

        /// <summary>
        /// For "Address.Street" on a person, it reads the Address value, finds Street on that
        /// value's runtime type and returns Street's display name.
        /// </summary>
        private string? GetPropertyDisplayName(object? obj)
        {
            if (obj == null || PropertyName == null)
                return null;

            var props = PropertyName.Split('.');
            // The last segment is only located, never read, so the loop stops one segment short.
            for (int i = 0; i < props.Length - 1; i++)
            {
                var p = props[i];
                // A null value along the path ends the walk, and the method then returns null.
                if (obj == null)
                    break;

                var prop = obj.GetType().GetProperty(p);
                if (prop == null)
                {
                    // A missing intermediate property throws, while a missing last property only
                    // gives null.
                    throw new InvalidOperationException($"Property path {PropertyName} is invalid: property {p} does not exists in type {obj.GetType().Name}");
                }

                obj = prop.GetValue(obj);
            }

            if (obj != null)
            {
                var last = obj.GetType().GetProperty(props.Last());
                if (last != null)
                {
                    // Attributes are tried in order: IPropertyDisplayParameters, then
                    // DisplayAttribute, then DisplayNameAttribute. The first one found wins even
                    // if its name is null.
                    var displayParameters = last.FindCustomAttributeRecursively<IPropertyDisplayParameters>();
                    if (displayParameters != null)
                        return displayParameters.Name;
                    var displayAttribute = last.FindCustomAttributeRecursively<DisplayAttribute>();
                    if (displayAttribute != null)
                        return displayAttribute.Name;
                    var displayNameAttribute = last.FindCustomAttributeRecursively<DisplayNameAttribute>();
                    if (displayNameAttribute != null)
                        return displayNameAttribute.DisplayName;
                }
            }

            return null;
        }

        protected override string? DoConvert(object? value, CultureInfo culture)
        {  
            // A null value returns before PropertyName is checked, so an unset PropertyName throws
            // only for a non-null value.
            if (value == null) return null;

            if (PropertyName == null)
                throw new InvalidOperationException("Property PropertyName is not set");

            return GetPropertyDisplayName(value);
        }
    }
}

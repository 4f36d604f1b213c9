/*
 * One-way converter that turns a value into a string in fixed steps. An enum is replaced by its
 * description, then lower-cased if LowerCase is set, then formatted with Format and truncated to
 * MaxLength.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Lib.NetExtension.Extensions;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(object), typeof(string))]
    public class StringFormatConverter : OneWayValueConverter<object?, string?>
    {
        public string? Format { get; set; }
        public int MaxLength { get; set; } = -1;
        public bool LowerCase { get; set; }

        protected override string? DoConvert(object? value, CultureInfo culture)
        {
            if (value is Enum enumValue)
                value = enumValue.GetDescription();
            // ToLower uses the current culture.
            if (LowerCase) 
                value = value?.ToString()?.ToLower(); 

            // Without Format, the value's ToString is returned and MaxLength is not applied.
            if (Format == null)
            {
                if (value == null)
                    return null;

                return value.ToString();
            }

            var result = string.Format(Format, value) ?? string.Empty;
            // A negative MaxLength, such as the default -1, turns truncation off; Format "{0}"
            // with MaxLength 3 turns "Hello" into "Hel".
            if (MaxLength >= 0 && result.Length > MaxLength)
            {
                result = result.Substring(0, MaxLength);
            }
            return result;
        }
    }
}

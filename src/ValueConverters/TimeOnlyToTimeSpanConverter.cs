using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#if NET6_0_OR_GREATER
namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(TimeOnly), typeof(TimeSpan))]
    public class TimeOnlyToTimeSpanConverter : ValueConverter<TimeOnly?, TimeSpan?>
    {
  
        protected override TimeSpan? DoConvert(TimeOnly? value, CultureInfo culture)
        {
            if (!value.HasValue)
                return null;

            return value.Value.ToTimeSpan();
        }

        protected override TimeOnly? DoConvertBack(TimeSpan? value, CultureInfo culture)
        {
            if (!value.HasValue)
                return null;
            return TimeOnly.FromTimeSpan(value.Value);
        }
    }
}
#endif

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

#if NET6_0_OR_GREATER
namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(TimeOnly), typeof(TimeSpan))]
    public class DateOnlyToDateTimeConverter : ValueConverter<DateOnly?, DateTime?>
    {
        protected override DateTime? DoConvert(DateOnly? value, CultureInfo culture)
        {
            if (!value.HasValue)
                return null;
            return value.Value.ToDateTime(new TimeOnly(0, 0));
        }

        protected override DateOnly? DoConvertBack(DateTime? value, CultureInfo culture)
        {
            if (!value.HasValue)
                return null;
            return DateOnly.FromDateTime(value.Value);
        }
    }
}
#endif

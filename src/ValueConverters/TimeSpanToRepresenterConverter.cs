/*
 * Wraps a TimeSpan in a TimeSpanRepresenter set up with this converter's display settings, and
 * reads the TimeSpan back out of it.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Lib.NetExtension.Representers;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    [ValueConversion(typeof(TimeSpan), typeof(TimeSpanRepresenter))]
    public class TimeSpanToRepresenterConverter : ValueConverter<TimeSpan, TimeSpanRepresenter>
    {
        public bool ShowDaysSeparately { get; set; }

        public string MillisecondFormat { get; set; } = "ff";

        protected override TimeSpanRepresenter? DoConvert(TimeSpan value, CultureInfo culture)
        {
            // The settings are copied when each representer is created, so later changes to them
            // do not alter representers already produced.
            return new TimeSpanRepresenter(value)
            {
                MillisecondFormat = MillisecondFormat, 
                ShowDaysSeparately = ShowDaysSeparately
            };
        }

        protected override TimeSpan DoConvertBack(TimeSpanRepresenter? value, CultureInfo culture)
        {
            // A null representer converts back to a zero TimeSpan.
            return value?.Value ?? TimeSpan.Zero;
        }
    }
}

/*
 * Markup extensions that each ignore the service provider and return one fixed, already typed
 * value: false, true, double 0, int 0, int 1, DateTime.MinValue and a zero TimeSpan. Writing one
 * of them in XAML supplies a boxed value of the exact type, so no type converter has to parse a
 * string for the target property.
 */
using System;
using System.Windows.Markup;

namespace PRILEVIA.Desktop.Core.MarkupExtensions
{
    [MarkupExtensionReturnType(typeof(bool))]
    public class FalseExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return false;
        }
    }

    [MarkupExtensionReturnType(typeof(bool))]
    public class TrueExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return true;
        }
    }

    [MarkupExtensionReturnType(typeof(double))]
    public class DoubleZeroExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The cast boxes the result as a Double; a bare 0 would box an Int32, which a
            // double-typed target property would not accept.
            return (double)0;
        }
    }

    [MarkupExtensionReturnType(typeof(int))]
    public class IntZeroExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return 0;
        }
    }

    [MarkupExtensionReturnType(typeof(int))]
    public class IntOneExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return 1;
        }
    }

    [MarkupExtensionReturnType(typeof(DateTime))]
    public class DateTimeMinExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return DateTime.MinValue;
        }
    }

    [MarkupExtensionReturnType(typeof(TimeSpan))]
    public class TimeSpanMinExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return TimeSpan.Zero;
        }
    }
}

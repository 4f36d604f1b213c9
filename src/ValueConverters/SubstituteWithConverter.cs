using System.Globalization;
using Lib.NetExtension.Helpers;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{   
    /// <summary>
    /// Substitute a value by another.
    /// </summary>
    public class SubstituteWithConverter : OneWayValueConverter<object?, object?>
    {
        /// <summary>
        /// The source value. Substitution occurs when the converted value is the same as this sourve.
        /// By default to true;
        /// </summary>
        public object If { get; set; } = true;
        /// <summary>
        /// The result value.
        /// </summary>
        public object? Then { get; set; }

        /// <summary>
        /// Only values equal to If are replaced; all other values pass through unchanged.
        /// </summary>
        protected override object? DoConvert(object? value, CultureInfo culture)
        {
            if (ObjectEqualityHelper.IsSameValue(value, If))
                return Then;
            return value;
        }
    }
}

using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Lib.NetExtension.Helpers;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    /// <summary>
    /// True when the value equals the converter parameter; this is useful for radio buttons bound
    /// to one value each.
    /// </summary>
    [ValueConversion(typeof(object), typeof(bool))]
    public class EqualValuesToBoolConverter : ValueConverter<object?, bool, object?>
    {
        public bool Invert { get; set; }

        protected override bool DoConvert(object? value, object? parameter, CultureInfo culture)
        {
            var result = ObjectEqualityHelper.IsSameValue(value, parameter);
            return Invert == false ? result : !result;
        }

        /// <summary>
        /// Checked gives the parameter back and unchecked gives UnsetValue, which leaves the source
        /// unchanged when another radio button of the group is checked.
        /// </summary>
        protected override object? DoConvertBack(bool value, object? parameter, CultureInfo culture)
        {
            if (Invert)
                value = !value;
            return value == false ? DependencyProperty.UnsetValue : parameter;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Markup;
using Lib.NetExtension.Extensions;
using Lib.NetExtension.Helpers;

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
    /// <summary>
    /// A case container type for SwitchConverter converter.
    /// </summary>
    [ContentProperty(nameof(Then))]
    public class SwitchConverterCase
    {
        public SwitchConverterCase()
        { }

        public SwitchConverterCase(string @if, object then)
        {
            this.Then = then;
            this.If = @if;
        }

        public object? If { get; set; }

        public object? Then { get; set; }
        
        public override string ToString()
        {
            return $"If={this.If}; Then={this.Then}";
        }
    }

    /// <summary>
    /// A pseudo-switch on <see cref="SwitchConverter.Cases"/> collection items by equality.
    /// </summary>
    [ContentProperty(nameof(Cases))]
    public class SwitchConverter : OneWayValueConverter<object?, object?>
    {
        /// <summary>
        /// Gets or sets collection of test cases.
        /// </summary>
        public List<SwitchConverterCase> Cases { get; set; } = new();

        /// <summary>
        /// Gets or sets default result value.
        /// </summary>
        public object? Default { get; set; }
        
        /// <summary>
        /// The first case that matches wins, so order cases from most to least specific.
        /// </summary>
        protected override object? DoConvert(object? value, CultureInfo culture)
        {
            // Null returns null rather than Default, and null cases are never matched.
            if (value == null) 
                return null; 
            
            foreach (SwitchConverterCase converterCase in this.Cases)
            {
                // Case values set in markup are usually strings; IsSameValue lets an int 1 match
                // the case "1".
                if (ObjectEqualityHelper.IsSameValue(value, converterCase.If))
                {
                    return converterCase.Then;
                }
            }

            return this.Default;
        }
    }
}

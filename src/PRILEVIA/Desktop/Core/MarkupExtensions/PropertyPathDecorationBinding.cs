/*
 * Markup extension that hands XAML back the property path string it was built with, unchanged, so
 * a path can be written wherever a string value is expected.
 */
using System;
using System.Windows.Markup;
using Lib.NetExtension;
using Lib.NetExtension.Extensions;

namespace PRILEVIA.Desktop.Core.MarkupExtensions
{
    [MarkupExtensionReturnType(typeof(string))]
    public class PropertyPathDecorationBinding : MarkupExtension
    {
        public PropertyPathDecorationBinding(string path)
        {
            Path = path.NotNull();
            // An empty path is rejected when the extension is constructed, so ProvideValue never
            // yields an empty string.
            if (Path.IsNullOrEmpty())
                throw new ArgumentException("Property path cannot be empty");
        }

        public string Path { get; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Path;
        }
    }
}

/*
 * Base for converters that are also markup extensions and can be chained through Next. Convert
 * runs this converter first and then passes its result to Next. ConvertBack runs in the reverse
 * order, Next first and then this converter, so a chain A then B is undone as B then A.
 */
namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows.Data;
	using System.Windows.Markup;


	/// <summary>
	///   Общий базовый класс конвертеров значений с поддержкой цепочки конвертеров.</summary>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	public abstract class ValueConverterBase : MarkupExtension, IValueConverter
	{
		protected abstract object ConvertInternal(object value, Type targetType, object parameter, CultureInfo culture);

		protected abstract object ConvertBackInternal(object value, Type targetType, object parameter, CultureInfo culture);


		/// <summary>
		///   Следующий конвертер в цепочке. Может быть <see langword="null"/>.</summary>
		public IValueConverter Next { get; set; }


		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null culture becomes CurrentCulture for this converter only. Next still receives
			// the culture as the binding passed it.
			object result = ConvertInternal(value, targetType, parameter, culture ?? CultureInfo.CurrentCulture);
			if (Next != null)
				result = Next.Convert(result, targetType, parameter, culture);

			return result;
		}

		public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Unwinds the forward order: the later converter undoes its step before this one sees
			// the value.
			if (Next != null)
				value = Next.ConvertBack(value, targetType, parameter, culture);

			return ConvertBackInternal(value, targetType, parameter, culture ?? CultureInfo.CurrentCulture);
		}
	}
}

namespace PRILEVIA.NextExtension.Windows.MultiValueConverters
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Markup;

	using PRILEVIA.NextExtension.Windows.ValueConverters;


	/// <summary>
	/// Base of the multi-value converters, without back conversion. Each bound value is brought to
	/// TArgument as the single-value converters bring theirs.
	/// </summary>
	/// <typeparam name="TArgument">Type of each bound value.</typeparam>
	/// <typeparam name="TResult">Type of the result.</typeparam>
	[MarkupExtensionReturnType(typeof(IMultiValueConverter))]
	public abstract class OneWayMultiValueConverter<TArgument, TResult> : MarkupExtension, IMultiValueConverter
	{
		protected abstract TResult DoConvert(TArgument[] values, CultureInfo culture);


		/// <summary>
		/// A value that cannot be brought to TArgument gives DependencyProperty.UnsetValue, and
		/// DoConvert is not called.
		/// </summary>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			var arguments = new TArgument[values.Length];
			for (var i = 0; i < values.Length; i++)
			{
				arguments[i] = ValueConverterHelper.TryConvert<TArgument>(values[i], out var convertedSuccessfully);
				if (!convertedSuccessfully)
					return DependencyProperty.UnsetValue;
			}

			return DoConvert(arguments, culture ?? CultureInfo.CurrentCulture);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException("Back conversion is not supported");
		}


		/// <summary>
		/// The values that are neither null nor DependencyProperty.UnsetValue.
		/// </summary>
		protected IEnumerable<TArgument> GetNotEmptyArguments(TArgument[] values)
		{
			return values.Where(x => x != null && !ReferenceEquals(x, DependencyProperty.UnsetValue));
		}


		/// <summary>
		/// Returns the instance itself so the converter can be used directly as a XAML markup
		/// extension.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}
	}
}

namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Linq.Expressions;
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Markup;









	/// <summary>
	///   Базовый класс для создания собственных конвертеров значений с произвольным типом аргументов.</summary>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	public abstract class ValueConverter : ValueConverterBase
	{
		/// <summary>
		///   Возвращает конвертированное значение. Если методу передаётся <see langword="null"/>
		///   и тип <see cref="value"/> является ссылочным или типом значения, допускающем null,
		///   метод должен выполнить конвертацию <see cref="value"/> в <see langword="null"/> и вернуть результат.
		///   Если значение другого типа, операция конвертации пропускается - методу следует
		///   вернуть значение <see cref="DependencyProperty.UnsetValue"/>.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="targetType">Результирующий тип, куда должно преобразовываться входное признание значения.</param>
		/// <param name="parameter">Параметр конвертации. Может быть <see langword="null"/>.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Конвертированное значение, или <see cref="DependencyProperty.UnsetValue"/>,
		///   если операция конвертации почему-либо не была выполнена.</returns>
		protected abstract object DoConvert(object value, Type targetType, object parameter, CultureInfo culture);




		/// <summary>
		///   Возвращает значение, конвертированное обратно. Если методу передаётся <see langword="null"/>
		///   и тип <see cref="value"/> является ссылочным или типом значения, допускающем null,
		///   метод должен выполнить конвертацию <see cref="value"/> в <see langword="null"/> и вернуть результат.
		///   Если значение другого типа, операция конвертации пропускается - методу следует
		///   вернуть значение <see cref="DependencyProperty.UnsetValue"/>.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="targetType">Результирующий тип, куда должно преобразовываться входное признание значения.</param>
		/// <param name="parameter">Параметр конвертации. Может быть <see langword="null"/>.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Конвертированное значение, или <see cref="DependencyProperty.UnsetValue"/>,
		///   если операция конвертации почему-либо не была выполнена.</returns>
		protected abstract object DoConvertBack(object value, Type targetType, object parameter, CultureInfo culture);






		/// <summary>
		/// Sealed so that subclasses implement only DoConvert and the chaining in
		/// ValueConverterBase cannot be bypassed.
		/// </summary>
		protected sealed override object ConvertInternal(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return DoConvert(value, targetType, parameter, culture);
		}





		/// <summary>
		/// Sealed for the same reason; DoConvertBack receives the value after Next has already
		/// converted it back.
		/// </summary>
		protected sealed override object ConvertBackInternal(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return DoConvertBack(value, targetType, parameter, culture);
		}






		/// <summary>
		/// Returning the instance itself lets the converter be written as a XAML markup extension,
		/// for example Converter={local:SomeConverter}, without a resource. Each such markup usage
		/// creates its own instance.
		/// </summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}
	}
}

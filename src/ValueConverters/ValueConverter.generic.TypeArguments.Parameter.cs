namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Markup;









	/// <summary>
	///   Базовый класс для создания собственных конвертеров значений с указанным типом аргументов,
	///   включая параметр конвертации указанного типа.</summary>
	/// <typeparam name="TArgument">Тип конвертируемого значения.</typeparam>
	/// <typeparam name="TResult">Тип результата.</typeparam>
	/// <typeparam name="TParameter">Тип параметра конвертации. Для обязательного параметра указывать полный тип,
	///   для необязательного - полный nullable-тип.</typeparam>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	public abstract class ValueConverter<TArgument, TResult, TParameter> : ValueConverterBase
	{
		/// <summary>
		///   Возвращает конвертированное значение.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="parameter">Параметр конвертации. Может быть <see langword="null"/>.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Конвертированное значение, или <see cref="DependencyProperty.UnsetValue"/>,
		///   если операция конвертации почему-либо не была выполнена.</returns>
		protected abstract TResult DoConvert(TArgument value, TParameter parameter, CultureInfo culture);

		/// <summary>
		///   Возвращает значение, конвертированное обратно.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="parameter">Параметр конвертации. Может быть <see langword="null"/>.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Конвертированное значение, или <see cref="DependencyProperty.UnsetValue"/>,
		///   если операция конвертации почему-либо не была выполнена.</returns>
		protected abstract TArgument DoConvertBack(TResult value, TParameter parameter, CultureInfo culture);






		/// <summary><inheritdoc/></summary>
		protected sealed override object ConvertInternal(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Both the value and the parameter must convert successfully, otherwise UnsetValue is
			// returned and DoConvert is not called. For a value type TParameter, a missing
			// parameter (null) fails unless TParameter is Nullable, which is why optional
			// parameters need the nullable type.
			object result = DependencyProperty.UnsetValue;

			var argument = ValueConverterHelper.TryConvert<TArgument>(value, out var argumentConvertedSuccessfully);
			// Parameters written in XAML usually arrive as strings, for example "5", and are
			// converted here through TypeConverters into TParameter.
			var convertParameter = ValueConverterHelper.TryConvert<TParameter>(parameter, out var parameterConvertedSuccessfully);
			if (parameterConvertedSuccessfully && argumentConvertedSuccessfully)
			{
				result = DoConvert(argument, convertParameter, culture);
			}

			return result;
		}


		/// <summary><inheritdoc/></summary>
		protected sealed override object ConvertBackInternal(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Unlike the class without a parameter, there is no virtual CastResult hook here;
			// TryConvert is always used.
			var castedResult = ValueConverterHelper.TryConvert<TResult>(value, out var isValid);
			var convertParameter = ValueConverterHelper.TryConvert<TParameter>(parameter, out var parameterConvertedSuccessfully);
			if (isValid && parameterConvertedSuccessfully)
			{
				return DoConvertBack(castedResult, convertParameter, culture);
			}

			return DependencyProperty.UnsetValue;
		}


		/// <summary><inheritdoc/></summary>
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// Returns the instance itself so the converter can be used directly as a XAML markup
			// extension.
			return this;
		}
	}
}

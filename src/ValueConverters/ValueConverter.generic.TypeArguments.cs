namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Markup;








	/// <summary>
	///   Базовый класс для создания собственных конвертеров значений с указанным типом аргументов.</summary>
	/// <typeparam name="TArgument">Тип конвертируемого значения.</typeparam>
	/// <typeparam name="TResult">Тип результата.</typeparam>
	[MarkupExtensionReturnType(typeof(IValueConverter))]
	public abstract class ValueConverter<TArgument, TResult> : ValueConverterBase
	{
		/// <summary>
		///   Возвращает конвертированное значение.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Конвертированное значение, или <see cref="DependencyProperty.UnsetValue"/>,
		///   если операция конвертации почему-либо не была выполнена.</returns>
		protected abstract TResult DoConvert(TArgument value, CultureInfo culture);

		/// <summary>
		///   Возвращает значение, конвертированное обратно.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Конвертированное значение, или <see cref="DependencyProperty.UnsetValue"/>,
		///   если операция конвертации почему-либо не была выполнена.</returns>
		protected abstract TArgument DoConvertBack(TResult value, CultureInfo culture);







		/// <summary>
		///   Выполняет прямую конвертацию.</summary>
		/// <param name="value">Значение для конвертации.</param>
		/// <param name="parameter">Параметр конвертации. Может быть <see langword="null"/>.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Результат конвертации.</returns>
		public TResult Convert(TArgument value, object parameter = null, CultureInfo culture = null)
		{
			// Goes through the full Convert path, so chaining with Next also applies. The cast
			// throws InvalidCastException when the result is DependencyProperty.UnsetValue because
			// the argument could not be converted, or when Next returns another type.
			return (TResult)Convert(value, typeof(TResult), parameter, culture);
		}




		/// <summary><inheritdoc/></summary>
		protected sealed override object ConvertInternal(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// UnsetValue tells WPF that no value was produced, so the binding falls back to
			// FallbackValue or the default, instead of receiving a wrongly typed result.
			object result = DependencyProperty.UnsetValue;

			// When TryConvert succeeds for a null value, for example with a reference TArgument,
			// DoConvert is called with null and must handle it.
			var argument = ValueConverterHelper.TryConvert<TArgument>(value, out bool convertedSuccessfully);
			if (convertedSuccessfully)
			{
				result = DoConvert(argument, culture);
			}

			return result;
		}

		/// <summary><inheritdoc/></summary>
		protected sealed override object ConvertBackInternal(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The argument type check goes through a virtual hook so that a subclass can accept
			// result values that TryConvert would reject.
			var castedResult = CastResult(value, out bool isValid);
			if (isValid)
			{
				return DoConvertBack(castedResult, culture);
			}

			return DependencyProperty.UnsetValue;
		}

		/// <summary>
		///   Выполняет приведение аргумента <see cref="value"/> к типу <see cref="TResult"/>.</summary>
		/// <param name="value">Значение, которое необходимо привести.</param>
		/// <param name="valueIsValid">Будет возвращено <see langword="true"/>, если приведение прошло успешно.</param>
		/// <returns> Приведённое значение.</returns>
		protected virtual TResult CastResult(object value, out bool valueIsValid)
		{
			// By default uses the same rules as forward conversion of the argument.
			return ValueConverterHelper.TryConvert<TResult>(value, out valueIsValid);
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

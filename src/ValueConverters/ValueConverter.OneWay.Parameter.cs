namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Markup;






	/// <summary>
	///   Конвертер без поддержки обратной конвертации,
	///   включая параметр конвертации указанного типа.</summary>
	/// <typeparam name="TArgument">Тип конвертируемого значения.</typeparam>
	/// <typeparam name="TResult">Тип результата.</typeparam>
	/// <typeparam name="TParameter">Тип параметра конвертации. Для обязательного параметра указывать полный тип,
	///   для необязательного - полный nullable-тип.</typeparam>
	public abstract class OneWayValueConverter<TArgument, TResult, TParameter> : ValueConverter<TArgument, TResult, TParameter>
	{
		/// <summary>
		///   Возвращает значение, конвертированное обратно. Не поддерживается в этом классе.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="parameter">Параметр конвертации. Может быть <see langword="null"/>.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Конвертированное значение.</returns>
		protected sealed override TArgument DoConvertBack(TResult value, TParameter parameter, CultureInfo culture)
		{
			// Sealed and throwing, so using this converter in a TwoWay binding fails with
			// NotSupportedException when the target writes back.
			throw new NotSupportedException("Back conversion is not supported");
		}
	}
}

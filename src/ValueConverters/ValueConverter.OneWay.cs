namespace PRILEVIA.NextExtension.Windows.ValueConverters
{
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Markup;





	/// <summary>
	///   Конвертер без поддержки обратной конвертации.</summary>
	/// <typeparam name="TArgument">Тип конвертируемого значения.</typeparam>
	/// <typeparam name="TResult">Тип результата.</typeparam>
	public abstract class OneWayValueConverter<TArgument, TResult> : ValueConverter<TArgument, TResult>
	{
		/// <summary>
		///   Возвращает значение, конвертированное обратно. Не поддерживается в этом классе.</summary>
		/// <param name="value">Исходное значение.</param>
		/// <param name="culture">Информация о культуре. Может быть <see langword="null"/>.</param>
		/// <returns> Конвертированное значение.</returns>
		protected sealed override TArgument DoConvertBack(TResult value, CultureInfo culture)
		{
			// Throws rather than returning UnsetValue. A TwoWay binding using this converter
			// therefore raises NotSupportedException on every update of the source, so use OneWay
			// bindings.
			throw new NotSupportedException("Back conversion is not supported");
		}
	}
}

/*
 * Tests the multi-value converters on mixed inputs. The boolean AND ignores arguments it cannot
 * read, and the concatenation skips null collections.
 */
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using PRILEVIA.NextExtension.Windows.MultiValueConverters;
using Xunit;

namespace Tests;

public class MultiValueConverterTests
{
	private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

	[Fact]
	public void BooleanAndMultiConverter_SkipsNullsAndUnsetValues_AndIsFalseWithoutArguments()
	{
		IMultiValueConverter converter = new BooleanAndMultiConverter();

		// Null and UnsetValue entries are dropped, so only the two trues are combined.
		Assert.True((bool)converter.Convert(new object?[] { true, null, true }!, typeof(bool), null, Culture));
		Assert.True((bool)converter.Convert(new[] { true, DependencyProperty.UnsetValue, true }, typeof(bool), null, Culture));
		Assert.False((bool)converter.Convert(new object?[] { true, false }!, typeof(bool), null, Culture));
		// Once the null is dropped no argument remains, and the result is false.
		Assert.False((bool)converter.Convert(new object?[] { null }!, typeof(bool), null, Culture));
	}

	[Fact]
	public void ConcatenationMultiConverter_SkipsNullCollections()
	{
		IMultiValueConverter converter = new ConcatenationMultiConverter();

		var result = (IEnumerable)converter.Convert(new object?[] { new[] { 1, 2 }, null, new List<string> { "a" } }!, typeof(IEnumerable), null, Culture);

		// Elements keep their source order across both collections.
		Assert.Equal(new object[] { 1, 2, "a" }, result.Cast<object>());
	}
}

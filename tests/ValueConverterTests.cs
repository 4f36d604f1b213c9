/*
 * Tests single-value converters on edge cases. These include inversion both ways, markup strings
 * compared with typed values, culture-independent thresholds, enum lists, property paths,
 * trimming, remembered source types and chaining through Next.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Lib.NetExtension.Misc;
using PRILEVIA.NextExtension.Windows.ValueConverters;
using Xunit;

namespace Tests;

public class ValueConverterTests
{
	private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

	[Fact]
	public void BooleanToVisibilityConverter_WithInvert_ConvertsBothWays()
	{
		IValueConverter converter = new BooleanToVisibilityConverter { Invert = true };

		Assert.Equal(Visibility.Collapsed, converter.Convert(true, typeof(Visibility), null, Culture));
		Assert.Equal(Visibility.Visible, converter.Convert(false, typeof(Visibility), null, Culture));
		Assert.False((bool)converter.ConvertBack(Visibility.Visible, typeof(bool), null, Culture));
		// ConvertBack treats Hidden like Collapsed, as not visible, which Invert turns into true.
		Assert.True((bool)converter.ConvertBack(Visibility.Hidden, typeof(bool), null, Culture));
	}

	[Fact]
	public void ValueMatching_StringWrittenInMarkupMatchesBoundInt_InvertConvertsBack_AnUncheckedRadioLeavesTheSource_AndSwitchFallsBackToDefault()
	{
		IValueConverter equal = new ValueEqualToBoolConverter { Value = "5" };
		IValueConverter notEqual = new ValueEqualToBoolConverter { Value = "5", Invert = true };
		IValueConverter radio = new EqualValuesToBoolConverter();
		IValueConverter switchConverter = new SwitchConverter { Cases = { new SwitchConverterCase("a", 1), new SwitchConverterCase("1", 2) }, Default = 0 };

		// The markup string "5" equals the bound int 5, while 6 does not.
		Assert.True((bool)equal.Convert(5, typeof(bool), null, Culture));
		Assert.False((bool)equal.Convert(6, typeof(bool), null, Culture));
		// With Invert, true only says the value is not "5" and names no value to write, so the
		// source is left alone; false gives "5" back.
		Assert.Same(DependencyProperty.UnsetValue, notEqual.ConvertBack(true, typeof(object), null, Culture));
		Assert.Equal("5", notEqual.ConvertBack(false, typeof(object), null, Culture));
		Assert.Equal("5", radio.ConvertBack(true, typeof(object), "5", Culture));
		// An unchecked radio button leaves the source unchanged instead of writing a value.
		Assert.Same(DependencyProperty.UnsetValue, radio.ConvertBack(false, typeof(object), "5", Culture));
		Assert.Equal(1, switchConverter.Convert("a", typeof(object), null, Culture));
		// The int 1 matches the case written as "1"; "b" matches neither case and gets Default 0.
		Assert.Equal(2, switchConverter.Convert(1, typeof(object), null, Culture));
		Assert.Equal(0, switchConverter.Convert("b", typeof(object), null, Culture));
	}

	[Fact]
	public void IfThenElseConverter_NullMatchesOnlyNull_AndTextMatchesByTheOtherType()
	{
		IValueConverter byDefault = new IfThenElseConverter { Then = "then", Else = "else" };
		IValueConverter ifNull = new IfThenElseConverter { If = null!, Then = "then", Else = "else" };

		// The default If matches the text "True" but not null.
		Assert.Equal("then", byDefault.Convert("True", typeof(object), null, Culture));
		Assert.Equal("else", byDefault.Convert(null, typeof(object), null, Culture));
		Assert.Equal("then", ifNull.Convert(null, typeof(object), null, Culture));
		// With If set to null only null matches; an empty string goes to Else.
		Assert.Equal("else", ifNull.Convert(string.Empty, typeof(object), null, Culture));
	}

	[Fact]
	public void ValueLargerThanToBoolConverter_ReadsAThresholdWrittenInMarkup_WhateverTheCurrentCulture()
	{
		StaThread.Run(() =>
		{
			// This culture writes decimals with a comma, yet the threshold "0.5" must still read
			// as one half.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			IValueConverter converter = new ValueLargerThanToBoolConverter { Value = "0.5" };

			Assert.True((bool)converter.Convert(0.7, typeof(bool), null, Culture));
			// The comparison is strict: 0.5 is not larger than 0.5.
			Assert.False((bool)converter.Convert(0.5, typeof(bool), null, Culture));
		});
	}

	[Fact]
	public void TypeInheritanceToVisibilityConverter_ChecksTheTypeParameter()
	{
		IValueConverter converter = new TypeInheritanceToVisibilityConverter();

		// A string implements IComparable, so it shows; a double is not a string, so it is
		// collapsed.
		Assert.Equal(Visibility.Visible, converter.Convert("text", typeof(Visibility), typeof(IComparable), Culture));
		Assert.Equal(Visibility.Collapsed, converter.Convert(1.5, typeof(Visibility), typeof(string), Culture));
	}

	[Fact]
	public void EnumDecorators_ListEveryValue_AndTheSelectionConvertsBack()
	{
		IValueConverter list = new EnumTypeToDecoratorsConverter();
		IValueConverter selection = new EnumValueToDecoratorConverter();

		var items = (EnumDecorator[])list.Convert(typeof(DayOfWeek), typeof(object), null, Culture);

		Assert.Equal(Enum.GetValues<DayOfWeek>().Cast<Enum>(), items.Select(x => x.Value));
		// DayOfWeek starts at Sunday, so index 2 is Tuesday; the selected value maps to that
		// decorator and back.
		Assert.Equal(items[2], selection.Convert(DayOfWeek.Tuesday, typeof(object), null, Culture));
		Assert.Equal(DayOfWeek.Tuesday, selection.ConvertBack(items[2], typeof(DayOfWeek), null, Culture));
	}

	[Fact]
	public void GetPropertyValueConverter_FollowsThePath_AndAWrongNameThrows()
	{
		IValueConverter converter = new GetPropertyValueConverter { PropertyName = "A.B" };

		Assert.Equal(5, converter.Convert(new { A = new { B = 5 } }, typeof(object), null, Culture));
		// An int has no property B, so the second step of the path throws.
		Assert.Throws<InvalidOperationException>(() => converter.Convert(new { A = 5 }, typeof(object), null, Culture));
	}

	[Fact]
	public void StringFormatConverter_FormatsAndCutsToMaxLength()
	{
		IValueConverter converter = new StringFormatConverter { Format = "Total: {0}", MaxLength = 8 };

		// The formatted "Total: 123" is cut to its first 8 characters, "Total: 1".
		Assert.Equal("Total: 1", converter.Convert(123, typeof(string), null, Culture));
	}

	[Fact]
	public void AnyValueToIntConverter_ConvertsBackToTheSourceType()
	{
		IValueConverter converter = new AnyValueToIntConverter();

		Assert.Equal(3, converter.Convert(2.6, typeof(int), null, Culture));
		// 2.6 becomes 3, and ConvertBack returns a double because the last converted source was
		// one.
		Assert.Equal(4.0, converter.ConvertBack(4, typeof(object), null, Culture));

		converter.Convert(7, typeof(int), null, Culture);
		// After an int source, the same ConvertBack gives an int.
		Assert.Equal(4, converter.ConvertBack(4, typeof(object), null, Culture));
	}

	[Fact]
	public void ColorToBrushConverter_ThenBrushToColorConverter_GiveTheColourBack()
	{
		IValueConverter toBrush = new ColorToBrushConverter { Opacity = 0.5 };
		IValueConverter toColor = new BrushToColorConverter();

		var brush = (SolidColorBrush)toBrush.Convert(Colors.Red, typeof(Brush), null, Culture);

		Assert.Equal(0.5, brush.Opacity);
		// The opacity is set on the brush and leaves the colour's alpha alone, so Red comes back
		// unchanged.
		Assert.Equal(Colors.Red, toColor.Convert(brush, typeof(Color), null, Culture));
	}

	[Fact]
	public void DateOnlyAndTimeOnlyConverters_ConvertBothWays()
	{
		IValueConverter date = new DateOnlyToDateTimeConverter();
		IValueConverter time = new TimeOnlyToTimeSpanConverter();

		Assert.Equal(new DateTime(2024, 2, 29), date.Convert(new DateOnly(2024, 2, 29), typeof(DateTime?), null, Culture));
		// Converting back drops the time of day.
		Assert.Equal(new DateOnly(2024, 2, 29), date.ConvertBack(new DateTime(2024, 2, 29, 13, 0, 0), typeof(DateOnly?), null, Culture));
		Assert.Equal(new TimeSpan(1, 2, 3), time.Convert(new TimeOnly(1, 2, 3), typeof(TimeSpan?), null, Culture));
		Assert.Equal(new TimeOnly(4, 5, 6), time.ConvertBack(new TimeSpan(4, 5, 6), typeof(TimeOnly?), null, Culture));
	}

	[Fact]
	public void ConverterBase_ChainsNextBothWays_AndAnUnconvertibleArgumentGivesUnsetValue()
	{
		IValueConverter chain = new BooleanInversionConverter { Next = new BooleanToVisibilityConverter() };

		// True is inverted to false before the next converter hides the element.
		Assert.Equal(Visibility.Collapsed, chain.Convert(true, typeof(Visibility), null, Culture));
		// ConvertBack runs the chain in reverse: Collapsed becomes false, then true.
		Assert.True((bool)chain.ConvertBack(Visibility.Collapsed, typeof(bool), null, Culture));
		// A plain object cannot be read as a bool, so the chain yields UnsetValue.
		Assert.Same(DependencyProperty.UnsetValue, chain.Convert(new object(), typeof(Visibility), null, Culture));
	}
}

/*
 * Tests the wait cursor's live-instance count and two markup extensions.
 */
using PRILEVIA.Desktop.Core.MarkupExtensions;
using PRILEVIA.NextExtension.Windows.Ui;
using Xunit;

namespace Tests;

public class UiTests
{
	[Fact]
	public void WaitCursor_CountsAnInstanceUntilItsFirstDispose()
	{
		StaThread.Run(() =>
		{
			var before = WaitCursor.ActiveCount;
			var cursor = new WaitCursor(autoDisposeOnApplicationIdle: false);
			Assert.Equal(before + 1, WaitCursor.ActiveCount);

			cursor.Dispose();
			// The second Dispose leaves the count alone, so it drops by one only.
			cursor.Dispose();
			Assert.Equal(before, WaitCursor.ActiveCount);
		});
	}

	[Fact]
	public void MarkupExtensions_HandBackThePathAndTypedConstants()
	{
		Assert.Equal("A.B", new PropertyPathDecorationBinding("A.B").ProvideValue(null!));
		// An empty path is refused at construction, and DoubleZeroExtension must hand back a
		// double, not an int.
		Assert.Throws<ArgumentException>(() => new PropertyPathDecorationBinding(string.Empty));
		Assert.IsType<double>(new DoubleZeroExtension().ProvideValue(null!));
	}
}

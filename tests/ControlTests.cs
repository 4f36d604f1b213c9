/*
 * Tests the case-based style and template selectors and the ItemsGrid panel. It checks which case
 * wins for a value, and how the grid's rows and cells follow an observable item source, its header
 * switch and per-column settings.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using PRILEVIA.NextExtension.Windows.Controls;
using PRILEVIA.NextExtension.Windows.ValueConverters;
using Xunit;

namespace Tests;

public class ControlTests
{
	[Fact]
	public void CaseStyleSelector_TriesCasesInOrder_AfterTheValueConverter_ThenDefault()
	{
		var five = new Style();
		var integer = new Style();
		var forNull = new Style();
		var fallback = new Style();
		var selector = new CaseStyleSelector
		{
			Cases =
			{
				new ValueCaseStyleSelectorItem { If = "5", Then = five },
				new CaseStyleSelectorIntTypeItem { Then = integer },
				new NullCaseStyleSelectorItem { Then = forNull },
			},
			Default = fallback,
		};

		// Null passes the value and type cases and reaches the null case; the int 5 matches the
		// string "5" of the first case.
		Assert.Same(forNull, selector.SelectStyle(null, null!));
		Assert.Same(five, selector.SelectStyle(5, null!));
		// A long 6 fails the first case, but the test expects the int-type case to take it.
		Assert.Same(integer, selector.SelectStyle(6L, null!));
		Assert.Same(fallback, selector.SelectStyle("hello", null!));

		// With the converter the cases see "hello".Length, which is 5, so the first case wins.
		selector.ValueConverter = new GetPropertyValueConverter { PropertyName = "Length" };
		Assert.Same(five, selector.SelectStyle("hello", null!));
	}

	[Fact]
	public void CaseDataTemplateSelector_NullCaseMatchesNull()
	{
		var forNull = new DataTemplate();
		var integer = new DataTemplate();
		var selector = new CaseDataTemplateSelector
		{
			Cases =
			{
				new CaseDataTemplateSelectorIntTypeItem { Then = integer },
				new NullCaseDataTemplateSelectorItem { Then = forNull },
			},
		};

		Assert.Same(forNull, selector.SelectTemplate(null, null!));
		Assert.Same(integer, selector.SelectTemplate(1, null!));
		// With no Default, a value that no case matches yields null.
		Assert.Null(selector.SelectTemplate("text", null!));
	}

	[Fact]
	public void ItemsGrid_KeepsAHeaderRowAndARowPerItem_InSourceOrder_AndTakesLaterHeadersAndCellTemplates_AndRemovesValueTypeItems()
	{
		StaThread.Run(() =>
		{
			var grid = new ItemsGrid();
			grid.BeginInit();
			grid.ColumnDefinitions.Add(new ColumnDefinition());
			grid.ColumnDefinitions.Add(new ColumnDefinition());
			grid.EndInit();
			var items = new ObservableCollection<string> { "a", "b" };
			int RowOf(string item) => Grid.GetRow(grid.Children.OfType<ItemsGrid.DataCell>().First(x => item.Equals(x.Content)));

			grid.ItemsSource = items;
			// One header row plus one row per item gives 3 rows; 4 children are 2 items by 2
			// columns, with no header cells yet.
			Assert.Equal(3, grid.RowDefinitions.Count);
			Assert.Equal(4, grid.Children.Count);

			items.Add("c");
			items.Insert(1, "x");
			Assert.Equal(5, grid.RowDefinitions.Count);
			// Items now read a, x, b, c, and each sits in the row after its index, row 0 being the
			// header row.
			Assert.Equal(new[] { 1, 2, 3, 4 }, items.Select(RowOf));

			items.Remove("a");
			Assert.Equal(4, grid.RowDefinitions.Count);
			// Three items by two columns leave 6 cells, and the rows close up to 1 through 3.
			Assert.Equal(6, grid.Children.Count);
			Assert.DoesNotContain(grid.Children.OfType<ItemsGrid.DataCell>(), x => "a".Equals(x.Content));
			Assert.Equal(new[] { 1, 2, 3 }, items.Select(RowOf));

			// Headers recreated after the items stay in the first row.
			grid.IsHeadersVisible = true;
			grid.IsHeadersVisible = false;
			// Hidden headers keep their row at zero height; the last row definition uses star
			// sizing.
			Assert.Equal(0, grid.RowDefinitions[0].Height.Value);
			Assert.True(grid.RowDefinitions[^1].Height.IsStar);

			grid.IsHeadersVisible = true;
			ItemsGrid.SetHeader(grid.ColumnDefinitions[1], "B");
			Assert.Contains(grid.Children.OfType<ItemsGrid.HeaderCell>(), x => "B".Equals(x.Content) && Grid.GetColumn(x) == 1);
			var template = new DataTemplate();
			ItemsGrid.SetCellTemplate(grid.ColumnDefinitions[1], template);
			// Items x, b and c each get the template in column 1.
			Assert.Equal(3, grid.Children.OfType<ItemsGrid.DataCell>().Count(x => Grid.GetColumn(x) == 1 && x.ContentTemplate == template));

			// A value-type item is boxed anew for each change, so its row is found by value.
			var numbers = new ObservableCollection<int> { 1, 2 };
			grid.ItemsSource = numbers;
			numbers.Remove(1);
			// Only the header row and the row for 2 remain.
			Assert.Equal(2, grid.RowDefinitions.Count);
			Assert.DoesNotContain(grid.Children.OfType<ItemsGrid.DataCell>(), x => 1.Equals(x.Content));
		});
	}
}

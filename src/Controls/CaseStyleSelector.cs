/*
 * Picks a Style for an item in a fixed order: it optionally converts the item, then tries Cases in
 * list order, then hands off to NextStyleSelector, then falls back to Default, then to the base
 * selector. The case item subclasses bind the generic case kinds to Style for use in XAML.
 * ColumnDefinitionWithItemTemplate adds an ItemTemplate dependency property to a grid column
 * definition.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace PRILEVIA.NextExtension.Windows.Controls;

[ContentProperty("Cases")]
public class CaseStyleSelector : StyleSelector
{
	public IValueConverter? ValueConverter { get; set; }
	
	public override Style? SelectStyle(object? item, DependencyObject container)
	{
		if (ValueConverter != null)
		{
			// A null result ends the selection with null at once, skipping Cases,
			// NextStyleSelector and Default; a non-null result replaces the item for every later
			// step.
			object? converted = ValueConverter.Convert(item, typeof(object), null, CultureInfo.CurrentCulture);
			
			if (converted == null)
			{
				return null;
			}
			
			item = converted;
		}
		
		foreach (CaseSelectorItem<Style> caseItem in Cases)
		{
			Style? appliedThen = caseItem.TryApply(item);
			
			if (appliedThen != null)
			{
				return appliedThen;
			}
		}

		// Once NextStyleSelector is set, it answers for every item that no case matched, so
		// Default and the base selector are not reached.
		if (NextStyleSelector != null)
		{
			return NextStyleSelector.SelectStyle(item, container);
		}
		
		if (Default != null)
		{
			return Default;
		}
		
		return base.SelectStyle(item, container);
	}

	public StyleSelector? NextStyleSelector { get; set; }
	public Style? Default { get; set; }
	public List<CaseSelectorItem<Style>> Cases { get; set; } = new();
}

public class CaseStyleSelectorCustomTypeItem : CaseSelectorCustomTypeItem<Style>
{}

public class CaseStyleSelectorEnumTypeItem : CaseSelectorEnumTypeItem<Style>
{}

public class CaseStyleSelectorFloatingPointTypeItem : CaseSelectorFloatingPointTypeItem<Style>
{}

public class CaseStyleSelectorIntTypeItem : CaseSelectorIntTypeItem<Style>
{}

public class NullCaseStyleSelectorItem : NullCaseSelectorItem<Style>
{}

public class ValueCaseStyleSelectorItem : ValueCaseSelectorItem<Style>
{}

public class ColumnDefinitionWithItemTemplate : ColumnDefinition
{
    public DataTemplate? ItemTemplate
    {
        get => (DataTemplate?)GetValue(ItemTemplateProperty);
        set => SetValue(ItemTemplateProperty, value);
    }

    public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register(
        "ItemTemplate", typeof(DataTemplate), typeof(ColumnDefinitionWithItemTemplate), new FrameworkPropertyMetadata(null));
}

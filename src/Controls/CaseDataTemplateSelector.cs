using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace PRILEVIA.NextExtension.Windows.Controls;

[ContentProperty("Cases")]
public class CaseDataTemplateSelector : DataTemplateSelector
{
	/// <summary>
	/// Cases are tried in list order and the first non-null Then wins. After that come Default,
	/// then the base result. A null item is tried too, so NullCaseDataTemplateSelectorItem can
	/// match it.
	/// </summary>
	public override DataTemplate? SelectTemplate(object? item, DependencyObject container)
	{
		foreach (CaseSelectorItem<DataTemplate> caseItem in Cases)
		{
			DataTemplate? appliedThen = caseItem.TryApply(item);

			if (appliedThen != null)
			{
				return appliedThen;
			}
		}

		if (Default != null)
		{
			return Default;
		}

		return base.SelectTemplate(item, container);
	}

	public DataTemplate? Default { get; set; }
	public List<CaseSelectorItem<DataTemplate>> Cases { get; set; } = new();
}

/// <summary>
/// Non-generic DataTemplate versions of each case kind, so XAML can declare them as elements
/// without naming type arguments.
/// </summary>
public class CaseDataTemplateSelectorCustomTypeItem : CaseSelectorCustomTypeItem<DataTemplate>
{}

public class CaseDataTemplateSelectorEnumTypeItem : CaseSelectorEnumTypeItem<DataTemplate>
{}

public class CaseDataTemplateSelectorFloatingPointTypeItem : CaseSelectorFloatingPointTypeItem<DataTemplate>
{}

public class CaseDataTemplateSelectorIntTypeItem : CaseSelectorIntTypeItem<DataTemplate>
{}

public class NullCaseDataTemplateSelectorItem : NullCaseSelectorItem<DataTemplate>
{}

public class ValueCaseDataTemplateSelectorItem : ValueCaseSelectorItem<DataTemplate>
{}

using System.Windows;

namespace PRILEVIA.NextExtension.Windows.Controls;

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

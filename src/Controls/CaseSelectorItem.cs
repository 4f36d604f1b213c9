/*
 * Defines the case kinds that the case-based selectors walk: each case tests an item through
 * IsApplicable and, on a match, TryApply hands back its Then value, otherwise null. Type-based
 * cases accept either an object or a Type, and use the type from ICustomTypeProvider when the item
 * implements it. The enum, floating-point and integral cases also look through Nullable<T>. The
 * null case matches only a null item, and the value case compares If with the item.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Markup;
using Lib.NetExtension.Extensions;

namespace PRILEVIA.NextExtension.Windows.Controls;

[ContentProperty("Then")]
public abstract class CaseSelectorItem<T>
where T: class
{
	/// <summary>
	/// A match whose Then is null still returns null, so the calling selector cannot tell it from a
	/// miss and moves on to the next case.
	/// </summary>
	public T? TryApply(object? item)
	{
		if (IsApplicable(item))
		{
			return Then;
		}

		return null;
	}

	protected abstract bool IsApplicable(object? item);

	public T? Then { get; set; }
}

public abstract class CaseSelectorCustomTypeItem<T> : CaseSelectorItem<T>
	where T : class
{
	public Type? If { get; set; }
	/// <summary>
	/// Defaults to true, so only the identical type matches; set it to false to also accept derived
	/// types and implementing types.
	/// </summary>
	public bool ExactMatch { get; set; } = true;

	protected CaseSelectorCustomTypeItem()
	{}
	
	protected CaseSelectorCustomTypeItem(Type? @if, T? then)
	{
		Then = then;
		If = @if;
	}

	protected override bool IsApplicable(object? item)
	{
		if (item == null)
		{
			return false;
		}

		// A Type passed as the item is tested directly; any other object is tested by its runtime
		// type.
		Type itemType = (item as Type) ?? item.GetType();

		if (item is ICustomTypeProvider customTypeProvider)
		{
			itemType = customTypeProvider.GetCustomType();
		}
		
		if (itemType == If)
		{
			return true;
		}
		else if (!ExactMatch && If != null)
		{
			if (itemType.IsSubclassOf(If))
			{
				return true;
			}
			
			// This check also covers interfaces: with If set to an interface and ExactMatch false,
			// any item whose type implements it matches.
			if (If.IsAssignableFrom(itemType))
			{
				return true;
			}
		}
		
		return false;
	}
    
	public override string ToString()
	{
		return $"If={If}; Then={Then}";
	}
}

public abstract class CaseSelectorEnumTypeItem<T> : CaseSelectorItem<T>
    where T : class
{
    protected override bool IsApplicable(object? item)
    {
        if (item == null)
        {
            return false;
        }

        Type itemType = (item as Type) ?? item.GetType();

        if (item is ICustomTypeProvider customTypeProvider)
        {
            itemType = customTypeProvider.GetCustomType();
        }
        
        // A boxed nullable reports its underlying type from GetType, so this lookup matters when
        // the item is a Type such as typeof(int?), which gives int.
        Type? underlyingType = Nullable.GetUnderlyingType(itemType);
        
        if (itemType.IsEnum || (underlyingType != null && underlyingType.IsEnum))
        {
            return true;
        }
        
        return false;
    }
}

public abstract class CaseSelectorFloatingPointTypeItem<T> : CaseSelectorItem<T>
    where T : class
{
    protected override bool IsApplicable(object? item)
    {
        if (item == null)
        {
            return false;
        }

        Type itemType = (item as Type) ?? item.GetType();

        if (item is ICustomTypeProvider customTypeProvider)
        {
            itemType = customTypeProvider.GetCustomType();
        }
        
        Type? underlyingType = Nullable.GetUnderlyingType(itemType);
        
        if (itemType.IsFloatingPointType(false) || (underlyingType != null && underlyingType.IsFloatingPointType(false)))
        {
            return true;
        }
        
        return false;
    }
}

public abstract class CaseSelectorIntTypeItem<T> : CaseSelectorItem<T>
    where T : class
{
    protected override bool IsApplicable(object? item)
    {
        if (item == null)
        {
            return false;
        }

        Type itemType = (item as Type) ?? item.GetType();

        if (item is ICustomTypeProvider customTypeProvider)
        {
            itemType = customTypeProvider.GetCustomType();
        }
        
        Type? underlyingType = Nullable.GetUnderlyingType(itemType);
        
        if (itemType.IsIntegralType(false) || (underlyingType != null && underlyingType.IsIntegralType(false)))
        {
            return true;
        }
        
        return false;
    }
}

public abstract class NullCaseSelectorItem<T> : CaseSelectorItem<T>
where T: class
{
	protected override bool IsApplicable(object? item)
	{
		return item == null;
	}
}

public abstract class ValueCaseSelectorItem<T> : CaseSelectorItem<T>
    where T : class
{
    public object? If { get; set; }

    protected override bool IsApplicable(object? item)
    {
        return Lib.NetExtension.Helpers.ObjectEqualityHelper.IsSameValue(If, item);
    }
}

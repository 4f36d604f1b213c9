// Replacement of the maker's helper library Lib.NetExtension, which no registry serves.
// Written from its callers in src/: only the members they use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Lib.NetExtension.Extensions
{
	public static class TypeExtensions
	{
		private static readonly Type[] FloatingPointTypes = { typeof(float), typeof(double), typeof(decimal) };

		private static readonly Type[] IntegralTypes =
		{
			typeof(sbyte), typeof(byte), typeof(short), typeof(ushort),
			typeof(int), typeof(uint), typeof(long), typeof(ulong)
		};

		public static bool IsNullableType(this Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
		}

		public static bool IsFloatingPointType(this Type type, bool considerNullable)
		{
			return IsOneOf(type, FloatingPointTypes, considerNullable);
		}

		public static bool IsIntegralType(this Type type, bool considerNullable)
		{
			return IsOneOf(type, IntegralTypes, considerNullable);
		}

		public static bool IsTypeOrDerivedType(this Type type, Type baseType)
		{
			return baseType.IsAssignableFrom(type);
		}

		/// <summary>
		/// The first attribute of the member, inherited declarations included, that is a T.
		/// </summary>
		public static T? FindCustomAttributeRecursively<T>(this MemberInfo member)
			where T : class
		{
			return Attribute.GetCustomAttributes(member, true).OfType<T>().FirstOrDefault();
		}

		private static bool IsOneOf(Type type, Type[] types, bool considerNullable)
		{
			if (considerNullable && type.IsNullableType())
				type = Nullable.GetUnderlyingType(type)!;

			return types.Contains(type);
		}
	}

	public static class CollectionExtensions
	{
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			foreach (var item in source)
				action(item);
		}

		/// <summary>
		/// Removes the matching items and returns them, in their former order.
		/// </summary>
		public static IList<T> ExtractWhere<T>(this IList<T> list, Func<T, bool> predicate)
		{
			var extracted = new List<T>();
			for (var i = 0; i < list.Count;)
			{
				if (predicate(list[i]))
				{
					extracted.Add(list[i]);
					list.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}

			return extracted;
		}

		public static int RemoveWhere<T>(this IList<T> list, Func<T, bool> predicate)
		{
			return list.ExtractWhere(predicate).Count;
		}

		public static void InsertRange<T>(this IList<T> list, int index, IEnumerable<T> items)
		{
			foreach (var item in items)
				list.Insert(index++, item);
		}

		public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
		{
			foreach (var item in items)
				collection.Add(item);
		}

		public static IEnumerable<TResult> SelectFrom<TResult>(this IEnumerable source, Func<object?, TResult> selector)
		{
			foreach (var item in source)
				yield return selector(item);
		}
	}

	public static class ValueExtensions
	{
		public static bool IsNaN(this double value)
		{
			return double.IsNaN(value);
		}

		public static bool IsNullOrEmpty(this string? value)
		{
			return string.IsNullOrEmpty(value);
		}

		/// <summary>
		/// For values that cannot be null unless the program itself is wrong.
		/// </summary>
		public static T AssertNoNull<T>(this T? value)
			where T : class
		{
			return value ?? throw new InvalidOperationException($"Value of type {typeof(T).Name} is null");
		}

		public static T NotNull<T>(this T? value)
			where T : class
		{
			return value ?? throw new ArgumentNullException(nameof(value));
		}

		/// <summary>
		/// The [Description] text of the enum value's field, else its name.
		/// </summary>
		public static string GetDescription(this Enum value)
		{
			var name = value.ToString();
			var field = value.GetType().GetField(name);
			return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
		}
	}
}

// Replacement of the maker's helper library Lib.NetExtension, which no registry serves.
// Written from its callers in src/: only the members they use.
using System;

namespace Lib.NetExtension
{
	public static class ArgumentValidation
	{
		public static void NotNull(object? value, string parameterName)
		{
			if (value == null)
				throw new ArgumentNullException(parameterName);
		}
	}
}

// Replacement of the maker's helper library Lib.NetExtension, which no registry serves.
// Written from its callers in src/: only the members they use.
namespace Lib.NetExtension.Misc.MetaData
{
	/// <summary>
	/// Display parameters of a property, given by the callers' own attributes.
	/// </summary>
	public interface IPropertyDisplayParameters
	{
		string? Name { get; }
	}
}

// Replacement of the maker's helper library Lib.NetExtension, which no registry serves.
// Files in src/ import this namespace and use nothing of it, so it is declared empty.
namespace Lib.NetExtension.Misc.Concurrency
{
}

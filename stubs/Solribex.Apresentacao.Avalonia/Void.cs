// Stand-in for the maker's Solribex.Void: a type argument that stands for "no type".
namespace Solribex;

/// <summary>
/// Marks an unused type argument; it is never created.
/// </summary>
public sealed class Void
{
    private Void() { }
}

// Stand-in for the maker's resource helpers (Solribex.Apresentacao.Avalonia).
using Avalonia.Controls;

namespace Solribex.Apresentacao.Avalonia;

public static class RecursosExtensions
{
    /// <summary>
    /// Registers a resource that is created by <paramref name="fabrica"/> on its first lookup.
    /// </summary>
    public static void AddDeferred(this IResourceDictionary recursos, object chave, Func<object?> fabrica) =>
        ((ResourceDictionary)recursos).AddDeferred(chave, _ => fabrica());
}

// Stand-in for the maker's presentation base class (Solribex.Apresentacao.Avalonia.Preview).
using Avalonia.Controls;

namespace Solribex.Apresentacao.Avalonia.Preview;

/// <summary>
/// A presentation shown for a model of type <typeparamref name="TModelo"/>; the host resolves a
/// screen from the container under this abstraction.
/// </summary>
public interface IApresentacao<out TModelo>
{
    TModelo ModeloApresentacao { get; }
}

/// <summary>
/// A user control whose DataContext is its presentation model. The second and third type
/// arguments only name the screen's navigation identity.
/// </summary>
public class UserControl<TModelo, TIdentidade, TVoid> : UserControl, IApresentacao<TModelo>
{
    /// <summary>
    /// The DataContext as the model; the host sets it before the screen is shown.
    /// </summary>
    public TModelo ModeloApresentacao => (TModelo)DataContext!;
}

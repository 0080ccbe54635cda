// Stand-in for the maker's VRepeaterLegenda (Solribex.Apresentacao.Avalonia.Repeaters): shows the
// name of the legend it is given as its DataContext.
using Avalonia.Controls;
using Avalonia.Data;

namespace Solribex.Apresentacao.Avalonia.Repeaters;

public class VRepeaterLegenda : TextBlock
{
    public VRepeaterLegenda() => Bind(TextProperty, new Binding());
}

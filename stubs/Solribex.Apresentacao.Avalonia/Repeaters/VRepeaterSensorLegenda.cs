// Stand-in for the maker's VRepeaterSensorLegenda (Solribex.Apresentacao.Avalonia.Repeaters): one
// range of a sensor legend, "Inicio até Fim" beside a swatch of its Cor.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;
using Solribex.Apresentacao.Avalonia.Converters;

namespace Solribex.Apresentacao.Avalonia.Repeaters;

public class VRepeaterSensorLegenda : StackPanel
{
    public VRepeaterSensorLegenda()
    {
        Orientation = Orientation.Horizontal;
        Spacing = 16;
        Margin = new Thickness(0, 4);
        var texto = new TextBlock { FontSize = 28, Foreground = Brushes.White, VerticalAlignment = VerticalAlignment.Center };
        texto.Bind(TextBlock.TextProperty, new MultiBinding
        {
            StringFormat = "{0:F2} até {1:F2}",
            Bindings = { new Binding("Inicio"), new Binding("Fim") }
        });
        var amostra = new Border { Width = 32, Height = 32, CornerRadius = new CornerRadius(4) };
        amostra.Bind(Border.BackgroundProperty, new Binding("Cor") { Converter = new ConverterColorToBrush() });
        Children.Add(texto);
        Children.Add(amostra);
    }
}

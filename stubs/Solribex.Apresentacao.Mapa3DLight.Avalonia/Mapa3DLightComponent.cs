// Stand-in for the maker's 3D map (Solribex.Apresentacao.Mapa3DLight.Avalonia): a renderer is not
// rebuilt here, so the component writes as plain text what it was handed.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Media;

namespace Solribex.Apresentacao.Mapa3DLight.Avalonia;

/// <summary>
/// What the screens' models ask of the map.
/// </summary>
public interface IMapa
{
    void AumentarZoom();
    void DiminuirZoom();
    void Centralizar();

    /// <summary>
    /// Removes every layer.
    /// </summary>
    void Limpar();

    /// <summary>
    /// Draws the layer <paramref name="nome"/>, replacing a layer of that name.
    /// </summary>
    void DesenharCamada(string nome, IReadOnlyList<Point> pontos, Color cor, bool visivel = true);
}

public class Mapa3DLightComponent : Border, IMapa
{
    /// <summary>
    /// The component hands itself to the model through this property.
    /// </summary>
    public static readonly StyledProperty<IMapa?> IMapaProperty =
        AvaloniaProperty.Register<Mapa3DLightComponent, IMapa?>(nameof(IMapa), defaultBindingMode: BindingMode.OneWayToSource);

    private readonly Dictionary<string, (int Pontos, Color Cor, bool Visivel)> camadas = [];
    private readonly TextBlock texto = new() { FontSize = 22, Foreground = Brushes.White, Margin = new Thickness(24, 72, 24, 24), VerticalAlignment = VerticalAlignment.Top, HorizontalAlignment = HorizontalAlignment.Left };
    private double zoom = 1;
    private bool centralizado;

    public Mapa3DLightComponent()
    {
        Background = new SolidColorBrush(Color.FromUInt32(0xFF0B2A1A));
        Child = texto;
        IMapa = this;
        Escrever();
    }

    public IMapa? IMapa { get => GetValue(IMapaProperty); set => SetValue(IMapaProperty, value); }

    public void AumentarZoom() { zoom *= 2; Escrever(); }
    public void DiminuirZoom() { zoom /= 2; Escrever(); }
    public void Centralizar() { centralizado = true; Escrever(); }
    public void Limpar() { camadas.Clear(); Escrever(); }

    public void DesenharCamada(string nome, IReadOnlyList<Point> pontos, Color cor, bool visivel = true)
    {
        camadas[nome] = (pontos.Count, cor, visivel);
        Escrever();
    }

    private void Escrever() => texto.Text = string.Join(Environment.NewLine,
        camadas.Select(c => $"{c.Key}: {c.Value.Pontos} pontos, {c.Value.Cor}, {(c.Value.Visivel ? "visível" : "oculta")}")
            .Prepend($"Mapa 3D (stand-in) · zoom {zoom}x{(centralizado ? " · centralizado" : "")}"));
}

using Avalonia;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores.Controles;

/// <summary>
/// A flag marked on the field and the vehicle's distance to it.
/// </summary>
public partial class ControlBandeira : ObservableObject
{
    [ObservableProperty] public partial bool BandeiraCriada { get; private set; }
    [ObservableProperty] public partial bool ExibirImagemBandeira { get; set; }
    [ObservableProperty] public partial Point Posicao { get; private set; }
    [ObservableProperty] public partial double DistanciaBandeira { get; private set; }

    public void Marcar(Point posicao)
    {
        Posicao = posicao;
        DistanciaBandeira = 0;
        BandeiraCriada = true;
        ExibirImagemBandeira = true;
    }

    public void Registrar(Point posicao)
    {
        if (BandeiraCriada) DistanciaBandeira = Point.Distance(Posicao, posicao);
    }
}

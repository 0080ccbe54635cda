using CommunityToolkit.Mvvm.ComponentModel;
using Solribex.Mathematics.Model.Dimensions.Length;

namespace Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores.Controles;

/// <summary>
/// Moves the current AB line sideways.
/// </summary>
public class ControlRealinhar(ControlLinhas controlLinhas) : ObservableObject
{
    /// <summary>
    /// The current line's offset in metres, to the right when positive; 0 with no line.
    /// </summary>
    public double Deslocamento
    {
        get => controlLinhas.LinhaAtual?.Deslocamento ?? 0;
        set
        {
            if (controlLinhas.LinhaAtual is not { } linha) return;
            linha.Deslocamento = value;
            OnPropertyChanged();
        }
    }

    public void RealinharEsquerda(Metre distancia) => Deslocamento -= distancia.Value;

    public void RealinharDireita(Metre distancia) => Deslocamento += distancia.Value;

    public void RealinharZero() => Deslocamento = 0;
}

using System.Windows.Input;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;

/// <summary>
/// The guidance settings screen: the vehicle's controller, drawn on the screen's map.
/// </summary>
public class ModeloApresentacaoConfiguracaoVeiculoGuia(IVeiculo veiculo, Action voltar)
{
    public ModeloControladorVeiculoGenerico Controlador { get; } = new(veiculo);
    public ICommand ComandoVoltar { get; } = new SynchronizedCommand(voltar);

    /// <summary>
    /// The map that the screen hands over; the controller draws on it.
    /// </summary>
    public IMapa? Mapa
    {
        get => Controlador.Mapa;
        set => Controlador.Mapa = value;
    }
}

/// <summary>
/// A pilot settings screen: the guidance screen with the implement's sections and Start.
/// </summary>
public abstract class ModeloApresentacaoConfiguracaoVeiculoPiloto(IVeiculo veiculo, Action voltar)
    : ModeloApresentacaoConfiguracaoVeiculoGuia(veiculo, voltar)
{
    /// <summary>
    /// Switches the section it is given on or off and tells the vehicle.
    /// </summary>
    public ICommand ComandoSecao { get; } = new SynchronizedCommand(parametro =>
    {
        if (parametro is Secao secao)
        {
            secao.Ligada = !secao.Ligada;
            veiculo.EnviarComandoSecao(secao);
        }
        return Task.CompletedTask;
    });

    public ICommand ComandoIniciar { get; } = new SynchronizedCommand(veiculo.EnviarComandoIniciar);
}

public class ModeloApresentacaoConfiguracaoVeiculoPilotoEletrico(IVeiculo veiculo, Action voltar)
    : ModeloApresentacaoConfiguracaoVeiculoPiloto(veiculo, voltar);

public class ModeloApresentacaoConfiguracaoVeiculoPilotoHidraulico(IVeiculo veiculo, Action voltar)
    : ModeloApresentacaoConfiguracaoVeiculoPiloto(veiculo, voltar);

using Avalonia;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;

/// <summary>
/// The vehicle's controller, reached over Bluetooth: what it reports and the commands it takes.
/// </summary>
public interface IVeiculo
{
    IReadOnlyList<Alarme> ObterAlarmes();

    IReadOnlyList<RelatorioTrabalho> ObterRelatorios();

    /// <summary>
    /// The job's telemetry, or null when the vehicle has none; throws when it can't be read.
    /// </summary>
    Task<Telemetria?> ObterTelemetria();

    IReadOnlyList<Secao> ObterSecoes();

    Parametros ObterParametros();

    /// <summary>
    /// Raised on the UI thread with each new position of the vehicle, in metres.
    /// </summary>
    event EventHandler<Point>? PosicaoAlterada;

    void EnviarComandoSecao(Secao secao);

    void EnviarComandoIniciar();
}

using Avalonia.Media;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;

/// <summary>
/// A job's telemetry: its points, the legends of each sensor by name, and the distance between
/// the job's lines.
/// </summary>
public record Telemetria(
    double DistanciaLinhaMetros,
    IReadOnlyList<PontoTelemetria> Pontos,
    IReadOnlyDictionary<string, IReadOnlyDictionary<string, IReadOnlyList<FaixaLegenda>>> Legendas);

/// <summary>
/// A position in metres, the speed there and the value read by each sensor.
/// </summary>
public record PontoTelemetria(double X, double Y, double VelocidadeKmH, IReadOnlyDictionary<string, double> Sensores);

/// <summary>
/// One range of a legend; it holds the values from Inicio up to, but not including, Fim.
/// </summary>
public record FaixaLegenda(double Inicio, double Fim, Color Cor)
{
    public bool Contem(double valor) => Inicio <= valor && valor < Fim;
}

using System.Windows.Input;
using Avalonia;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Assets;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;

/// <summary>
/// The job's telemetry on the map, painted by the ranges of the chosen sensor's legend.
/// </summary>
public partial class ModeloApresentacaoMapaTrabalho : ObservableObject
{
    private Telemetria? telemetria;
    private string? sensorDasLegendas;

    /// <summary>
    /// Raised with a title and a message when the job's telemetry can't be had.
    /// </summary>
    public event EventHandler<(string, string)>? ShowPopupErro;

    public ModeloApresentacaoMapaTrabalho(IVeiculo veiculo, Action voltar)
    {
        ComandoVoltar = new SynchronizedCommand(voltar);
        NavegarProximoLoop = ComandoVoltar;
        AumentarZoom = new SynchronizedCommand(() => Mapa?.AumentarZoom());
        DiminuirZoom = new SynchronizedCommand(() => Mapa?.DiminuirZoom());
        CentralizarView = new SynchronizedCommand(() => Mapa?.Centralizar());
        _ = CarregarTelemetria(veiculo);
    }

    public ICommand ComandoVoltar { get; }
    public ICommand NavegarProximoLoop { get; }
    public ICommand AumentarZoom { get; }
    public ICommand DiminuirZoom { get; }
    public ICommand CentralizarView { get; }

    [ObservableProperty] public partial IMapa? Mapa { get; set; }
    [ObservableProperty] public partial bool IsEmitindoComandoBluetooth { get; private set; }
    [ObservableProperty] public partial bool IsPopUpMapaVisivel { get; set; }
    [ObservableProperty] public partial double VelocidadeKmH { get; private set; }
    [ObservableProperty] public partial double DistanciaLinhaMetros { get; private set; }
    [ObservableProperty] public partial IReadOnlyList<string> Sensores { get; private set; } = [];
    [ObservableProperty] public partial string? SensorSelecionado { get; set; }
    [ObservableProperty] public partial IReadOnlyList<string> Legendas { get; private set; } = [];

    /// <summary>
    /// The name of the chosen legend.
    /// </summary>
    [ObservableProperty] public partial string? DataViewSelecionado { get; set; }

    [ObservableProperty] public partial IReadOnlyList<FaixaLegenda> SensoresLegenda { get; private set; } = [];

    partial void OnMapaChanged(IMapa? value) => Pintar();

    /// <summary>
    /// Lists the legends of the chosen sensor when the sensor has changed, then repaints.
    /// </summary>
    public Task TaskAlterarSensor()
    {
        if (SensorSelecionado != sensorDasLegendas)
        {
            sensorDasLegendas = SensorSelecionado;
            Legendas = LegendasDoSensor()?.Keys.ToList() ?? [];
            SensoresLegenda = [];
        }
        Pintar();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Lists the ranges of the chosen legend, then repaints.
    /// </summary>
    public Task TaskAlterarLegenda()
    {
        SensoresLegenda = DataViewSelecionado is not null && LegendasDoSensor()?.GetValueOrDefault(DataViewSelecionado) is { } faixas
            ? faixas
            : [];
        Pintar();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The first range that holds the value, or null when none does.
    /// </summary>
    private static FaixaLegenda? FaixaDoValor(IEnumerable<FaixaLegenda> faixas, double valor) =>
        faixas.FirstOrDefault(f => f.Contem(valor));

    private IReadOnlyDictionary<string, IReadOnlyList<FaixaLegenda>>? LegendasDoSensor() =>
        SensorSelecionado is null ? null : telemetria?.Legendas.GetValueOrDefault(SensorSelecionado);

    private async Task CarregarTelemetria(IVeiculo veiculo)
    {
        IsEmitindoComandoBluetooth = true;
        string? erro = null;
        try
        {
            telemetria = await veiculo.ObterTelemetria();
        }
        catch (Exception e)
        {
            erro = e.Message;
        }
        IsEmitindoComandoBluetooth = false;

        if (telemetria is not { Pontos.Count: > 0 })
        {
            telemetria = null;
            ShowPopupErro?.Invoke(this, (StringsVeiculo.TelemetriaIndisponivel, erro ?? StringsVeiculo.TrabalhoSemTelemetria));
            return;
        }

        Sensores = telemetria.Pontos.SelectMany(p => p.Sensores.Keys).Distinct().ToList();
        VelocidadeKmH = telemetria.Pontos.Average(p => p.VelocidadeKmH);
        DistanciaLinhaMetros = telemetria.DistanciaLinhaMetros;
        IsPopUpMapaVisivel = true;
        Pintar();
    }

    /// <summary>
    /// Hands the map the points grouped by the range that their value of the chosen sensor falls
    /// in, each group in its range's colour; with no legend chosen, all points in one layer.
    /// </summary>
    private void Pintar()
    {
        if (Mapa is null || telemetria is null) return;
        Mapa.Limpar();
        if (SensoresLegenda.Count == 0 || SensorSelecionado is not { } sensor)
        {
            Mapa.DesenharCamada(StringsVeiculo.MapaTrabalho, telemetria.Pontos.Select(p => new Point(p.X, p.Y)).ToList(), Colors.White);
            return;
        }

        var grupos = telemetria.Pontos
            .Where(p => p.Sensores.ContainsKey(sensor))
            .ToLookup(p => FaixaDoValor(SensoresLegenda, p.Sensores[sensor]), p => new Point(p.X, p.Y));
        foreach (var faixa in SensoresLegenda)
            Mapa.DesenharCamada($"{faixa.Inicio:F2} {StringsVeiculo.Ate} {faixa.Fim:F2}", grupos[faixa].ToList(), faixa.Cor);
    }
}

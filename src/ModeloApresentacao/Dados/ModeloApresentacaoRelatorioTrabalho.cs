using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

/// <summary>
/// A job's report as the vehicle gives it: times in seconds, areas and distances.
/// </summary>
public record RelatorioTrabalho(
    string Nome,
    float TempoTrabalhado,
    float TempoTranslado,
    float TempoParado,
    float AreaTrabalhada,
    float AreaContorno,
    float DistanciaPercorrida,
    float PerimetroContorno);

/// <summary>
/// The report of the job chosen among those the vehicle has, with each time's share of the total.
/// </summary>
public partial class ModeloApresentacaoRelatorioTrabalho : ObservableObject
{
    private readonly IReadOnlyList<RelatorioTrabalho> relatorios;

    public ModeloApresentacaoRelatorioTrabalho(IVeiculo veiculo, Action voltar)
    {
        relatorios = veiculo.ObterRelatorios();
        OpcoesRelatorio = relatorios.Select(r => r.Nome).ToList();
        VoltarCommand = new SynchronizedCommand(voltar);
        OpcaoRelatorioSelecionada = OpcoesRelatorio.FirstOrDefault();
    }

    public IReadOnlyList<string> OpcoesRelatorio { get; }
    public ICommand VoltarCommand { get; }

    [ObservableProperty] public partial string? OpcaoRelatorioSelecionada { get; set; }

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(NomeTrabalho), nameof(TempoTotal), nameof(PorcentagemTrabalhado),
        nameof(PorcentagemTranslado), nameof(PorcentagemParado))]
    public partial RelatorioTrabalho? Relatorio { get; private set; }

    public string? NomeTrabalho => Relatorio?.Nome;

    public float TempoTotal => Relatorio is { } r ? r.TempoTrabalhado + r.TempoTranslado + r.TempoParado : 0;

    public float PorcentagemTrabalhado => Porcentagem(Relatorio?.TempoTrabalhado);
    public float PorcentagemTranslado => Porcentagem(Relatorio?.TempoTranslado);
    public float PorcentagemParado => Porcentagem(Relatorio?.TempoParado);

    partial void OnOpcaoRelatorioSelecionadaChanged(string? value) =>
        Relatorio = relatorios.FirstOrDefault(r => r.Nome == value);

    /// <summary>
    /// The time's share of TempoTotal in percent; 0 when the total is 0.
    /// </summary>
    private float Porcentagem(float? tempo) => TempoTotal == 0 ? 0 : (tempo ?? 0) * 100 / TempoTotal;
}

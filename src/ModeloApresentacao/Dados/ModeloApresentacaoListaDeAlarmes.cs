using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

/// <summary>
/// The vehicle's alarms, filtered by state and origin, five to a page.
/// </summary>
public partial class ModeloApresentacaoListaDeAlarmes : ObservableObject
{
    private const int AlarmesPorPagina = 5;

    private readonly IReadOnlyList<Alarme> alarmes;

    public ModeloApresentacaoListaDeAlarmes(IVeiculo veiculo, Action voltar)
    {
        alarmes = veiculo.ObterAlarmes();
        TiposAlarme = alarmes.Select(a => a.Origem).Distinct().ToList();
        VoltarCommand = new SynchronizedCommand(voltar);
        PrimeiraPaginaCommand = new SynchronizedCommand(() => IrParaPagina(1));
        PaginaAnteriorCommand = new SynchronizedCommand(() => IrParaPagina(PaginaAtual - 1));
        ProximaPaginaCommand = new SynchronizedCommand(() => IrParaPagina(PaginaAtual + 1));
        UltimaPaginaCommand = new SynchronizedCommand(() => IrParaPagina(TotalPaginas));
        IrParaPagina(1);
    }

    public IReadOnlyList<FiltroAlarme> Filtros { get; } = Enum.GetValues<FiltroAlarme>();
    public IReadOnlyList<string> TiposAlarme { get; }

    [ObservableProperty] public partial FiltroAlarme FiltroSelecionado { get; set; }

    /// <summary>
    /// Null shows the alarms of every origin.
    /// </summary>
    [ObservableProperty] public partial string? TipoAlarmeSelecionado { get; set; }

    [ObservableProperty] public partial IReadOnlyList<Alarme> AlarmesExibidos { get; private set; } = [];
    [ObservableProperty] public partial int PaginaAtual { get; private set; } = 1;
    [ObservableProperty] public partial int TotalPaginas { get; private set; } = 1;
    [ObservableProperty] public partial bool NenhumAlarme { get; private set; }

    public ICommand PrimeiraPaginaCommand { get; }
    public ICommand PaginaAnteriorCommand { get; }
    public ICommand ProximaPaginaCommand { get; }
    public ICommand UltimaPaginaCommand { get; }
    public ICommand VoltarCommand { get; }

    partial void OnFiltroSelecionadoChanged(FiltroAlarme value) => IrParaPagina(1);

    partial void OnTipoAlarmeSelecionadoChanged(string? value) => IrParaPagina(1);

    /// <summary>
    /// Shows the given page of the filtered alarms, held within 1..TotalPaginas.
    /// </summary>
    private void IrParaPagina(int pagina)
    {
        var filtrados = alarmes.Where(a => FiltroSelecionado switch
        {
            FiltroAlarme.Ativos => a.DataFim is null,
            FiltroAlarme.Finalizados => a.DataFim is not null,
            _ => true
        } && (TipoAlarmeSelecionado is null || a.Origem == TipoAlarmeSelecionado)).ToList();

        TotalPaginas = Math.Max(1, (filtrados.Count + AlarmesPorPagina - 1) / AlarmesPorPagina);
        PaginaAtual = Math.Clamp(pagina, 1, TotalPaginas);
        AlarmesExibidos = filtrados.Skip((PaginaAtual - 1) * AlarmesPorPagina).Take(AlarmesPorPagina).ToList();
        NenhumAlarme = filtrados.Count == 0;
    }
}

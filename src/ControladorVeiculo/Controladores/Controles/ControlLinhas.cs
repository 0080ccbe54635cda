using System.Collections.ObjectModel;
using Avalonia;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores.Controles;

/// <summary>
/// The kind of AB line chosen in the menu.
/// </summary>
public enum TipoLinha
{
    none,
    reta,
    curva,
    curvaLivre
}

/// <summary>
/// The AB lines: the one being made from point A, the current one and the saved ones.
/// </summary>
public partial class ControlLinhas : ObservableObject
{
    private readonly List<Point> pontosCriacao = [];
    private TipoLinha tipoCriacao;
    private int linhasCriadas;

    public TipoLinha MenuTipoLinhaSelecionado { get; set; }

    [ObservableProperty] public partial bool CriandoLinha { get; private set; }
    [ObservableProperty] public partial bool LinhaAbCriada { get; private set; }

    /// <summary>
    /// While paused, a curve being made takes none of the positions passed.
    /// </summary>
    [ObservableProperty] public partial bool LinhaCurvaPausada { get; set; }

    /// <summary>
    /// The distance in metres from A to the vehicle while a line is being made, otherwise null.
    /// </summary>
    [ObservableProperty] public partial double? DistanciaCriacaoAb { get; private set; }

    [ObservableProperty] public partial LinhaAb? LinhaAtual { get; private set; }
    [ObservableProperty] public partial LinhaAb? LinhaGuardadaSelecionada { get; set; }

    public ObservableCollection<LinhaAb> LinhasGuardadas { get; } = [];

    public IReadOnlyList<Point> PontosCriacao => pontosCriacao;

    /// <summary>
    /// Starts a line of the kind chosen in the menu at <paramref name="posicao"/>.
    /// </summary>
    public void MarcarPontoA(Point posicao)
    {
        pontosCriacao.Clear();
        pontosCriacao.Add(posicao);
        tipoCriacao = MenuTipoLinhaSelecionado;
        LinhaCurvaPausada = false;
        DistanciaCriacaoAb = 0;
        CriandoLinha = true;
    }

    /// <summary>
    /// Follows the vehicle while a line is being made; a curve takes the positions passed.
    /// </summary>
    public void Registrar(Point posicao)
    {
        if (!CriandoLinha) return;
        DistanciaCriacaoAb = Point.Distance(pontosCriacao[0], posicao);
        if (tipoCriacao != TipoLinha.reta && !LinhaCurvaPausada) Acrescentar(posicao);
    }

    /// <summary>
    /// Ends the line at <paramref name="posicao"/>: straight from A for a straight line, along
    /// the positions taken for a curve. It becomes the current line and is saved.
    /// </summary>
    public void MarcarPontoB(Point posicao)
    {
        Acrescentar(posicao);
        var linha = new LinhaAb($"AB {++linhasCriadas} ({tipoCriacao})", [.. pontosCriacao]);
        LinhasGuardadas.Add(linha);
        Carregar(linha);
        Encerrar();
    }

    public Task CancelarCriacaoLinhas()
    {
        Encerrar();
        return Task.CompletedTask;
    }

    public void Carregar(LinhaAb linha)
    {
        LinhaAtual = linha;
        LinhaAbCriada = true;
    }

    public void Remover(LinhaAb linha)
    {
        LinhasGuardadas.Remove(linha);
        if (LinhaAtual != linha) return;
        LinhaAtual = null;
        LinhaAbCriada = false;
    }

    private void Acrescentar(Point posicao)
    {
        if (pontosCriacao[^1] != posicao) pontosCriacao.Add(posicao);
    }

    private void Encerrar()
    {
        pontosCriacao.Clear();
        DistanciaCriacaoAb = null;
        LinhaCurvaPausada = false;
        CriandoLinha = false;
    }
}

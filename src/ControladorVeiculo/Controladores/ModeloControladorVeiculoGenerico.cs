using System.ComponentModel;
using System.Windows.Input;
using Avalonia;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores.Controles;

namespace Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores;

/// <summary>
/// One section of the implement, on or off.
/// </summary>
public partial class Secao : ObservableObject
{
    public string Nome { get; init; } = "";
    [ObservableProperty] public partial bool Ligada { get; set; }
}

public class StatusSecoes(IReadOnlyList<Secao> secoes)
{
    public IReadOnlyList<Secao> Secoes { get; } = secoes;
}

/// <summary>
/// The vehicle's settings.
/// </summary>
public class Parametros
{
    /// <summary>
    /// The realign step in centimetres; null when unset.
    /// </summary>
    public float? DistanciaRealinhamentoLateral { get; init; }
}

/// <summary>
/// The guidance controller: it follows the vehicle's position and keeps the AB lines, the
/// boundary and the flag, drawing them on the map.
/// </summary>
public partial class ModeloControladorVeiculoGenerico : ObservableObject
{
    public ModeloControladorVeiculoGenerico(IVeiculo veiculo)
    {
        Parametros = veiculo.ObterParametros();
        StatusSecoes = new StatusSecoes(veiculo.ObterSecoes());
        ControlRealinhar = new ControlRealinhar(ControlLinhas);
        foreach (INotifyPropertyChanged controle in new INotifyPropertyChanged[] { ControlLinhas, ControlBordadura, ControlBandeira, ControlRealinhar })
            controle.PropertyChanged += (_, _) => DesenharMapa();
        veiculo.PosicaoAlterada += AoAlterarPosicao;
    }

    public ControlLinhas ControlLinhas { get; } = new();
    public ControlBordadura ControlBordadura { get; } = new();
    public ControlBandeira ControlBandeira { get; } = new();
    public ControlRealinhar ControlRealinhar { get; }
    public Parametros Parametros { get; }
    public StatusSecoes StatusSecoes { get; }

    /// <summary>
    /// Set by the right menu to bring back its main layout.
    /// </summary>
    public ICommand? VoltarMenuPrincipalCommand { get; set; }

    /// <summary>
    /// True once the vehicle has given a position.
    /// </summary>
    [ObservableProperty] public partial bool ControladorInitialized { get; private set; }

    public Point Posicao { get; private set; }

    [ObservableProperty] public partial IMapa? Mapa { get; set; }

    partial void OnMapaChanged(IMapa? value) => DesenharMapa();

    public Task MarcarPontoA()
    {
        ControlLinhas.MarcarPontoA(Posicao);
        return Task.CompletedTask;
    }

    public Task MarcarPontoB()
    {
        ControlLinhas.MarcarPontoB(Posicao);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Puts the current line through the vehicle's position.
    /// </summary>
    public void RealinharCentro() =>
        ControlRealinhar.Deslocamento = ControlLinhas.LinhaAtual?.DistanciaLateral(Posicao) ?? 0;

    public Task CarregarLinhaAbGuardadaSelecionada(bool exibirLinhasOcultas)
    {
        if (ControlLinhas.LinhaGuardadaSelecionada is { } linha) ControlLinhas.Carregar(linha);
        return Task.CompletedTask;
    }

    public Task RemoverMostrarLinhaGuardadaSelecionada(bool exibirLinhasOcultas)
    {
        if (ControlLinhas.LinhaGuardadaSelecionada is { } linha) ControlLinhas.Remover(linha);
        return Task.CompletedTask;
    }

    public void IniciarBordadura(int buffer) => ControlBordadura.Iniciar(Posicao, buffer);

    public Task<bool> FinalizarBordadura() => Task.FromResult(ControlBordadura.Finalizar());

    public Task MostrarBordadura()
    {
        ControlBordadura.IsBordaduraVisible = true;
        return Task.CompletedTask;
    }

    public Task OcultarBordadura()
    {
        ControlBordadura.IsBordaduraVisible = false;
        return Task.CompletedTask;
    }

    public Task MarcarBandeira()
    {
        ControlBandeira.Marcar(Posicao);
        return Task.CompletedTask;
    }

    public Task ShowHideBandeira()
    {
        ControlBandeira.ExibirImagemBandeira = !ControlBandeira.ExibirImagemBandeira;
        return Task.CompletedTask;
    }

    private void AoAlterarPosicao(object? sender, Point posicao)
    {
        Posicao = posicao;
        ControladorInitialized = true;
        ControlLinhas.Registrar(posicao);
        ControlBordadura.Registrar(posicao);
        ControlBandeira.Registrar(posicao);
        DesenharMapa();
    }

    private void DesenharMapa()
    {
        if (Mapa is null) return;
        Mapa.Limpar();
        if (ControlLinhas.CriandoLinha)
            Mapa.DesenharCamada("Linha em criação", ControlLinhas.PontosCriacao, Colors.Yellow);
        if (ControlLinhas.LinhaAtual is { } linha)
            Mapa.DesenharCamada($"Linha atual {linha.Nome}, deslocamento {linha.Deslocamento:F2} m", linha.PontosDeslocados(), Colors.Cyan);
        if (ControlBordadura.CriandoBordadura)
            Mapa.DesenharCamada("Bordadura em gravação", ControlBordadura.PontosGravacao, Colors.Orange);
        if (ControlBordadura.BordaduraCriada)
            Mapa.DesenharCamada($"Bordadura, buffer {ControlBordadura.Buffer} m", ControlBordadura.Bordadura, Colors.Orange, ControlBordadura.IsBordaduraVisible);
        if (ControlBandeira.BandeiraCriada)
            Mapa.DesenharCamada("Bandeira", [ControlBandeira.Posicao], Colors.Red, ControlBandeira.ExibirImagemBandeira);
    }
}

using Avalonia;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores.Controles;

/// <summary>
/// The field's boundary, recorded from the vehicle's positions, with its buffer in metres.
/// </summary>
public partial class ControlBordadura : ObservableObject
{
    private readonly List<Point> pontosGravacao = [];

    [ObservableProperty] public partial bool CriandoBordadura { get; private set; }

    /// <summary>
    /// While paused, recording takes none of the positions passed.
    /// </summary>
    [ObservableProperty] public partial bool BordaduraPausada { get; set; }

    [ObservableProperty] public partial bool BordaduraCriada { get; private set; }
    [ObservableProperty] public partial bool IsBordaduraVisible { get; set; }
    [ObservableProperty] public partial int Buffer { get; private set; }

    public IReadOnlyList<Point> PontosGravacao => pontosGravacao;
    public IReadOnlyList<Point> Bordadura { get; private set; } = [];

    public void Iniciar(Point posicao, int buffer)
    {
        pontosGravacao.Clear();
        pontosGravacao.Add(posicao);
        Buffer = buffer;
        BordaduraPausada = false;
        CriandoBordadura = true;
    }

    public void Registrar(Point posicao)
    {
        if (CriandoBordadura && !BordaduraPausada && pontosGravacao[^1] != posicao) pontosGravacao.Add(posicao);
    }

    /// <summary>
    /// Closes the boundary when it has at least three points; with fewer, recording goes on and
    /// the answer is false.
    /// </summary>
    public bool Finalizar()
    {
        if (pontosGravacao.Count < 3) return false;
        Bordadura = [.. pontosGravacao];
        CriandoBordadura = false;
        BordaduraCriada = true;
        IsBordaduraVisible = true;
        return true;
    }

    public Task CancelarBordadura()
    {
        pontosGravacao.Clear();
        BordaduraPausada = false;
        CriandoBordadura = false;
        return Task.CompletedTask;
    }
}

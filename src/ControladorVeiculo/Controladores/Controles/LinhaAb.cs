using Avalonia;

namespace Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores.Controles;

/// <summary>
/// An AB line through its points in metres, moved sideways by Deslocamento metres (to the right
/// of its direction when positive).
/// </summary>
public class LinhaAb(string nome, IReadOnlyList<Point> pontos)
{
    public string Nome { get; } = nome;
    public IReadOnlyList<Point> Pontos { get; } = pontos;
    public double Deslocamento { get; set; }

    /// <summary>
    /// The points as moved by Deslocamento along the line's normal at each point.
    /// </summary>
    public IReadOnlyList<Point> PontosDeslocados() => Pontos
        .Select((p, i) => p + Normal(Pontos[Math.Max(i - 1, 0)], Pontos[Math.Min(i + 1, Pontos.Count - 1)]) * Deslocamento)
        .ToList();

    /// <summary>
    /// How far <paramref name="posicao"/> lies to the right of the unmoved line, measured from
    /// its nearest segment.
    /// </summary>
    public double DistanciaLateral(Point posicao)
    {
        var (a, b) = Pontos.Zip(Pontos.Skip(1)).MinBy(s => DistanciaAoSegmento(posicao, s.First, s.Second));
        var n = Normal(a, b);
        var d = posicao - a;
        return d.X * n.X + d.Y * n.Y;
    }

    public override string ToString() => Nome;

    private static Point Normal(Point a, Point b)
    {
        var comprimento = Point.Distance(a, b);
        return comprimento == 0 ? default : new Point(b.Y - a.Y, a.X - b.X) / comprimento;
    }

    private static double DistanciaAoSegmento(Point p, Point a, Point b)
    {
        var ab = b - a;
        var quadrado = ab.X * ab.X + ab.Y * ab.Y;
        var t = quadrado == 0 ? 0 : Math.Clamp(((p.X - a.X) * ab.X + (p.Y - a.Y) * ab.Y) / quadrado, 0, 1);
        return Point.Distance(p, a + ab * t);
    }
}

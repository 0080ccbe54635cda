// Stand-in for the vehicle's controller, which the app reaches over Bluetooth: it answers from one
// JSON data file (its form is in the README), replays the file's track as the vehicle's position
// and prints each command it gets.
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Avalonia;
using Avalonia.Media;
using Avalonia.Threading;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores;

namespace VeiculoSimulado;

public class VeiculoArquivo : IVeiculo
{
    private static readonly JsonSerializerOptions Opcoes = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter(), new ConversorCor() }
    };

    private readonly JsonObject dados;
    private readonly IReadOnlyList<Point> trajeto;
    private int proximoPonto;

    /// <summary>
    /// Reads <paramref name="arquivo"/> and, on the UI thread, starts replaying its track, one point
    /// every "intervaloTrajetoMs" milliseconds (1000 when unset).
    /// </summary>
    public VeiculoArquivo(string arquivo)
    {
        dados = JsonNode.Parse(File.ReadAllText(arquivo))!.AsObject();
        trajeto = Ler<List<double[]>>("trajeto")?.Select(p => new Point(p[0], p[1])).ToList() ?? [];
        var intervalo = TimeSpan.FromMilliseconds(Ler<double?>("intervaloTrajetoMs") ?? 1000);
        DispatcherTimer.Run(() => Avancar(), intervalo);
    }

    public event EventHandler<Point>? PosicaoAlterada;

    /// <summary>
    /// Moves the vehicle to the track's next point; at its end the vehicle stays there. Answers
    /// whether there are points left.
    /// </summary>
    public bool Avancar()
    {
        if (proximoPonto >= trajeto.Count) return false;
        PosicaoAlterada?.Invoke(this, trajeto[proximoPonto++]);
        return proximoPonto < trajeto.Count;
    }

    public IReadOnlyList<Alarme> ObterAlarmes() => Ler<List<Alarme>>("alarmes") ?? [];

    public IReadOnlyList<RelatorioTrabalho> ObterRelatorios() => Ler<List<RelatorioTrabalho>>("relatorios") ?? [];

    /// <summary>
    /// Answers after a Bluetooth-like delay of "atrasoTelemetriaMs" (1000 when unset).
    /// </summary>
    public async Task<Telemetria?> ObterTelemetria()
    {
        await Task.Delay(TimeSpan.FromMilliseconds(Ler<double?>("atrasoTelemetriaMs") ?? 1000));
        return Ler<Telemetria>("telemetria");
    }

    public IReadOnlyList<Secao> ObterSecoes() => Ler<List<Secao>>("secoes") ?? [];

    public Parametros ObterParametros() => Ler<Parametros>("parametros") ?? new Parametros();

    public void EnviarComandoSecao(Secao secao) =>
        Console.WriteLine($"Veículo: seção {secao.Nome} {(secao.Ligada ? "ligada" : "desligada")}");

    public void EnviarComandoIniciar() => Console.WriteLine("Veículo: iniciar piloto");

    private T? Ler<T>(string chave) => dados[chave] is { } no ? no.Deserialize<T>(Opcoes) : default;

    private sealed class ConversorCor : JsonConverter<Color>
    {
        public override Color Read(ref Utf8JsonReader leitor, Type tipo, JsonSerializerOptions opcoes) =>
            Color.Parse(leitor.GetString()!);

        public override void Write(Utf8JsonWriter escritor, Color cor, JsonSerializerOptions opcoes) =>
            escritor.WriteStringValue(cor.ToString());
    }
}

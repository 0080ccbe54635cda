/*
 * Checks the work-map screen against a vehicle whose telemetry arrives only after a configured
 * delay. The loading overlay shows first. After that come the speed and distance figures, the
 * point count in the 3D map's text, the sensor and legend pickers, the colouring by range, zoom
 * and the back callback. A second test feeds missing or malformed telemetry and expects an error
 * popup whose OK leaves the screen. Both tests poll with Telas.Esperar, because loading ends after
 * the dispatcher jobs that Abrir runs.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.Repeaters;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests;

public class MapaTrabalhoTests
{
    // The vehicle answers long after the screen has opened, even on a loaded machine (seen taking
    // up to 3 s), so the loading overlay is still there when the test looks at it.
    private const string Telemetria = "{'atrasoTelemetriaMs': 10000, 'telemetria': {'distanciaLinhaMetros': 12.5, 'pontos': [" +
        "{'x': 0, 'y': 0, 'velocidadeKmH': 6, 'sensores': {'Pressao': 1, 'Vazao': 30}}," +
        "{'x': 5, 'y': 0, 'velocidadeKmH': 8, 'sensores': {'Pressao': 2, 'Vazao': 31}}," +
        "{'x': 10, 'y': 0, 'velocidadeKmH': 13, 'sensores': {'Pressao': 4, 'Vazao': 32}}]," +
        "'legendas': {'Pressao': {'Padrão': [{'inicio': 0, 'fim': 2, 'cor': '#FF1020F0'}, {'inicio': 2, 'fim': 4, 'cor': '#FFF02010'}], 'Alerta': []}}}}";

    /// <summary>
    /// The map component is read through its single TextBlock. The assertions search that text for
    /// the point count, the counts and colours per range, and the zoom.
    /// </summary>
    private static string Mapa(Control tela) => tela.Todos<Mapa3DLightComponent>().Single().Todos<TextBlock>().Single().Text!;

    [AvaloniaFact]
    public async Task CarregaATelemetriaEPintaOMapaPelasFaixasDaLegendaEscolhida()
    {
        var voltou = false;
        var modelo = new ModeloApresentacaoMapaTrabalho(Telas.Veiculo(Telemetria), () => voltou = true);
        var (janela, tela) = Telas.Abrir(modelo);
        // The overlay text is built from inlines, so it is matched by a Run rather than by Text.
        var carregando = tela.Todos<TextBlock>().Single(t => t.Inlines?.Any(i => i is Avalonia.Controls.Documents.Run { Text: "Carregando telemetrias" }) == true);
        // Checked straight after opening, while the 10000 ms telemetry delay still holds the data
        // back.
        Assert.True(carregando.IsEffectivelyVisible);

        await Telas.Esperar(() => !carregando.IsEffectivelyVisible);
        var textos = tela.Todos<TextBlock>().Where(t => t.IsEffectivelyVisible).Select(t => t.Text).ToList();
        // 9.00 matches the mean of the speeds 6, 8 and 13 km/h, and 12.50 is distanciaLinhaMetros
        // with two decimals.
        Assert.Contains("9.00", textos);
        Assert.Contains("12.50", textos);
        Assert.Contains("Mapa de Trabalho: 3 pontos", Mapa(tela));

        // The first combo box lists the sensors and the last lists the legends of the chosen
        // sensor.
        var (sensores, legendas) = (tela.Todos<VComboBox>().First(), tela.Todos<VComboBox>().Last());
        Assert.Equal(["Pressao", "Vazao"], sensores.Items);
        sensores.SelectedItem = "Pressao";
        // The legend list fills only once a sensor is chosen: Pressao offers Padrão with two
        // ranges and an empty Alerta.
        Assert.Equal(["Padrão", "Alerta"], legendas.Items);
        legendas.SelectedItem = "Padrão";
        // There is one legend repeater for each of Padrão's two ranges.
        Assert.Equal(2, tela.Todos<VRepeaterSensorLegenda>().Count());
        // A pressure of 2 lies on an edge and falls in the range that starts there; 4 is in none.
        Assert.Contains("0.00 até 2.00: 1 pontos, #ff1020f0", Mapa(tela));
        // The colours come out in lowercase hex, though the JSON gives them in uppercase.
        Assert.Contains("2.00 até 4.00: 1 pontos, #fff02010", Mapa(tela));

        janela.Clicar(tela.Todos<Button>().Single(b => b.Command == modelo.AumentarZoom));
        Assert.Contains("zoom 2x", Mapa(tela));
        janela.Clicar(tela.Botao("Voltar"));
        Assert.True(voltou);
    }

    [AvaloniaFact]
    public async Task SemTelemetriaOuIlegivelMostraOErroEVolta()
    {
        // The first input has no telemetry at all, and the second gives pontos as a number instead
        // of a list. Both must end in the same error.
        foreach (var dados in new[] { "{'atrasoTelemetriaMs': 50}", "{'atrasoTelemetriaMs': 50, 'telemetria': {'pontos': 3}}" })
        {
            var voltou = false;
            var (janela, tela) = Telas.Abrir(new ModeloApresentacaoMapaTrabalho(Telas.Veiculo(dados), () => voltou = true));
            var erro = tela.Todos<DialogHost>().Single(d => d.Identifier == "PopupErro");

            // With a delay of only 50 ms, the popup should appear well within Esperar's one-minute
            // limit.
            await Telas.Esperar(() => erro.IsVisible);
            Assert.Contains(erro.Todos<TextBlock>(), t => t.Text == "Telemetria indisponível");
            janela.Clicar(erro.Botao("OK"));
            Assert.True(voltou);
            // Each pass opens a new window, so the previous one is closed before the next pass
            // starts.
            janela.Close();
        }
    }
}

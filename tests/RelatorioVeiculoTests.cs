/*
 * Opens the work report screen on two reports and checks the formatted times, their share of the
 * total and the area figures. It checks the report shown on opening first, then the one picked in
 * the combo box. Text is read as visible, non-empty text blocks in visual-tree order. The
 * assertions slice that sequence from a heading onward.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests;

public class RelatorioVeiculoTests
{
    private const string Relatorios = "{'relatorios': [" +
        "{'nome': 'Talhão Norte', 'tempoTrabalhado': 5400, 'tempoTranslado': 1800, 'tempoParado': 1800, 'areaTrabalhada': 12.345, 'areaContorno': 15.5, 'distanciaPercorrida': 18.75, 'perimetroContorno': 1.6}," +
        "{'nome': 'Talhão Sul', 'tempoTrabalhado': 0, 'tempoTranslado': 0, 'tempoParado': 0, 'areaTrabalhada': 8.2, 'areaContorno': 0, 'distanciaPercorrida': 0, 'perimetroContorno': 0}]}";

    private static string[] Textos(Control tela) =>
        tela.Todos<TextBlock>().Where(t => t.IsEffectivelyVisible && !string.IsNullOrEmpty(t.Text)).Select(t => t.Text!).ToArray();

    [AvaloniaFact]
    public void MostraOsTemposComSuasParcelasEOsNumerosDoTrabalhoEscolhido()
    {
        var voltou = false;
        var (janela, tela) = Telas.Abrir(new ModeloApresentacaoRelatorioTrabalho(Telas.Veiculo(Relatorios), () => voltou = true));

        var textos = Textos(tela);
        Assert.Contains("Talhão Norte", textos);
        // Norte has 5400, 1800 and 1800 s, 9000 s in total. So 5400 s shows as 01:30 and 60.00
        // percent, and each 1800 s as 00:30 and 20.00 percent.
        Assert.Equal(["01:30", "60.00", "00:30", "20.00", "00:30", "20.00"],
            textos.SkipWhile(t => t != "Horas trabalhadas").Where(t => char.IsDigit(t[0])).Take(6));
        // The 9000 s total prints as 02:30, and 12.345 ha rounds to 12.35.
        Assert.Equal(["Tempo total", "02:30", "Tempo trabalhado", "01:30", "Área trabalhada (ha)", "12.35", "Área do contorno (ha)", "15.50"],
            textos.SkipWhile(t => t != "Tempo total").Take(8));

        tela.Todos<VComboBox>().Single().SelectedItem = "Talhão Sul";
        textos = Textos(tela);
        Assert.Contains("Talhão Sul", textos);
        // With every time at zero, the shares show 0.00 even though the total is zero.
        Assert.Equal(["00:00", "0.00", "00:00", "0.00", "00:00", "0.00"],
            textos.SkipWhile(t => t != "Horas trabalhadas").Where(t => char.IsDigit(t[0])).Take(6));
        // For Sul, the worked-time and contour-area rows are not among the visible texts, so the
        // summary holds only the total time and the worked area.
        Assert.Equal(["Tempo total", "00:00", "Área trabalhada (ha)", "8.20"], textos.SkipWhile(t => t != "Tempo total").TakeWhile(t => t != "Voltar"));

        janela.Clicar(tela.Botao("Voltar"));
        Assert.True(voltou);
    }
}

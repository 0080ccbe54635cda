using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Avalonia.VisualTree;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests;

public class ListaDeAlarmesTests
{
    /// <summary>
    /// Alarms 1..n; the even ones come from the engine, the odd from the GPS; only alarm 11 is
    /// over; every third is of high priority.
    /// </summary>
    private static string Alarmes(int quantidade) => "{'alarmes': [" + string.Join(",", Enumerable.Range(1, quantidade).Select(i =>
        $"{{'codigo': {i}, 'mensagem': 'Alarme {i}', 'origem': '{(i % 2 == 0 ? "Motor" : "GPS")}', 'prioridade': '{(i % 3 == 0 ? "Alta" : "Baixa")}', " +
        $"'dataInicio': '2026-12-01T08:00:00'{(i == 11 ? ", 'dataFim': '2026-12-01T09:00:00'" : "")}}}")) + "]}";

    /// <summary>
    /// The code label holds an int, so `as string` yields null and the `== true` check drops it.
    /// Only labels whose text starts with "Alarme " remain, in visual-tree order.
    /// </summary>
    private static string[] Linhas(Control tela) => tela.Todos<Label>().Select(l => l.Content as string)
        .Where(t => t?.StartsWith("Alarme ") == true).ToArray()!;

    /// <summary>
    /// Joins every unnamed, non-empty text block of font size 24 with spaces, so an exact match
    /// such as "Página 1 de 3" also shows that no other block matched.
    /// </summary>
    private static string Paginas(Control tela) => string.Join(" ", tela.Todos<TextBlock>().Where(t => t.FontSize == 24 && t.Name is null && !string.IsNullOrEmpty(t.Text)).Select(t => t.Text));

    [AvaloniaFact]
    public void MostraCincoAlarmesPorPaginaEOsBotoesDePaginaMovemEHabilitamPeloConversor()
    {
        var voltou = false;
        var (janela, tela) = Telas.Abrir(new ModeloApresentacaoListaDeAlarmes(Telas.Veiculo(Alarmes(12)), () => voltou = true));
        // The paging buttons are told apart by their width of 66. On page 1, index 2 leads to page
        // 2; index 3 then leads to page 3; index 1 leads back to page 2.
        var paginacao = tela.Todos<VButton>().Where(b => b.Width == 66).ToArray();

        // Twelve alarms at five per page give pages of 1-5, 6-10 and 11-12, hence three pages.
        Assert.Equal(["Alarme 1", "Alarme 2", "Alarme 3", "Alarme 4", "Alarme 5"], Linhas(tela));
        Assert.Equal("Página 1 de 3", Paginas(tela));
        // Per the test name, this enablement comes from a converter: on page 1 the first two
        // buttons are off and the last two on.
        Assert.Equal([false, false, true, true], paginacao.Select(b => b.IsEffectivelyEnabled));
        var selo = tela.Todos<TextBlock>().First(t => t.Name == "TextoPrioridade" && t.Text == "Alta");
        // Alarm 3 is the first "Alta" row, since every third alarm is high. The colour is read
        // from the Border that directly holds the badge text.
        Assert.Equal(Color.FromUInt32(0xFFFF575D), ((ISolidColorBrush)((Border)selo.Parent!).Background!).Color);
        var codigo = tela.Todos<Label>().First(l => l.Content is 1);
        var linha = codigo.FindAncestorOfType<Border>()!;
        // Maps the right edge of alarm 1's code label into its row Border and checks that it does
        // not overrun that border's width.
        Assert.True(codigo.TranslatePoint(new Point(codigo.Bounds.Width, 0), linha)!.Value.X <= linha.Bounds.Width);

        janela.Clicar(paginacao[2]);
        Assert.Equal("Alarme 6", Linhas(tela)[0]);
        Assert.Equal([true, true, true, true], paginacao.Select(b => b.IsEffectivelyEnabled));

        janela.Clicar(paginacao[3]);
        Assert.Equal(["Alarme 11", "Alarme 12"], Linhas(tela));
        Assert.Equal("Página 3 de 3", Paginas(tela));
        // On the last page the pattern flips: the first two buttons are on and the last two off.
        Assert.Equal([true, true, false, false], paginacao.Select(b => b.IsEffectivelyEnabled));

        janela.Clicar(paginacao[1]);
        Assert.Equal("Página 2 de 3", Paginas(tela));
        janela.Clicar(tela.Botao("Voltar"));
        Assert.True(voltou);
    }

    [AvaloniaFact]
    public void OsFiltrosEstreitamAsLinhasEVoltamAPrimeiraPagina()
    {
        var (janela, tela) = Telas.Abrir(new ModeloApresentacaoListaDeAlarmes(Telas.Veiculo(Alarmes(12)), () => { }));
        var filtros = tela.Todos<VComboBox>().ToArray();
        Assert.Equal(FiltroAlarme.Todos, filtros[0].SelectedItem);

        // Moves to page 2 first, so the next check also shows that a filter change returns to page
        // 1.
        janela.Clicar(tela.Todos<VButton>().Where(b => b.Width == 66).ElementAt(2));
        filtros[0].SelectedItem = FiltroAlarme.Finalizados;
        // Only alarm 11 has a dataFim, so Finalizados leaves a single row on a single page.
        Assert.Equal(["Alarme 11"], Linhas(tela));
        Assert.Equal("Página 1 de 1", Paginas(tela));

        filtros[0].SelectedItem = FiltroAlarme.Ativos;
        filtros[1].SelectedItem = "Motor";
        // Active Motor alarms are the six even codes 2 through 12, but at five per page only 2
        // through 10 show.
        Assert.Equal(["Alarme 2", "Alarme 4", "Alarme 6", "Alarme 8", "Alarme 10"], Linhas(tela));

        var semAlarmes = tela.Todos<TextBlock>().Single(t => t.Text == "Nenhum alarme gerado");
        Assert.False(semAlarmes.IsVisible);
        filtros[0].SelectedItem = FiltroAlarme.Finalizados;
        // Finalizados with Motor matches nothing, since 11 is odd. The page line still reads 1 of
        // 1, not 1 of 0.
        Assert.Empty(Linhas(tela));
        Assert.True(semAlarmes.IsVisible);
        Assert.Equal("Página 1 de 1", Paginas(tela));
    }
}

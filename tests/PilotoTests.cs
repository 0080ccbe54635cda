/*
 * Runs one scenario against both the electric and the hydraulic pilot configuration models: press
 * a section, press Start, go back. A delegate builds either model as their shared base type. The
 * helper captures Console output during the clicks, because the vehicle reports its actions by
 * printing, and both tests compare that text exactly.
 */
using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Maquina.Apresentacao.Avalonia.Componentes.Navegacao;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests;

public class PilotoTests
{
    /// <summary>
    /// S1 starts on and S2 off, so turning S2 on is the only section message expected.
    /// </summary>
    private const string Secoes = "{'secoes': [{'nome': 'S1', 'ligada': true}, {'nome': 'S2', 'ligada': false}]}";

    /// <summary>
    /// Presses the second section and Start, then Voltar; answers what the vehicle printed.
    /// </summary>
    private static string UsarSecoesEStart(Func<IVeiculo, Action, ModeloApresentacaoConfiguracaoVeiculoPiloto> criarModelo)
    {
        var voltou = false;
        var modelo = criarModelo(Telas.Veiculo(Secoes), () => voltou = true);
        var (janela, tela) = Telas.Abrir(modelo);
        var saida = new StringWriter();
        var console = Console.Out;
        // Console is redirected only after the screen opens, so anything printed while opening is
        // not captured. The finally block restores it even when an assertion throws.
        Console.SetOut(saida);
        try
        {
            var botoes = tela.Todos<ControleSecoes>().Single().Todos<Button>().ToArray();
            // Each button's label is the concatenation of its text blocks, section name first and
            // state after.
            Assert.Equal(["S1ON", "S2OFF"], botoes.Select(b => string.Concat(b.Todos<TextBlock>().Select(t => t.Text))));
            janela.Clicar(botoes[1]);
            // Checks the controller's own section state, not just the button text.
            Assert.Equal([true, true], modelo.Controlador.StatusSecoes.Secoes.Select(s => s.Ligada));
            Assert.Equal("S2ON", string.Concat(botoes[1].Todos<TextBlock>().Select(t => t.Text)));
            janela.Clicar(tela.Botao("Start"));
            janela.Clicar(tela.Botao("Voltar"));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.True(voltou);
        return saida.ToString();
    }

    [AvaloniaFact]
    public void PilotoEletricoLigaASecaoEIniciaNoVeiculo() =>
        Assert.Equal($"Veículo: seção S2 ligada{Environment.NewLine}Veículo: iniciar piloto{Environment.NewLine}",
            UsarSecoesEStart((veiculo, voltar) => new ModeloApresentacaoConfiguracaoVeiculoPilotoEletrico(veiculo, voltar)));

    [AvaloniaFact]
    public void PilotoHidraulicoLigaASecaoEIniciaNoVeiculo() =>
        Assert.Equal($"Veículo: seção S2 ligada{Environment.NewLine}Veículo: iniciar piloto{Environment.NewLine}",
            UsarSecoesEStart((veiculo, voltar) => new ModeloApresentacaoConfiguracaoVeiculoPilotoHidraulico(veiculo, voltar)));
}

using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Mapa3DLight.Avalonia;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Utils;
using VeiculoSimulado;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests;

/// <summary>
/// The guidance screen's right menu, pressed as the driver does while the test moves the vehicle
/// along its track.
/// </summary>
public class GuiaTests
{
    public sealed record Guia(Window Janela, Control Tela, VeiculoArquivo Veiculo, ModeloApresentacaoConfiguracaoVeiculoGuia Modelo)
    {
        public static Guia Abrir(string trajeto, string parametros = "{}")
        {
            var veiculo = Telas.Veiculo($"{{'intervaloTrajetoMs': 3600000, 'trajeto': {trajeto}, 'parametros': {parametros}}}");
            var modelo = new ModeloApresentacaoConfiguracaoVeiculoGuia(veiculo, () => { });
            var (janela, tela) = Telas.Abrir(modelo);
            veiculo.Avancar();
            return new Guia(janela, tela, veiculo, modelo);
        }

        public string[] Menu => Tela.Todos<Button>().Where(b => b.IsEffectivelyVisible && b.DataContext is BotaoBarraInfo3D)
            .Select(b => ((BotaoBarraInfo3D)b.DataContext!).NomeBotao).ToArray();

        public string Mapa => Tela.Todos<Mapa3DLightComponent>().Single().Todos<TextBlock>().Single().Text!;

        public DialogHost Dialogo(string identificador) => Tela.Todos<DialogHost>().Single(d => d.Identifier == identificador);

        public void Apertar(string botao) => Janela.Clicar(Tela.Todos<Button>()
            .First(b => b.IsEffectivelyVisible && b.DataContext is BotaoBarraInfo3D { NomeBotao: var nome } && nome == botao));

        public void Responder(string identificador, string resposta) => Janela.Clicar(Dialogo(identificador).Botao(resposta));

        public void Andar(int pontos)
        {
            for (var i = 0; i < pontos; i++) Veiculo.Avancar();
        }
    }

    public static readonly string[] MenuPrincipal = ["CurvaAbMenu", "RetaAbMenu", "CurvaLivreMenu", "BordaduraMenu", "BandeiraMenu", "PopupGerenciarAb"];

    [AvaloniaFact]
    public void PontoBSoDepoisDeDezMetrosFazALinhaEVoltaAoMenuPrincipal()
    {
        var guia = Guia.Abrir("[[0, 0], [6, 0], [10, 0], [12, 0]]");
        Assert.Equal(MenuPrincipal, guia.Menu);

        guia.Apertar("RetaAbMenu");
        guia.Apertar("MarcarPontoAReta");
        guia.Andar(2);
        Assert.Contains(guia.Tela.Todos<TextBlock>(), t => t.Text == "A: 10.00 m");
        guia.Apertar("MarcarPontoBReta");
        Assert.True(guia.Dialogo("PopupConfirmacao").IsVisible);
        Assert.Contains(guia.Dialogo("PopupConfirmacao").Todos<TextBlock>(), t => t.Text == "Erro marcando ponto B");
        guia.Responder("PopupConfirmacao", "OK");
        Assert.Equal(["MarcarPontoAReta", "MarcarPontoBReta", "VoltarMenuPrincipal"], guia.Menu);

        guia.Andar(1);
        guia.Apertar("MarcarPontoBReta");
        Assert.Equal(MenuPrincipal, guia.Menu);
        Assert.Contains("Linha atual AB 1 (reta), deslocamento 0.00 m: 2 pontos", guia.Mapa);
    }

    [AvaloniaFact]
    public void RealinharMoveALinhaPelaDistanciaAjustadaOuCincoCentimetros()
    {
        foreach (var (parametros, passo) in new[] { ("{'distanciaRealinhamentoLateral': 25}", "0.25"), ("{}", "0.05") })
        {
            var guia = Guia.Abrir("[[0, 0], [12, 0], [12, 3]]", parametros);
            guia.Apertar("RetaAbMenu");
            guia.Apertar("MarcarPontoAReta");
            guia.Andar(1);
            guia.Apertar("MarcarPontoBReta");

            guia.Janela.Clicar(guia.Tela.Botao("Realinhar"));
            guia.Janela.Clicar(guia.Tela.Botao("◀"));
            Assert.Contains($"deslocamento -{passo} m", guia.Mapa);
            Assert.Contains(guia.Tela.Todos<TextBlock>(), t => t.Text == $"-{passo} m");
            guia.Janela.Clicar(guia.Tela.Botao("▶"));
            guia.Janela.Clicar(guia.Tela.Botao("▶"));
            Assert.Contains($"deslocamento {passo} m", guia.Mapa);

            guia.Andar(1);
            guia.Janela.Clicar(guia.Tela.Botao("Centro"));
            Assert.Contains("deslocamento -3.00 m", guia.Mapa);
            guia.Janela.Clicar(guia.Tela.Botao("0"));
            Assert.Contains("deslocamento 0.00 m", guia.Mapa);
            guia.Janela.Clicar(guia.Tela.Botao("✕"));
            Assert.DoesNotContain(guia.Tela.Todos<Button>(), b => b.IsEffectivelyVisible && b.Content as string == "◀");
            guia.Janela.Close();
        }
    }

    [AvaloniaFact]
    public void CurvaLivreDeixaDeForaAsPosicoesPassadasEmPausa()
    {
        var guia = Guia.Abrir("[[0, 0], [3, 0], [6, 0], [9, 4], [12, 8], [15, 8]]");
        guia.Apertar("CurvaLivreMenu");
        guia.Apertar("GravarCurvaLivre");
        Assert.Equal(["FinalizarCurvaLivre", "PausarCurvaLivre", "VoltarMenuPrincipal"], guia.Menu);

        guia.Andar(1);
        guia.Apertar("PausarCurvaLivre");
        Assert.Equal(["FinalizarCurvaLivre", "PausadaCurvaLivre", "VoltarMenuPrincipal"], guia.Menu);
        guia.Andar(2);
        guia.Apertar("PausadaCurvaLivre");
        guia.Andar(1);
        Assert.Contains("Linha em criação: 3 pontos", guia.Mapa);

        guia.Apertar("FinalizarCurvaLivre");
        Assert.Equal(MenuPrincipal, guia.Menu);
        Assert.Contains("Linha atual AB 1 (curvaLivre), deslocamento 0.00 m: 3 pontos", guia.Mapa);
    }
}

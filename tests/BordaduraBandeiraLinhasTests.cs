using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores.Controles;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests;

public class BordaduraBandeiraLinhasTests
{
    [AvaloniaFact]
    public void BordaduraGravaSemAsPosicoesEmPausaEFinalizaComTresPontosDepoisDoSim()
    {
        var guia = GuiaTests.Guia.Abrir("[[0, 0], [5, 0], [10, 0], [10, 10], [10, 20]]");
        guia.Apertar("BordaduraMenu");
        guia.Apertar("CriarBordadura");
        var buffer = guia.Dialogo("PopupBufferBordadura");
        Assert.True(buffer.IsVisible);
        buffer.Todos<NumericUpDown>().Single().Value = 5;
        guia.Janela.Clicar(buffer.Botao("Iniciar"));
        Assert.False(buffer.IsVisible);
        Assert.Equal(["FinalizarBordadura", "PausarBordadura", "MostrarBordadura", "VoltarMenuPrincipal"], guia.Menu);

        guia.Apertar("PausarBordadura");
        guia.Andar(1);
        guia.Apertar("PausadaBordadura");
        Assert.Contains("Bordadura em gravação: 1 pontos", guia.Mapa);

        guia.Apertar("VoltarMenuPrincipal");
        guia.Responder("PopupConfirmacao", "Não");
        guia.Andar(1);
        guia.Apertar("FinalizarBordadura");
        guia.Responder("PopupConfirmacao", "Sim");
        Assert.Contains("Bordadura em gravação: 2 pontos", guia.Mapa);

        guia.Andar(1);
        guia.Apertar("FinalizarBordadura");
        guia.Responder("PopupConfirmacao", "Sim");
        Assert.Empty(guia.Menu);
        Assert.Contains("Bordadura, buffer 5 m: 3 pontos, Orange, visível", guia.Mapa);

        // Hide and show during a second recording only hide and show the boundary.
        guia.Janela.Clicar(guia.Tela.Botao("Menu"));
        guia.Apertar("VoltarMenuPrincipal");
        guia.Apertar("BordaduraMenu");
        guia.Apertar("CriarBordadura");
        guia.Janela.Clicar(buffer.Botao("Iniciar"));
        guia.Apertar("OcultarBordadura");
        Assert.Contains(": 3 pontos, Orange, oculta", guia.Mapa);
        guia.Apertar("MostrarBordadura");
        Assert.False(buffer.IsVisible);
        guia.Andar(1);
        Assert.Contains("Bordadura em gravação: 2 pontos", guia.Mapa);
        Assert.Contains(": 3 pontos, Orange, visível", guia.Mapa);
    }

    [AvaloniaFact]
    public void BandeiraMarcadaSegueADistanciaDoVeiculoEOcultaOuMostra()
    {
        var guia = GuiaTests.Guia.Abrir("[[0, 0], [3, 4]]");
        guia.Apertar("BandeiraMenu");
        guia.Apertar("MarcarBandeira");
        var seta = guia.Dialogo("PopupSetaBandeira");
        Assert.True(seta.IsVisible);
        guia.Andar(1);
        Assert.Contains(seta.Todos<TextBlock>(), t => t.Text == "Bandeira a 5.00 m");
        guia.Janela.Clicar(seta.Botao("✕"));
        Assert.False(seta.IsVisible);

        guia.Apertar("VoltarMenuPrincipal");
        guia.Apertar("BandeiraMenu");
        Assert.Equal(["MarcarBandeira", "OcultarBandeira", "VoltarMenuPrincipal"], guia.Menu);
        guia.Apertar("OcultarBandeira");
        Assert.Contains("Bandeira: 1 pontos, Red, oculta", guia.Mapa);
        Assert.Equal(["MarcarBandeira", "MostrarBandeira", "VoltarMenuPrincipal"], guia.Menu);
        guia.Apertar("MostrarBandeira");
        Assert.Contains("Bandeira: 1 pontos, Red, visível", guia.Mapa);
        Assert.True(seta.IsVisible);
        guia.Apertar("MarcarBandeira");
        Assert.Equal(["MarcarBandeira", "OcultarBandeira", "VoltarMenuPrincipal"], guia.Menu);
    }

    [AvaloniaFact]
    public void LinhasGuardadasCarregamEApagamSoDepoisDoSim()
    {
        var guia = GuiaTests.Guia.Abrir("[[0, 0], [11, 0], [11, 11]]");
        foreach (var _ in new[] { 1, 2 })
        {
            guia.Apertar("RetaAbMenu");
            guia.Apertar("MarcarPontoAReta");
            if (guia.Dialogo("PopupConfirmacao").IsVisible) guia.Responder("PopupConfirmacao", "Sim");
            guia.Andar(1);
            guia.Apertar("MarcarPontoBReta");
        }
        var linhas = guia.Modelo.Controlador.ControlLinhas;
        Assert.Equal("AB 2 (reta)", linhas.LinhaAtual!.Nome);

        guia.Apertar("PopupGerenciarAb");
        var lista = guia.Dialogo("PopupGerenciarAb").Todos<ListBox>().Single();
        Assert.Equal(["AB 1 (reta)", "AB 2 (reta)"], lista.Items.Cast<LinhaAb>().Select(l => l.Nome));
        lista.SelectedIndex = 0;
        guia.Janela.Clicar(guia.Dialogo("PopupGerenciarAb").Botao("Carregar"));
        Assert.Equal("AB 1 (reta)", linhas.LinhaAtual!.Nome);
        Assert.False(guia.Dialogo("PopupGerenciarAb").IsVisible);

        guia.Apertar("PopupGerenciarAb");
        lista.SelectedIndex = 1;
        guia.Janela.Clicar(guia.Dialogo("PopupGerenciarAb").Botao("Apagar"));
        guia.Responder("ApagarLinhaPopup", "Não");
        Assert.Equal(2, lista.ItemCount);
        guia.Janela.Clicar(guia.Dialogo("PopupGerenciarAb").Botao("Apagar"));
        guia.Responder("ApagarLinhaPopup", "Sim");
        Assert.Equal(["AB 1 (reta)"], lista.Items.Cast<LinhaAb>().Select(l => l.Nome));

        guia.Janela.Clicar(guia.Dialogo("PopupGerenciarAb").Botao("Fechar"));
        Assert.Equal(GuiaTests.MenuPrincipal, guia.Menu);
    }
}

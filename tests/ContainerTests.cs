using Avalonia.Headless.XUnit;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados.MapaTrabalho;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.DependencyInversion;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests;

public class ContainerTests
{
    [AvaloniaFact]
    public void CadaApresentacaoRegistradaResolveTransienteSobSuasAbstracoesEAbreComSeuModelo()
    {
        var veiculo = Telas.Veiculo("{'intervaloTrajetoMs': 3600000, 'atrasoTelemetriaMs': 0}");
        var telas = new (Type Tela, object Modelo)[]
        {
            (typeof(ApresentacaoConfiguracaoVeiculoGuia), new ModeloApresentacaoConfiguracaoVeiculoGuia(veiculo, () => { })),
            (typeof(ApresentacaoConfiguracaoVeiculoPilotoEletrico), new ModeloApresentacaoConfiguracaoVeiculoPilotoEletrico(veiculo, () => { })),
            (typeof(ApresentacaoConfiguracaoVeiculoPilotoHidraulico), new ModeloApresentacaoConfiguracaoVeiculoPilotoHidraulico(veiculo, () => { })),
            (typeof(ApresentacaoRelatorioVeiculo), new ModeloApresentacaoRelatorioTrabalho(veiculo, () => { })),
            (typeof(ApresentacaoListaDeAlarmes), new ModeloApresentacaoListaDeAlarmes(veiculo, () => { })),
            (typeof(ApresentacaoMapaTrabalho), new ModeloApresentacaoMapaTrabalho(veiculo, () => { }))
        };
        var servicos = new VeiculoAplicativoApresentacaoContainerRegistrations().Build();

        foreach (var (tipo, modelo) in telas)
        {
            var primeira = servicos.GetRequiredService(tipo);
            Assert.NotSame(primeira, servicos.GetRequiredService(tipo));
            Assert.IsType(tipo, servicos.GetRequiredService(typeof(IApresentacao<>).MakeGenericType(modelo.GetType())));

            var (janela, tela) = Telas.Abrir(modelo);
            Assert.IsType(tipo, tela);
            Assert.Same(modelo, ((dynamic)tela).ModeloApresentacao);
            Assert.NotEmpty(tela.Todos<Solribex.Apresentacao.Avalonia.Headers.VHeader>());
            janela.Close();
        }
    }
}

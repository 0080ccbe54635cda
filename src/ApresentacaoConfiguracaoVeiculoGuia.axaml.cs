using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao;

/// <summary>
/// The guidance settings page: the map with the right-hand guidance menu.
/// </summary>
public class ApresentacaoConfiguracaoVeiculoGuia : UserControl<ModeloApresentacaoConfiguracaoVeiculoGuia, IdentidadeTipoControladorNavegacao, Void>
{
    public ApresentacaoConfiguracaoVeiculoGuia() { AvaloniaXamlLoader.Load(this); }
}

/*
 * Constructs the ApresentacaoMapaTrabalho control, typed over ModeloApresentacaoMapaTrabalho,
 * IdentidadeTipoControladorNavegacao and Void, and builds its markup-defined content on creation.
 */
using Avalonia.Markup.Xaml;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados.MapaTrabalho;

public partial class ApresentacaoMapaTrabalho : UserControl<ModeloApresentacaoMapaTrabalho, IdentidadeTipoControladorNavegacao, Void>
{
    public ApresentacaoMapaTrabalho()
    {
        // Runs in the constructor, so each instance made here gets its markup-defined content
        // before it is used.
        InitializeComponent();
    }
}

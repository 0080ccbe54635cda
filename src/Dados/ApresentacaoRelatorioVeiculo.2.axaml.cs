using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados;

public partial class ApresentacaoRelatorioVeiculo
    : UserControl<ModeloApresentacaoRelatorioTrabalho, IdentidadeTipoControladorNavegacao, Void>
{
}

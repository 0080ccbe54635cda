/*
 * Declares a view control typed to its presentation model, whose constructor only loads the paired
 * markup.
 */
using Avalonia.Controls;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao;

public partial class ApresentacaoConfiguracaoVeiculoPilotoHidraulico : UserControl<ModeloApresentacaoConfiguracaoVeiculoPilotoHidraulico, Void, Void>
{
    public ApresentacaoConfiguracaoVeiculoPilotoHidraulico()
    {
        // Builds the visual tree from the AXAML markup; named child controls are unavailable until
        // this call runs.
        InitializeComponent();
    }
}

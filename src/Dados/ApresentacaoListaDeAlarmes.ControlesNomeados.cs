/*
 * Loads the alarm list view's markup when asked, then fetches the status bar and alarm list from
 * its name scope into fields.
 */
using Avalonia.Controls;
using Avalonia.Markup.Xaml;
using System.Diagnostics.CodeAnalysis;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados;

public partial class ApresentacaoListaDeAlarmes : UserControl<ModeloApresentacaoListaDeAlarmes, IdentidadeTipoControladorNavegacao, Void>
{
    internal VHeader BarraStatus;
    internal ItemsControl ListaAlarmes;

    /// <summary>
    /// With loadXaml false, the lookup relies on an existing name scope; without one, both fields
    /// are set to null.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public void InitializeComponent(bool loadXaml = true)
    {
        if (loadXaml)
            AvaloniaXamlLoader.Load(this);
        var nameScope = this.FindNameScope();
        BarraStatus = nameScope?.Find<VHeader>("BarraStatus");
        ListaAlarmes = nameScope?.Find<ItemsControl>("ListaAlarmes");
    }
}

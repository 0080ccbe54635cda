/*
 * Declares a partial Avalonia view built on a generic UserControl base, typed with a work report
 * model, a navigation controller type identity and Void; its only code is a constructor that loads
 * the markup.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Markup.Xaml;
using System;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados
{
    public partial class ApresentacaoRelatorioVeiculo : UserControl<ModeloApresentacaoRelatorioTrabalho, IdentidadeTipoControladorNavegacao, Void>
    {
        public ApresentacaoRelatorioVeiculo()
        {
            // Loads this control's XAML markup, so named child controls can only be used after
            // this call.
            InitializeComponent();
        }
    }
}

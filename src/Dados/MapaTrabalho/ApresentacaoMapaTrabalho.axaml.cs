/*
 * Code-behind for the work-map view that passes legend and sensor combo box selections to the view
 * model's tasks and shows an error popup whenever the view model raises ShowPopupErro. The popup
 * handler is attached when the control joins the logical tree and detached on unload, so error
 * events only reach a live view.
 */
using System.Diagnostics.CodeAnalysis;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.LogicalTree;
using Avalonia.Media;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.Models;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Ferramentas.Extensions;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados.MapaTrabalho;

public partial class ApresentacaoMapaTrabalho : UserControl<ModeloApresentacaoMapaTrabalho, IdentidadeTipoControladorNavegacao, Void>
{
    protected override void OnAttachedToLogicalTree(LogicalTreeAttachmentEventArgs e)
    {
        base.OnAttachedToLogicalTree(e);
        // Subscribing here, after the base call, relies on ModeloApresentacao being available once
        // the control is in the logical tree.
        ModeloApresentacao.ShowPopupErro += ShowPopupErro;
    }

    protected override void OnUnloaded(RoutedEventArgs e)
    {
        base.OnUnloaded(e);
        // Detaching keeps the view model from showing popups through an unloaded view.
        ModeloApresentacao.ShowPopupErro -= ShowPopupErro;
    }

    private void SelectingLegenda_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        // Only a selected string triggers work, so a cleared selection (null) is ignored.
        if (sender is VComboBox { SelectedItem: string _ })
        {
            // A legend change first starts the sensor task and then the legend task; neither call
            // is awaited in this handler.
            ModeloApresentacao.TaskAlterarSensor().NoSync();
            ModeloApresentacao.TaskAlterarLegenda().NoSync();
        }
    }

    private void SelectingSensor_OnSelectionChanged(object? sender, SelectionChangedEventArgs e)
    {
        if (sender is VComboBox { SelectedItem: string _ })
            ModeloApresentacao.TaskAlterarSensor().NoSync();
    }

    private void ShowPopupErro(object? sender, (string, string) e)
    {
        // Invoke moves popup display onto the UI thread, since the event may be raised from
        // another thread.
        Dispatcher.UIThread.Invoke(async () =>
        {
            // Item1 of the event tuple is the title and Item2 is the message body.
            await DialogHost.Show(
                    DialogType.Informacao, new PopupConfigParams
                    {
                        TitleText = e.Item1,
                        ContentTextForeground = Brushes.White,
                        TitleTextForeground = Brushes.White,
                        ContentText = e.Item2,
                        BorderWidth = 500,
                        BorderHeight = 300,
                        BorderCornerRadius = new CornerRadius(15),
                        TitleTextFontSize = 32,
                        ContentTextFontSize = 32,
                        ButtonHeight = 55,
                        ButtonWidth = 130,
                        ButtonTextFontSize = 32
                    }, "PopupErro")
                .WithSync();
            // ComandoVoltar runs only after the awaited popup call finishes.
            ModeloApresentacao.ComandoVoltar.Execute(null);
        });
    }
}

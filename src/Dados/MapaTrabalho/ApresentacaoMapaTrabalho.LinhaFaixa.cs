/*
 * Builds one row describing a band as a centred grid: a start value, a fixed "to" label, an end
 * value, a unit and a colour swatch. Inicio, Fim and Cor bind to the row's inherited DataContext.
 * The unit instead reaches up the visual tree to the enclosing ApresentacaoMapaTrabalho and reads
 * its DataContext.Sensor, so every row shows the same unit. Both converters are looked up with
 * FindResource when the row is built, so they must be reachable from this control at that moment.
 */
using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Assets;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados.MapaTrabalho;

public partial class ApresentacaoMapaTrabalho : UserControl<ModeloApresentacaoMapaTrabalho, IdentidadeTipoControladorNavegacao, Void>
{
    private Grid CriarLinhaFaixa()
    {
        // Odd columns (16, 16, 8, 16) are spacers, and content sits in columns 0, 2, 4, 6 and 8,
        // with the last one sizing itself to its 32-pixel border.
        var grid = new Grid
        {
            ColumnDefinitions = new ColumnDefinitions("100,16,84,16,100,8,80,16,Auto"),
            HorizontalAlignment = HorizontalAlignment.Center
        };

        var textoInicio = new TextBlock
        {
            FontSize = 32,
            FontWeight = FontWeight.Normal,
            Foreground = Brushes.White,
            HorizontalAlignment = HorizontalAlignment.Right,
            TextAlignment = TextAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center
        };
        Grid.SetColumn(textoInicio, 0);
        // F2 keeps two decimals, so 3.5 shows as 3.50, and right alignment in a fixed 100-wide
        // column lines values up across rows.
        textoInicio.Bind(TextBlock.TextProperty, new Binding("Inicio") { StringFormat = "{0:F2}" });
        grid.Children.Add(textoInicio);

        var textoAte = new TextBlock
        {
            FontSize = 32,
            FontWeight = FontWeight.Normal,
            Foreground = Brushes.White,
            HorizontalAlignment = HorizontalAlignment.Center,
            Text = StringsVeiculo.Ate,
            TextAlignment = TextAlignment.Center
        };
        // The label is static text, not bound, so it reads the same for every band.
        Grid.SetColumn(textoAte, 2);
        grid.Children.Add(textoAte);

        var textoFim = new TextBlock
        {
            FontSize = 32,
            FontWeight = FontWeight.Normal,
            Foreground = Brushes.White,
            HorizontalAlignment = HorizontalAlignment.Right,
            TextAlignment = TextAlignment.Right,
            VerticalAlignment = VerticalAlignment.Center
        };
        Grid.SetColumn(textoFim, 4);
        textoFim.Bind(TextBlock.TextProperty, new Binding("Fim") { StringFormat = "{0:F2}" });
        grid.Children.Add(textoFim);

        var textoUnidade = new TextBlock
        {
            FontSize = 32,
            FontWeight = FontWeight.Normal,
            Foreground = Brushes.White,
            HorizontalAlignment = HorizontalAlignment.Center,
            TextAlignment = TextAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };
        Grid.SetColumn(textoUnidade, 6);
        // The visual-tree ancestor lookup resolves only once the row is attached beneath an
        // ApresentacaoMapaTrabalho, and until then the unit text stays empty.
        textoUnidade.Bind(TextBlock.TextProperty, new Binding("DataContext.Sensor")
        {
            RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor)
            {
                AncestorType = typeof(ApresentacaoMapaTrabalho),
                Tree = TreeType.Visual
            },
            Converter = (IValueConverter)this.FindResource("SensorToUnitConverter")
        });
        grid.Children.Add(textoUnidade);

        var cor = new Border
        {
            CornerRadius = new CornerRadius(4),
            Height = 32,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center,
            Width = 32
        };
        Grid.SetColumn(cor, 8);
        // Cor is passed through ConverterColorToBrush before it becomes the Background.
        cor.Bind(Border.BackgroundProperty, new Binding("Cor")
        {
            Converter = (IValueConverter)this.FindResource("ConverterColorToBrush")
        });
        grid.Children.Add(cor);

        return grid;
    }
}

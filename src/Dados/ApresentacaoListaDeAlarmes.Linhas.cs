/*
 * Builds in code the visual parts of the alarm list: one row per alarm with five fixed-width
 * columns, a coloured priority badge, page icon geometries, a validation converter, the origin
 * filter item and the items panel. Each method is a static factory that returns new objects on
 * every call. No binding sets a Source, so every value is read from the DataContext the controls
 * inherit from their list item. CriarLinhaAlarme builds the row from CriarRotulo and
 * CriarIndicadorPrioridade.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Data;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Solribex;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Converters;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados
    {
    public partial class ApresentacaoListaDeAlarmes : UserControl
        <
            ModeloApresentacaoListaDeAlarmes,
            IdentidadeTipoControladorNavegacao,
            Void
        >
        {
        /// <summary>
        /// Returns a new Border on each call, so every alarm row gets its own control tree, and its
        /// bindings resolve against that row's item.
        /// </summary>
        private static Control CriarLinhaAlarme()
            {
            // Only the bottom edge is drawn, 2 thick, as a separator under each 82-high row. The
            // gradient is transparent at both ends and opaque at the centre, so it is symmetric
            // and swapping StartPoint and EndPoint would look the same.
            var linha = new Border
                {
                BorderThickness = new Thickness(0, 0, 0, 2),
                Height = 82,
                Width = 1184,
                BorderBrush = new LinearGradientBrush
                    {
                    EndPoint = new RelativePoint(0, 0, RelativeUnit.Relative),
                    StartPoint = new RelativePoint(1, 0, RelativeUnit.Relative),
                    GradientStops =
                        {
                        new GradientStop(Color.FromUInt32(0x00FFFFFF), 0),
                        new GradientStop(Color.FromUInt32(0xFF43B6DB), 0.5),
                        new GradientStop(Color.FromUInt32(0x00FFFFFF), 1)
                        }
                    }
                };

            // The widths are 335.25 + 275.25 + 205.25 + 250 + 114.25 = 1180, inside the 1184 row.
            // Any width change should be checked against the column headers.
            var colunas = new StackPanel { Orientation = Orientation.Horizontal };
            linha.Child = colunas;

            // Columns appear left to right in the order they are added. Only the message column is
            // given wrapping, so long text breaks inside its 335.25 width.
            colunas.Children.Add(CriarRotulo("Mensagem", 28, 335.25, true));
            colunas.Children.Add(CriarRotulo("DataInicio", 28, 275.25, false));
            colunas.Children.Add(CriarRotulo("Origem", 28, 205.25, false));
            // The badge is the fourth column and takes up the 250 counted in the width sum above.
            colunas.Children.Add(CriarIndicadorPrioridade());
            // The code column uses a 32 font, larger than the 28 of the other text columns.
            colunas.Children.Add(CriarRotulo("Codigo", 32, 114.25, false));

            return linha;
            }

        /// <summary>
        /// Builds one centred white column label. caminho is a binding path on the row item, and
        /// largura fixes the column width so every row lines up under the same headers.
        /// </summary>
        private static Label CriarRotulo(string caminho, double tamanhoFonte, double largura, bool quebrarTexto)
            {
            var rotulo = new Label
                {
                FontSize = tamanhoFonte,
                FontWeight = FontWeight.Medium,
                Foreground = new ImmutableSolidColorBrush(Colors.White),
                HorizontalAlignment = HorizontalAlignment.Center,
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Center,
                Width = largura
                };
            // A binding with only a path reads the property from the label's inherited
            // DataContext, which is the alarm item of the row.
            rotulo.Bind(ContentControl.ContentProperty, new Binding(caminho));
            if (quebrarTexto)
                TextBlock.SetTextWrapping(rotulo, TextWrapping.Wrap);
            return rotulo;
            }

        /// <summary>
        /// Builds the priority badge. The outer Border reserves a fixed 250 column so the row
        /// stays aligned with the other columns. The inner 230-wide pill centres inside that
        /// column, whatever the width of its text.
        /// </summary>
        private static Control CriarIndicadorPrioridade()
            {
            // The fixed 250 width keeps this column the same size whatever the priority text,
            // which keeps the code column after it aligned.
            var moldura = new Border
                {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Width = 250
                };

            // Centred inside the 250 column, the 230 pill leaves 10 on each side. Its 16.5
            // horizontal padding leaves 197 for the text, and 50 height minus 7 + 7 padding leaves
            // 36.
            var fundo = new Border
                {
                CornerRadius = new CornerRadius(6),
                Height = 50,
                HorizontalAlignment = HorizontalAlignment.Center,
                Padding = new Thickness(16.5, 7, 16.5, 7),
                VerticalAlignment = VerticalAlignment.Center,
                Width = 230
                };
            // The pill background is picked by the converter from the item's Prioridade value.
            fundo.Bind(Border.BackgroundProperty, new Binding("Prioridade")
                {
                Converter = ConvertersGuia.PrioridadeToBackgroundConverter
                });
            moldura.Child = fundo;

            var texto = new TextBlock
                {
                FontSize = 24,
                FontWeight = FontWeight.Medium,
                HorizontalAlignment = HorizontalAlignment.Center,
                Name = "TextoPrioridade",
                Opacity = 1,
                VerticalAlignment = VerticalAlignment.Center
                };
            // Text colour and background both come from the same Prioridade value, so the text
            // stays matched to its pill.
            texto.Bind(TextBlock.ForegroundProperty, new Binding("Prioridade")
                {
                Converter = ConvertersGuia.PrioridadeToForegroundConverter
                });
            // With no converter, the text shows Prioridade in its string form.
            texto.Bind(TextBlock.TextProperty, new Binding("Prioridade"));
            fundo.Child = texto;

            return moldura;
            }

        /// <summary>
        /// The page icons are the maker's art; each is a blank placeholder geometry.
        /// </summary>
        private static Geometry CriarIconePrimeiraPagina() => new StreamGeometry();

        private static Geometry CriarIconePaginaAnterior() => new StreamGeometry();

        private static Geometry CriarIconeProximaPagina() => new StreamGeometry();

        private static Geometry CriarIconeUltimaPagina() => new StreamGeometry();

        /// <summary>
        /// A new converter instance is made on each call.
        /// </summary>
        private static AllFieldsValidConverter CriarConversorCamposValidos() => new AllFieldsValidConverter();

        /// <summary>
        /// Shows one origin of the origin filter, the item itself as text.
        /// </summary>
        private static Control CriarItemFiltro()
            {
            var texto = new TextBlock
                {
                FontSize = 26,
                VerticalAlignment = VerticalAlignment.Center
                };
            // A binding with no path binds to the DataContext itself, so the whole origin item is
            // shown as text.
            texto.Bind(TextBlock.TextProperty, new Binding());
            return texto;
            }

        /// <summary>
        /// The alarm rows stack from the top, one 82-high row under the other.
        /// </summary>
        private static Panel CriarPainelItens() => new StackPanel { Orientation = Orientation.Vertical };
        }
    }

/*
 * Builds a vehicle work-report screen entirely in code: a title header, a column of three time
 * cards, a scrollable list of performance rows with a report selector, and a back button. It lays
 * them out on a fixed 1280×800 panel. InitializeComponent first registers the class-based styles,
 * then composes the tree through the CriarQuadroTempo and CriarLinhaDesempenho helpers. Every
 * displayed value is a binding path resolved against the control's DataContext, so the view holds
 * no report data itself. Named parts are registered in a NameScope at the end so they can be found
 * by name.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Presenters;
using Avalonia.Controls.Primitives;
using Avalonia.Data;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Layout;
using Avalonia.Markup.Xaml.MarkupExtensions;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Converters;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Assets;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados
{
    public partial class ApresentacaoRelatorioVeiculo : UserControl<ModeloApresentacaoRelatorioTrabalho, IdentidadeTipoControladorNavegacao, Void>
    {
        /// <summary>
        /// Root of the visual tree; its fixed 1280×800 size is the design surface that the
        /// enclosing Viewbox scales.
        /// </summary>
        internal Panel PanelPrincipal;
        internal VHeader BarraStatus;
        /// <summary>
        /// The three time cards come from CriarQuadroTempo and differ only in title, spacing, bound
        /// paths and badge colours.
        /// </summary>
        internal Border HorasTrabalhadasBorder;
        internal Border EmTransladoBorder;
        internal Border EmParadoBorder;
        /// <summary>
        /// The vertical scroll bar appears only when the performance rows exceed the 504-pixel
        /// height.
        /// </summary>
        internal ScrollViewer DesempenhoTrabalhoScrollViewer;
        /// <summary>
        /// Its click runs the DataContext's VoltarCommand through a command binding rather than an
        /// event handler.
        /// </summary>
        internal VButton BackButton;

        /// <summary>
        /// Each control is created and wired bottom-up, then attached under PanelPrincipal, so
        /// every child exists before its parent's Children list is filled.
        /// </summary>
        private void InitializeComponent()
        {
            AdicionarEstilos();

            BarraStatus = new VHeader
            {
                VButtonSolribexHeight = 50,
                VFirstText = StringsVeiculo.ApresentacaoRelatorioTitulo,
                VHeaderHeight = 64,
                VIconsPartWidth = 264,
                VIsFirstTextVisible = true,
                VIsSecondTextVisible = true,
                VTextsFontSize = 32,
                VTextsWidth = 767,
                Name = "BarraStatus"
            };

            var nomeTrabalho = new TextBlock
            {
                ClipToBounds = false,
                FontSize = 30,
                FontWeight = FontWeight.Bold,
                Foreground = Cor(0xFFFFFFFF),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                TextTrimming = TextTrimming.CharacterEllipsis,
                Width = 296
            };
            nomeTrabalho.Bind(TextBlock.TextProperty, new Binding("NomeTrabalho"));

            HorasTrabalhadasBorder = CriarQuadroTempo(
                "HorasTrabalhadasBorder",
                16,
                new TextBlock { Text = StringsVeiculo.HorasTrabalhadas },
                "Relatorio.TempoTrabalhado",
                0xFFDBFAA8,
                0xFF3B5B10,
                "PorcentagemTrabalhado");

            EmTransladoBorder = CriarQuadroTempo(
                "EmTransladoBorder",
                12,
                new TextBlock
                {
                    Height = 32,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    Text = StringsVeiculo.ApresentacaoRelatorioSubTituloTranslado,
                    VerticalAlignment = VerticalAlignment.Center
                },
                "Relatorio.TempoTranslado",
                0xFFFFEDB2,
                0xFFB13F00,
                "PorcentagemTranslado");

            EmParadoBorder = CriarQuadroTempo(
                "EmParadoBorder",
                16,
                new TextBlock { Text = StringsVeiculo.HorasParado },
                "Relatorio.TempoParado",
                0xFFFF575D,
                0xFFFFFFFF,
                "PorcentagemParado");

            var colunaTempos = new StackPanel
            {
                Height = 540,
                Margin = new Thickness(0),
                Spacing = 24,
                VerticalAlignment = VerticalAlignment.Top,
                Width = 296,
                Children =
                {
                    new StackPanel
                    {
                        Height = 88,
                        Orientation = Orientation.Vertical,
                        Children =
                        {
                            new TextBlock
                            {
                                ClipToBounds = false,
                                FontSize = 30,
                                FontWeight = FontWeight.Bold,
                                Foreground = Cor(0xFF5DE4FF),
                                HorizontalAlignment = HorizontalAlignment.Stretch,
                                Text = StringsVeiculo.ApresentacaoRelatorioNomeTrab,
                                Width = 296
                            },
                            nomeTrabalho
                        }
                    },
                    HorasTrabalhadasBorder,
                    EmTransladoBorder,
                    EmParadoBorder
                }
            };

            var seletor = new VComboBox
            {
                FontSize = 28,
                HorizontalAlignment = HorizontalAlignment.Right,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                IconSize = 20,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                PlaceholderForeground = Cor(0xFFFFFFFF),
                VContentFontSize = 28,
                VDescriptionBackground = Cor(0xFF040404),
                VDescriptionFontSize = 28,
                VDescriptionFontWeight = FontWeight.Normal,
                VDescriptionForeground = Cor(0xFF43B6DB),
                VDropdownOpenBorderBackground = Cor(0x00FFFFFF),
                VHeight = 50,
                VIsDescriptionVisible = false,
                VWidth = 237,
                VerticalAlignment = VerticalAlignment.Top,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };
            seletor.Bind(ItemsControl.ItemsSourceProperty, new Binding("OpcoesRelatorio"));
            seletor.Bind(SelectingItemsControl.SelectedItemProperty, new Binding("OpcaoRelatorioSelecionada"));

            var cabecalhoDesempenho = new Border
            {
                BorderThickness = new Thickness(0, 0, 0, 1),
                Height = 66,
                Width = 679,
                BorderBrush = new LinearGradientBrush
                {
                    StartPoint = new RelativePoint(0, 0, RelativeUnit.Relative),
                    EndPoint = new RelativePoint(1, 0.03, RelativeUnit.Relative),
                    GradientStops =
                    {
                        new GradientStop(Color.FromUInt32(0x00FFFFFF), 0),
                        new GradientStop(Color.FromUInt32(0xFF43B6DB), 1)
                    }
                },
                Child = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Width = 679,
                    Children =
                    {
                        new TextBlock
                        {
                            FontSize = 28,
                            FontWeight = FontWeight.Bold,
                            Foreground = Cor(0xFF5DE4FF),
                            HorizontalAlignment = HorizontalAlignment.Left,
                            Margin = new Thickness(0),
                            Text = StringsVeiculo.ApresentacaoRelatorioSubTituloDesempenho,
                            VerticalAlignment = VerticalAlignment.Top,
                            Width = 442
                        },
                        seletor
                    }
                }
            };

            DesempenhoTrabalhoScrollViewer = new ScrollViewer
            {
                Height = 504,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                Margin = new Thickness(0, 50, 0, 0),
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Width = 679,
                Name = "DesempenhoTrabalhoScrollViewer",
                Content = new StackPanel
                {
                    Children =
                    {
                        CriarLinhaDesempenho(StringsVeiculo.TempoTotal, TempoEmHoras("TempoTotal"), null),
                        CriarLinhaDesempenho(StringsVeiculo.RelatorioTempoTrabalhado, TempoEmHoras("Relatorio.TempoTrabalhado"), "Relatorio.TempoTrabalhado"),
                        CriarLinhaDesempenho(StringsVeiculo.RelatorioAreaTrabalhada, ValorDecimal("Relatorio.AreaTrabalhada"), "Relatorio.AreaTrabalhada"),
                        CriarLinhaDesempenho(StringsVeiculo.RelatorioAreaContorno, ValorDecimal("Relatorio.AreaContorno"), "Relatorio.AreaContorno"),
                        CriarLinhaDesempenho(StringsVeiculo.RelatorioDistanciaPercorrida, ValorDecimal("Relatorio.DistanciaPercorrida"), "Relatorio.DistanciaPercorrida"),
                        CriarLinhaDesempenho(StringsVeiculo.RelatorioPerimetroContorno, ValorDecimal("Relatorio.PerimetroContorno"), "Relatorio.PerimetroContorno")
                    }
                }
            };

            var conteudo = new StackPanel
            {
                Height = 586,
                HorizontalAlignment = HorizontalAlignment.Center,
                Orientation = Orientation.Horizontal,
                Spacing = 104,
                VerticalAlignment = VerticalAlignment.Center,
                Width = 1079,
                Children =
                {
                    colunaTempos,
                    new StackPanel
                    {
                        Children =
                        {
                            cabecalhoDesempenho,
                            DesempenhoTrabalhoScrollViewer
                        }
                    }
                }
            };

            BackButton = new VButton
            {
                Classes = { "Navegacao" },
                HorizontalAlignment = HorizontalAlignment.Left,
                VNormalBackground = Cor(0xFF000000),
                VText = StringsVeiculo.Voltar,
                VerticalAlignment = VerticalAlignment.Bottom,
                Width = 172,
                Name = "BackButton"
            };
            BackButton.Bind(Button.CommandProperty, new Binding("VoltarCommand"));

            PanelPrincipal = new Panel
            {
                Background = Cor(0xFF040404),
                Height = 800,
                Width = 1280,
                Name = "PanelPrincipal",
                Children =
                {
                    BarraStatus,
                    conteudo,
                    BackButton
                }
            };

            Content = new Viewbox { Child = PanelPrincipal };

            var escopo = new NameScope();
            escopo.Register("PanelPrincipal", PanelPrincipal);
            escopo.Register("BarraStatus", BarraStatus);
            escopo.Register("HorasTrabalhadasBorder", HorasTrabalhadasBorder);
            escopo.Register("EmTransladoBorder", EmTransladoBorder);
            escopo.Register("EmParadoBorder", EmParadoBorder);
            escopo.Register("DesempenhoTrabalhoScrollViewer", DesempenhoTrabalhoScrollViewer);
            escopo.Register("BackButton", BackButton);
            NameScope.SetNameScope(this, escopo);
            escopo.Complete();
        }

        /// <summary>
        /// Collects every style this control uses; the class names set here are the ones the helper
        /// methods add to their controls, so renaming one side silently drops that styling.
        /// </summary>
        private void AdicionarEstilos()
        {
            // Setting VerticalAlignment Top pins the header to the top of PanelPrincipal, which
            // overlays its children instead of stacking them.
            Styles.Add(new Style(x => x.OfType<VHeader>())
            {
                Setters =
                {
                    new Setter(VHeader.VButtonIconTwoProperty, new DynamicResourceExtension("nameSolribex")),
                    new Setter(VHeader.VButtonIconTwoForegroundProperty, Cor(0xFFFC1D2F)),
                    new Setter(VHeader.VButtonNormalBackgroundProperty, Cor(0x00FFFFFF)),
                    new Setter(VHeader.VButtonPressedBackgroundProperty, Cor(0x00FFFFFF)),
                    new Setter(VHeader.VHeaderBackgroundProperty, Cor(0xFF040404)),
                    new Setter(VHeader.VTextsFontWeightProperty, FontWeight.Medium),
                    new Setter(VHeader.VTextsForegroundProperty, Cor(0xFF43B6DB)),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Top),
                    new Setter(VHeader.VButtonIconOneVerticalAlignmentProperty, VerticalAlignment.Center)
                }
            });

            // Every ListBoxItem is stretched with zero margin and padding and its content centred.
            Styles.Add(new Style(x => x.OfType<ListBoxItem>())
            {
                Setters =
                {
                    new Setter(Layoutable.MarginProperty, new Thickness(0)),
                    new Setter(TemplatedControl.PaddingProperty, new Thickness(0)),
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Stretch),
                    new Setter(ContentControl.HorizontalContentAlignmentProperty, HorizontalAlignment.Center),
                    new Setter(ContentControl.VerticalContentAlignmentProperty, VerticalAlignment.Center)
                },
                Children =
                {
                    new Style(x => x.Nesting().Class(":selected").Template().OfType<ContentPresenter>().Name("PART_ContentPresenter"))
                    {
                        // A selected item's content presenter gets a transparent background, so
                        // selection shows no highlight colour.
                        Setters =
                        {
                            new Setter(ContentPresenter.BackgroundProperty, Cor(0x00FFFFFF))
                        }
                    }
                }
            });

            // Applies Roboto to every TextBlock in this control, including those created by the
            // helper methods.
            Styles.Add(new Style(x => x.OfType<TextBlock>())
            {
                Setters =
                {
                    new Setter(TextBlock.FontFamilyProperty, new FontFamily("Roboto"))
                }
            });

            // Title line of each time card; class names let one style serve all three cards.
            Styles.Add(new Style(x => x.OfType<TextBlock>().Class("TituloTempoTrabalho"))
            {
                Setters =
                {
                    new Setter(Visual.ClipToBoundsProperty, false),
                    new Setter(TextBlock.FontSizeProperty, 28d),
                    new Setter(TextBlock.FontWeightProperty, FontWeight.Medium),
                    new Setter(TextBlock.ForegroundProperty, Cor(0xFFFFFFFF)),
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                    new Setter(TextBlock.LineHeightProperty, 28d)
                }
            });

            // Time value inside a card; the right margin of 8 keeps it apart from the percentage
            // badge.
            Styles.Add(new Style(x => x.OfType<TextBlock>().Class("ValorTempoTrabalho"))
            {
                Setters =
                {
                    new Setter(TextBlock.FontSizeProperty, 32d),
                    new Setter(TextBlock.FontWeightProperty, FontWeight.SemiBold),
                    new Setter(TextBlock.ForegroundProperty, Cor(0xFFFFFFFF)),
                    new Setter(Layoutable.MarginProperty, new Thickness(0, 0, 8, 0)),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center)
                }
            });

            // Badge text; its foreground is set locally per card, so this style omits colour.
            Styles.Add(new Style(x => x.OfType<TextBlock>().Class("TextBlockPorcentagem"))
            {
                Setters =
                {
                    new Setter(TextBlock.FontSizeProperty, 32d),
                    new Setter(TextBlock.FontWeightProperty, FontWeight.SemiBold),
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center)
                }
            });

            // Shared by both the title and the value of each performance row; the 10-pixel margin
            // insets them from the row edges.
            Styles.Add(new Style(x => x.OfType<TextBlock>().Class("TextBlockDadoDesempenho"))
            {
                Setters =
                {
                    new Setter(Layoutable.MarginProperty, new Thickness(10)),
                    new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                    new Setter(TextBlock.FontSizeProperty, 32d),
                    new Setter(TextBlock.FontWeightProperty, FontWeight.Normal),
                    new Setter(TextBlock.ForegroundProperty, Cor(0xFFFFFFFF))
                }
            });

            // Coloured percentage badge, fixed at 120×52 with rounded corners; its fill comes from
            // the corFundo argument.
            Styles.Add(new Style(x => x.OfType<Border>().Class("BorderPorcentagem"))
            {
                Setters =
                {
                    new Setter(Layoutable.WidthProperty, 120d),
                    new Setter(Layoutable.HeightProperty, 52d),
                    new Setter(Layoutable.MarginProperty, new Thickness(0)),
                    new Setter(Border.CornerRadiusProperty, new CornerRadius(6))
                }
            });

            // Card frame; the style's Height of 126 is overridden by the local 126.68 set in
            // CriarQuadroTempo, because a local value outranks a style setter.
            Styles.Add(new Style(x => x.OfType<Border>().Class("BorderTempoTrabalho"))
            {
                Setters =
                {
                    new Setter(Border.BorderBrushProperty, Cor(0xFF5DE4FF)),
                    new Setter(Border.BorderThicknessProperty, new Thickness(2)),
                    new Setter(Border.CornerRadiusProperty, new CornerRadius(8)),
                    new Setter(Layoutable.MarginProperty, new Thickness(0)),
                    new Setter(Layoutable.HeightProperty, 126d),
                    new Setter(Decorator.PaddingProperty, new Thickness(16)),
                    new Setter(Layoutable.WidthProperty, 296d)
                }
            });

            // Each performance row is 56 pixels high with only a bottom divider line.
            Styles.Add(new Style(x => x.OfType<Border>().Class("BorderDadoDesempenho"))
            {
                Setters =
                {
                    new Setter(Border.BorderBrushProperty, Cor(0xFFD1D3D4)),
                    new Setter(Border.BorderThicknessProperty, new Thickness(0, 0, 0, 1)),
                    new Setter(Layoutable.WidthProperty, 679d),
                    new Setter(Layoutable.HeightProperty, 56d),
                    new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Stretch)
                }
            });
        }

        /// <summary>
        /// Builds one time card: the caller's title on top, then a row with the time value and a
        /// coloured percentage badge. The title TextBlock is supplied by the caller so the transit
        /// card can set its own height and alignment, while the class added here still gives it the
        /// shared look.
        /// </summary>
        private static Border CriarQuadroTempo(string nome, double espacamento, TextBlock titulo, string caminhoTempo, uint corFundo, uint corTexto, string caminhoPorcentagem)
        {
            titulo.Classes.Add("TituloTempoTrabalho");

            var valor = new TextBlock { Classes = { "ValorTempoTrabalho" } };
            // The time value goes through the same seconds-to-hours binding used by the
            // performance rows, so both places format time identically.
            valor.Bind(TextBlock.TextProperty, TempoEmHoras(caminhoTempo));

            var porcentagem = new TextBlock
            {
                Classes = { "TextBlockPorcentagem" },
                Foreground = Cor(corTexto)
            };
            // Shows the percentage with two decimals, e.g. a bound 37.5 becomes "37.50".
            porcentagem.Bind(TextBlock.TextProperty, new Binding(caminhoPorcentagem) { StringFormat = "{0:F2}" });

            return new Border
            {
                Classes = { "BorderTempoTrabalho" },
                Height = 126.68,
                Name = nome,
                Child = new StackPanel
                {
                    Spacing = espacamento,
                    Children =
                    {
                        titulo,
                        new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                            Spacing = 16,
                            Children =
                            {
                                valor,
                                new Border
                                {
                                    Background = Cor(corFundo),
                                    Classes = { "BorderPorcentagem" },
                                    Child = porcentagem
                                }
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Builds one performance row with the label on the left and the bound value on the right.
        /// When caminhoVisibilidade is null the row is always shown, as the total-time row is.
        /// Otherwise IsVisible is bound to that path through FloatToBoolConverter.
        /// </summary>
        private static Border CriarLinhaDesempenho(string titulo, Binding valor, string caminhoVisibilidade)
        {
            var linha = new Border { Classes = { "BorderDadoDesempenho" } };
            if (caminhoVisibilidade != null)
            {
                // The visibility path is the same path the row displays in every call here, so a
                // row's presence depends on its own value.
                linha.Bind(Visual.IsVisibleProperty, new Binding(caminhoVisibilidade)
                {
                    Converter = ConvertersGuia.FloatToBoolConverter
                });
            }

            var texto = new TextBlock
            {
                Classes = { "TextBlockDadoDesempenho" },
                HorizontalAlignment = HorizontalAlignment.Right
            };
            texto.Bind(TextBlock.TextProperty, valor);

            // A Panel overlays both TextBlocks in the same cell, and their opposite horizontal
            // alignments place label and value at the two ends of the row.
            linha.Child = new Panel
            {
                Children =
                {
                    new TextBlock
                    {
                        Classes = { "TextBlockDadoDesempenho" },
                        HorizontalAlignment = HorizontalAlignment.Left,
                        Text = titulo
                    },
                    texto
                }
            };
            return linha;
        }

        /// <summary>
        /// Time paths go through SecondToHourToStringConverter. OneWay keeps the view read-only
        /// toward the source.
        /// </summary>
        private static Binding TempoEmHoras(string caminho)
        {
            return new Binding(caminho)
            {
                Converter = ConvertersGuia.SecondToHourToStringConverter,
                Mode = BindingMode.OneWay
            };
        }

        /// <summary>
        /// Formats a numeric path with two decimals, e.g. 12.345 is shown as "12.35", in the
        /// current culture's decimal separator.
        /// </summary>
        private static Binding ValorDecimal(string caminho)
        {
            return new Binding(caminho)
            {
                StringFormat = "{0:F2}",
                Mode = BindingMode.OneWay
            };
        }

        /// <summary>
        /// Takes a 32-bit ARGB value with alpha in the top byte, so 0xFF040404 is opaque near-black
        /// and 0x00FFFFFF is fully transparent.
        /// </summary>
        private static IBrush Cor(uint argb) => new ImmutableSolidColorBrush(argb);
    }
}

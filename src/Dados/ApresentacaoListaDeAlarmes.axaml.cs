/*
 * Builds the alarm list screen in code, with no XAML loading, by binding controls to view model
 * properties by name. The screen has a status header, two filter combo boxes, a five-column table
 * header, a "no alarms" message, the alarm rows, pagination buttons with a page indicator, and a
 * back button. Icon resources and the converter are registered as deferred entries first, then the
 * row cell styles, then the control tree. The header and the alarm list are registered in a name
 * scope that is attached to the control only after the whole tree exists.
 */
namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Controls.Templates;
using Avalonia.Data;
using Avalonia.Data.Converters;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Markup.Xaml;
using Avalonia.Media;
using Avalonia.Media.Immutable;
using Avalonia.Styling;
using ModeloApresentacao.Dados;
using Solribex.Apresentacao.Avalonia;
using Solribex.Apresentacao.Avalonia.Buttons;
using Solribex.Apresentacao.Avalonia.Headers;
using Solribex.Apresentacao.Avalonia.Inputs;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Assets;

/// <summary>
/// Contém os métodos para a lista de Alarmes
/// </summary>
public partial class ApresentacaoListaDeAlarmes : UserControl<ModeloApresentacaoListaDeAlarmes, IdentidadeTipoControladorNavegacao, Void>
{
    public ApresentacaoListaDeAlarmes()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The converter entry must be registered before it is looked up below. A deferred entry is
    /// created on its first lookup, so that lookup builds it. The name scope is attached and
    /// completed last so that every registration happens before it is sealed.
    /// </summary>
    private void InitializeComponent()
    {
        var escopoNomes = new NameScope();

        Resources.AddDeferred("PrimeiraPag", CriarIconePrimeiraPagina);
        Resources.AddDeferred("PagAnterior", CriarIconePaginaAnterior);
        Resources.AddDeferred("ProximaPag", CriarIconeProximaPagina);
        Resources.AddDeferred("UltimaPag", CriarIconeUltimaPagina);
        Resources.AddDeferred("AllFieldsValidConverter", CriarConversorCamposValidos);

        Styles.Add(new Style(x => x.OfType<StackPanel>().Name("rowStackPanel"))
        {
            Setters =
            {
                new Setter(Layoutable.HeightProperty, 82d),
                new Setter(Layoutable.WidthProperty, 1184d),
            },
            Children =
            {
                CriarEstiloCelula("nomeDoAlarmeBorder", new Thickness(2, 0, 1, 2), CriarEstiloTexto("nomeDoAlarme", 22)),
                CriarEstiloCelula("dataBorder", new Thickness(1, 0, 1, 2), CriarEstiloTexto("data", 28)),
                CriarEstiloCelula("horaBorder", new Thickness(1, 0, 1, 2), CriarEstiloTexto("hora", 28)),
                CriarEstiloCelula("prioridadeBorder", new Thickness(1, 0, 2, 2), CriarEstiloPrioridade()),
            },
        });

        var conversor = (IMultiValueConverter)Resources["AllFieldsValidConverter"]!;

        var painel = new Panel
        {
            Background = Pincel(0xFF040404),
            Height = 800,
            Width = 1280,
        };
        Content = new Viewbox { Child = painel };

        var barraStatus = new VHeader
        {
            Name = "BarraStatus",
            VButtonIconTwoForeground = Pincel(0xFFFC1D2F),
            VButtonNormalBackground = Pincel(0x00FFFFFF),
            VButtonPressedBackground = Pincel(0x00FFFFFF),
            VButtonSolribexHeight = 50,
            VFirstText = StringsVeiculo.ApresentacaoListaDeAlarmesTitleList,
            VHeaderBackground = Pincel(0xFF040404),
            VHeaderHeight = 64,
            VIconsPartWidth = 264,
            VIsFirstTextVisible = true,
            VIsSecondTextVisible = true,
            VTextsFontSize = 32,
            VTextsFontWeight = FontWeight.Medium,
            VTextsForeground = Pincel(0xFF5DE4FF),
            VTextsWidth = 767,
            VerticalAlignment = VerticalAlignment.Top,
        };
        barraStatus.Bind(VHeader.VButtonIconTwoProperty, barraStatus.GetResourceObservable("nameSolribex"));
        escopoNomes.Register("BarraStatus", barraStatus);
        painel.Children.Add(barraStatus);

        var conteudo = new StackPanel
        {
            Margin = new Thickness(0, 88, 0, 0),
            VerticalAlignment = VerticalAlignment.Top,
            Width = 1184,
        };
        painel.Children.Add(conteudo);

        var filtros = new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            Margin = new Thickness(0, 0, 0, 24),
            Orientation = Orientation.Horizontal,
        };
        conteudo.Children.Add(filtros);

        var filtroEstado = new VComboBox
        {
            FontSize = 26,
            HorizontalAlignment = HorizontalAlignment.Right,
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            IconSize = 14,
            Margin = new Thickness(48, 0, 48, 0),
            Padding = new Thickness(0),
            PlaceholderForeground = Pincel(0xFFFFFFFF),
            VContentFontSize = 26,
            VDescriptionBackground = Pincel(0xFF040404),
            VDescriptionFontSize = 26,
            VDescriptionFontWeight = FontWeight.Normal,
            VDescriptionForeground = Pincel(0xFF43B6DB),
            VDropdownOpenBorderBackground = Pincel(0x00FFFFFF),
            VHeight = 50,
            VIsDescriptionVisible = false,
            VWidth = 217,
            VerticalAlignment = VerticalAlignment.Center,
            VerticalContentAlignment = VerticalAlignment.Stretch,
        };
        filtroEstado.Bind(ItemsControl.ItemsSourceProperty, new Binding("Filtros"));
        filtroEstado.Bind(SelectingItemsControl.SelectedItemProperty, new Binding("FiltroSelecionado"));
        filtros.Children.Add(filtroEstado);

        var filtroOrigem = new VComboBox
        {
            CornerRadius = new CornerRadius(8),
            FontSize = 26,
            Foreground = Pincel(0xFFFAFAFA),
            HorizontalAlignment = HorizontalAlignment.Right,
            IconSize = 14,
            Margin = new Thickness(0),
            PlaceholderForeground = Pincel(0xFFFAFAFA),
            PlaceholderText = StringsVeiculo.ApresentacaoListaDeAlarmesComboBoxPlaceholder,
            VContentFontSize = 26,
            VDescriptionBackground = Pincel(0x00FFFFFF),
            VDescriptionFontSize = 26,
            VDescriptionForeground = Pincel(0xFFFAFAFA),
            VDropdownOpenBorderBackground = Pincel(0x00FFFFFF),
            VHeight = 50,
            VIsDescriptionVisible = false,
            VListBorderBackground = Pincel(0xFF04191F),
            VWidth = 391,
            VerticalAlignment = VerticalAlignment.Center,
            ItemTemplate = new FuncDataTemplate<object>((_, _) => CriarItemFiltro()),
        };
        filtroOrigem.Bind(ItemsControl.ItemsSourceProperty, new Binding("TiposAlarme", BindingMode.OneWay));
        filtroOrigem.Bind(SelectingItemsControl.SelectedItemProperty, new Binding("TipoAlarmeSelecionado", BindingMode.TwoWay));
        filtros.Children.Add(filtroOrigem);

        var tabela = new StackPanel
        {
            Height = 474,
            Width = 1184,
        };
        conteudo.Children.Add(tabela);

        tabela.Children.Add(new StackPanel
        {
            Orientation = Orientation.Horizontal,
            Spacing = 1,
            Children =
            {
                CriarCabecalhoColuna(new CornerRadius(8, 0, 0, 0), 335.25, StringsVeiculo.ApresentacaoListaDeAlarmesComboBoxDataGridColuna1),
                CriarCabecalhoColuna(new CornerRadius(0), 275.25, StringsVeiculo.ApresentacaoListaDeAlarmesComboBoxDataGridColuna2),
                CriarCabecalhoColuna(new CornerRadius(0), 205.25, StringsVeiculo.ApresentacaoListaDeAlarmesComboBoxDataGridColuna3),
                CriarCabecalhoColuna(new CornerRadius(0), 250, StringsVeiculo.ApresentacaoListaDeAlarmesComboBoxDataGridColuna4),
                CriarCabecalhoColuna(new CornerRadius(0, 8, 0, 0), 114.25, StringsVeiculo.ApresentacaoListaDeAlarmesComboBoxDataGridColuna5),
            },
        });

        var semAlarmes = new TextBlock
        {
            FontSize = 40,
            Foreground = Pincel(0xFFFFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            Margin = new Thickness(0, 150, 0, 0),
            Text = StringsVeiculo.NenhumAlarmeGerado,
            VerticalAlignment = VerticalAlignment.Center,
        };
        semAlarmes.Bind(Visual.IsVisibleProperty, new Binding("NenhumAlarme"));
        tabela.Children.Add(semAlarmes);

        var listaAlarmes = new ItemsControl
        {
            Name = "ListaAlarmes",
            Background = Pincel(0x00FFFFFF),
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            ItemsPanel = new FuncTemplate<Panel?>(CriarPainelItens),
            ItemTemplate = new FuncDataTemplate<object>((_, _) => CriarLinhaAlarme()),
        };
        listaAlarmes.Bind(ItemsControl.ItemsSourceProperty, new Binding("AlarmesExibidos"));
        escopoNomes.Register("ListaAlarmes", listaAlarmes);
        tabela.Children.Add(listaAlarmes);

        var rodape = new Grid
        {
            Margin = new Thickness(0, 0, 0, 56),
            VerticalAlignment = VerticalAlignment.Bottom,
        };
        painel.Children.Add(rodape);

        rodape.Children.Add(new StackPanel
        {
            Height = 54,
            HorizontalAlignment = HorizontalAlignment.Center,
            Orientation = Orientation.Horizontal,
            Children =
            {
                CriarBotaoPaginacao("PrimeiraPaginaCommand", new Thickness(0, 0, 16, 0), 26.28, "PrimeiraPag", CriarHabilitacao(conversor, "PaginaAtual")),
                CriarBotaoPaginacao("PaginaAnteriorCommand", new Thickness(16, 0, 168, 0), 15.03, "PagAnterior", CriarHabilitacao(conversor, "PaginaAtual")),
                CriarBotaoPaginacao("ProximaPaginaCommand", new Thickness(168, 0, 16, 0), 15.03, "ProximaPag", CriarHabilitacao(conversor, "PaginaAtual", "TotalPaginas")),
                CriarBotaoPaginacao("UltimaPaginaCommand", new Thickness(16, 0, 0, 0), 26.28, "UltimaPag", CriarHabilitacao(conversor, "PaginaAtual", "TotalPaginas")),
            },
        });

        var paginaAtual = CriarTextoPagina();
        paginaAtual.Bind(TextBlock.TextProperty, new Binding("PaginaAtual"));
        var totalPaginas = CriarTextoPagina();
        totalPaginas.Bind(TextBlock.TextProperty, new Binding("TotalPaginas"));

        var primeiroTitulo = CriarTextoPagina();
        primeiroTitulo.Margin = new Thickness(5, 0, 5, 0);
        primeiroTitulo.Text = StringsVeiculo.ApresentacaoListaDeAlarmesSeletorPaginaTitulo1;
        var segundoTitulo = CriarTextoPagina();
        segundoTitulo.Margin = new Thickness(5, 0, 5, 0);
        segundoTitulo.Text = StringsVeiculo.ApresentacaoListaDeAlarmesSeletorPaginaTitulo2;

        rodape.Children.Add(new StackPanel
        {
            HorizontalAlignment = HorizontalAlignment.Center,
            Orientation = Orientation.Horizontal,
            Children = { primeiroTitulo, paginaAtual, segundoTitulo, totalPaginas },
        });

        var voltar = new VButton
        {
            Height = 70,
            HorizontalAlignment = HorizontalAlignment.Left,
            Margin = new Thickness(48, 0, 0, 48),
            VBorderThickness = new Thickness(2),
            VCornerRadius = new CornerRadius(100),
            VFontSize = 32,
            VFontWeight = FontWeight.SemiBold,
            VNormalBackground = Pincel(0x00FFFFFF),
            VNormalBorderBrush = Pincel(0xFF9DFDFF),
            VNormalForeground = Pincel(0xFF9DFDFF),
            VPressedBackground = Pincel(0xFF43B6DB),
            VPressedForeground = Pincel(0xFF000000),
            VText = StringsVeiculo.Voltar,
            VTextHorizontalAlignment = HorizontalAlignment.Center,
            VTextVerticalAlignment = VerticalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Bottom,
            Width = 172,
        };
        voltar.Bind(Button.CommandProperty, new Binding("VoltarCommand"));
        painel.Children.Add(voltar);

        NameScope.SetNameScope(this, escopoNomes);
        escopoNomes.Complete();
    }

    /// <summary>
    /// The value is read as ARGB. For example, 0xFF040404 is opaque near-black and 0x00FFFFFF is
    /// fully transparent.
    /// </summary>
    private static IBrush Pincel(uint cor) => new ImmutableSolidColorBrush(cor);

    private static Style CriarEstiloCelula(string nomeBorda, Thickness espessuraBorda, Style estiloConteudo)
    {
        // The nesting selector makes this style match only a Border with this name inside a
        // StackPanel named rowStackPanel. Each cell gets width 294.5, so four cells take 1178 of
        // the row's 1184.
        return new Style(x => x.Nesting().Descendant().OfType<Border>().Name(nomeBorda))
        {
            Setters =
            {
                new Setter(Border.BackgroundProperty, Pincel(0x00FFFFFF)),
                new Setter(Layoutable.WidthProperty, 294.5),
                new Setter(Border.BorderBrushProperty, Pincel(0xFFFFFFFF)),
                new Setter(Border.BorderThicknessProperty, espessuraBorda),
            },
            Children = { estiloConteudo },
        };
    }

    private static Style CriarEstiloTexto(string nome, double tamanhoFonte)
    {
        // This style is nested in a cell style, so it reaches only TextBlocks with this name
        // inside the matching cell Border.
        return new Style(x => x.Nesting().Descendant().OfType<TextBlock>().Name(nome))
        {
            Setters =
            {
                new Setter(TextBlock.ForegroundProperty, Pincel(0xFFFFFFFF)),
                new Setter(TextBlock.FontSizeProperty, tamanhoFonte),
                new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                new Setter(TextBlock.FontWeightProperty, FontWeight.Medium),
            },
        };
    }

    private static Style CriarEstiloPrioridade()
    {
        // It targets a ContentControl, so the setters use TemplatedControl properties rather than
        // TextBlock properties.
        return new Style(x => x.Nesting().Descendant().OfType<ContentControl>().Name("prioridade"))
        {
            Setters =
            {
                new Setter(TemplatedControl.ForegroundProperty, Pincel(0xFFFFFFFF)),
                new Setter(TemplatedControl.FontSizeProperty, 28d),
                new Setter(Layoutable.HorizontalAlignmentProperty, HorizontalAlignment.Center),
                new Setter(Layoutable.VerticalAlignmentProperty, VerticalAlignment.Center),
                new Setter(TemplatedControl.FontWeightProperty, FontWeight.Medium),
            },
        };
    }

    /// <summary>
    /// The header widths 335.25 + 275.25 + 205.25 + 250 + 114.25 = 1180, plus four 1-pixel
    /// spacings, fill the table's 1184 width.
    /// </summary>
    private static Border CriarCabecalhoColuna(CornerRadius cantos, double largura, string titulo)
    {
        return new Border
        {
            Background = Pincel(0xFF5DE4FF),
            CornerRadius = cantos,
            Height = 64,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            Width = largura,
            Child = new TextBlock
            {
                FontSize = 32,
                FontWeight = FontWeight.SemiBold,
                Foreground = Pincel(0xFF000000),
                HorizontalAlignment = HorizontalAlignment.Center,
                Text = titulo,
                VerticalAlignment = VerticalAlignment.Center,
            },
        };
    }

    private static TextBlock CriarTextoPagina()
    {
        return new TextBlock
        {
            FontSize = 24,
            FontWeight = FontWeight.Medium,
            Foreground = Pincel(0xFFFFFFFF),
            VerticalAlignment = VerticalAlignment.Center,
        };
    }

    /// <summary>
    /// The converter receives the values in the order of the paths given. The previous-page buttons
    /// pass only PaginaAtual, and the next-page buttons also pass TotalPaginas.
    /// </summary>
    private static MultiBinding CriarHabilitacao(IMultiValueConverter conversor, params string[] caminhos)
    {
        var habilitacao = new MultiBinding { Converter = conversor };
        foreach (var caminho in caminhos)
        {
            habilitacao.Bindings.Add(new Binding(caminho));
        }

        return habilitacao;
    }

    private static VButton CriarBotaoPaginacao(string comando, Thickness margem, double larguraIcone, string icone, MultiBinding habilitacao)
    {
        var botao = new VButton
        {
            Height = 66,
            Margin = margem,
            VBorderThickness = new Thickness(2),
            VIconNormalForeground = Pincel(0xFF5DE4FF),
            VIconOneHeight = 26.24,
            VIconOneWidth = larguraIcone,
            VIconPressedForeground = Pincel(0xFF000000),
            VNormalBackground = Pincel(0xFF000000),
            VNormalBorderBrush = Pincel(0xFF5DE4FF),
            VPressedBackground = Pincel(0xFF5DE4FF),
            VPressedBorderBrush = Pincel(0xFF5DE4FF),
            VerticalAlignment = VerticalAlignment.Center,
            Width = 66,
        };
        botao.Bind(Button.CommandProperty, new Binding(comando));
        // The normal and pressed states use the same icon key. The key is resolved through the
        // button's resource lookup, so it finds the entries on this control once the button is in
        // the tree.
        botao.Bind(VButton.VNormalIconOneProperty, botao.GetResourceObservable(icone));
        botao.Bind(VButton.VPressedIconOneProperty, botao.GetResourceObservable(icone));
        botao.Bind(InputElement.IsEnabledProperty, habilitacao);
        return botao;
    }
}

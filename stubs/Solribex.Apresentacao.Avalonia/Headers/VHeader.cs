// Stand-in for the maker's VHeader (Solribex.Apresentacao.Avalonia.Headers): the screen's top bar,
// with the brand button on the left and the first text beside it.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Documents;
using Avalonia.Layout;
using Avalonia.Media;
using Solribex.Apresentacao.Avalonia.Buttons;

namespace Solribex.Apresentacao.Avalonia.Headers;

public class VHeader : Border
{
    public static readonly StyledProperty<Geometry?> VButtonIconTwoProperty = AvaloniaProperty.Register<VHeader, Geometry?>(nameof(VButtonIconTwo));
    public static readonly StyledProperty<IBrush?> VButtonIconTwoForegroundProperty = AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonIconTwoForeground));
    public static readonly StyledProperty<IBrush?> VButtonNormalBackgroundProperty = AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonNormalBackground));
    public static readonly StyledProperty<IBrush?> VButtonPressedBackgroundProperty = AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VButtonPressedBackground));
    public static readonly StyledProperty<VerticalAlignment> VButtonIconOneVerticalAlignmentProperty = AvaloniaProperty.Register<VHeader, VerticalAlignment>(nameof(VButtonIconOneVerticalAlignment));
    public static readonly StyledProperty<IBrush?> VHeaderBackgroundProperty = BackgroundProperty;
    public static readonly StyledProperty<FontWeight> VTextsFontWeightProperty = AvaloniaProperty.Register<VHeader, FontWeight>(nameof(VTextsFontWeight), FontWeight.Normal);
    public static readonly StyledProperty<IBrush?> VTextsForegroundProperty = AvaloniaProperty.Register<VHeader, IBrush?>(nameof(VTextsForeground), Brushes.White);

    public Geometry? VButtonIconTwo { get => GetValue(VButtonIconTwoProperty); set => SetValue(VButtonIconTwoProperty, value); }
    public IBrush? VButtonIconTwoForeground { get => GetValue(VButtonIconTwoForegroundProperty); set => SetValue(VButtonIconTwoForegroundProperty, value); }
    public IBrush? VButtonNormalBackground { get => GetValue(VButtonNormalBackgroundProperty); set => SetValue(VButtonNormalBackgroundProperty, value); }
    public IBrush? VButtonPressedBackground { get => GetValue(VButtonPressedBackgroundProperty); set => SetValue(VButtonPressedBackgroundProperty, value); }
    public VerticalAlignment VButtonIconOneVerticalAlignment { get => GetValue(VButtonIconOneVerticalAlignmentProperty); set => SetValue(VButtonIconOneVerticalAlignmentProperty, value); }
    public IBrush? VHeaderBackground { get => Background; set => Background = value; }
    public FontWeight VTextsFontWeight { get => GetValue(VTextsFontWeightProperty); set => SetValue(VTextsFontWeightProperty, value); }
    public IBrush? VTextsForeground { get => GetValue(VTextsForegroundProperty); set => SetValue(VTextsForegroundProperty, value); }
    public FontFamily FontFamily { get => GetValue(TextElement.FontFamilyProperty); set => SetValue(TextElement.FontFamilyProperty, value); }
    public FontWeight FontWeight { get => GetValue(TextElement.FontWeightProperty); set => SetValue(TextElement.FontWeightProperty, value); }
    public double VHeaderHeight { get => Height; set => Height = value; }
    public double VIconsPartWidth { get => botao.Width; set => botao.Width = value; }
    public double VButtonSolribexHeight { get => botao.VIconOneHeight; set => botao.VIconOneHeight = value; }
    public string? VFirstText { get => primeiroTexto.Text; set => primeiroTexto.Text = value; }
    public bool VIsFirstTextVisible { get => primeiroTexto.IsVisible; set => primeiroTexto.IsVisible = value; }
    public double VTextsFontSize { get => primeiroTexto.FontSize; set => primeiroTexto.FontSize = value; }
    public double VTextsWidth { get => primeiroTexto.Width; set => primeiroTexto.Width = value; }

    /// <summary>
    /// The header has no icon one nor second text to show; these are kept as they are set.
    /// </summary>
    public bool VIsSecondTextVisible { get; set; }

    private readonly VButton botao = new() { VIconOneWidth = 200 };
    private readonly TextBlock primeiroTexto = new() { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(16, 0) };

    public VHeader()
    {
        // The brand art is the maker's; here it is a blank placeholder.
        Resources["nameSolribex"] = new StreamGeometry();
        botao[!VButton.VNormalIconOneProperty] = this[!VButtonIconTwoProperty];
        botao[!VButton.VIconNormalForegroundProperty] = this[!VButtonIconTwoForegroundProperty];
        botao[!VButton.VNormalBackgroundProperty] = this[!VButtonNormalBackgroundProperty];
        botao[!VButton.VPressedBackgroundProperty] = this[!VButtonPressedBackgroundProperty];
        primeiroTexto[!TextBlock.FontWeightProperty] = this[!VTextsFontWeightProperty];
        primeiroTexto[!TextBlock.ForegroundProperty] = this[!VTextsForegroundProperty];
        Child = new StackPanel { Orientation = Orientation.Horizontal, Children = { botao, primeiroTexto } };
    }
}

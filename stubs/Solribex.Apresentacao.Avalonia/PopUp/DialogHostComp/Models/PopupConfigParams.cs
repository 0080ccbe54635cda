// Stand-in for the maker's PopupConfigParams (Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.Models):
// the texts, colours and sizes of a dialog that DialogHost builds.
using Avalonia;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.Models;

public class PopupConfigParams
{
    public string? TitleText { get; set; }
    public string? ContentText { get; set; }
    public IBrush? TitleTextForeground { get; set; }
    public IBrush? ContentTextForeground { get; set; }
    public double TitleTextFontSize { get; set; } = 24;
    public double ContentTextFontSize { get; set; } = 20;
    public double BorderWidth { get; set; } = 500;
    public double BorderHeight { get; set; } = 250;
    public CornerRadius BorderCornerRadius { get; set; }
    public double ButtonWidth { get; set; } = 130;
    public double ButtonHeight { get; set; } = 50;
    public double ButtonTextFontSize { get; set; } = 20;
    public string YesButtonText { get; set; } = "Yes";
    public string NoButtonText { get; set; } = "No";
}

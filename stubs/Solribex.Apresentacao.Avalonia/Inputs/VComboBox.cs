// Stand-in for the maker's VComboBox (Solribex.Apresentacao.Avalonia.Inputs): a ComboBox sized and
// coloured by its V* properties.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace Solribex.Apresentacao.Avalonia.Inputs;

public class VComboBox : ComboBox
{
    protected override Type StyleKeyOverride => typeof(ComboBox);

    public double VWidth { get => Width; set => Width = value; }
    public double VHeight { get => Height; set => Height = value; }
    public double VContentFontSize { get => FontSize; set => FontSize = value; }

    /// <summary>
    /// The background of the open drop-down list.
    /// </summary>
    public IBrush? VListBorderBackground
    {
        get => Resources.TryGetResource("ComboBoxDropDownBackground", null, out var pincel) ? pincel as IBrush : null;
        set => Resources["ComboBoxDropDownBackground"] = value;
    }

    /// <summary>
    /// The description label above the box; no screen shows it, so its look is only kept.
    /// </summary>
    public bool VIsDescriptionVisible { get; set; }
    public IBrush? VDescriptionBackground { get; set; }
    public double VDescriptionFontSize { get; set; }
    public FontWeight VDescriptionFontWeight { get; set; }
    public IBrush? VDescriptionForeground { get; set; }
    public IBrush? VDropdownOpenBorderBackground { get; set; }
    public double IconSize { get; set; }
}

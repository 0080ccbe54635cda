// Stand-in for the maker's icon art (Solribex.Apresentacao.Graficos.Avalonia.Utils): the art is the
// maker's, so every path here is a blank placeholder.
namespace Solribex.Apresentacao.Graficos.Avalonia.Utils;

public static class ButtonIconPaths
{
    public const string CurvaAb = "";
    public const string RetaAb = "";
    public const string CurvaLivre = "";
    public const string GerenciarLindas = "";
    public const string VoltarIcon = "";
    public const string PlayIcon = "";
    public const string StopIcon = "";
    public const string PauseIcon = "";
    public const string BordaduraMenu = "";
    public const string OcultarIcon = "";
    public const string MostrarIcon = "";
    public const string BandeiraMenu = "";
    public const string CriarBandeira = "";
}

using System.Windows.Input;
using Avalonia;
using Avalonia.Media;
using CommunityToolkit.Mvvm.ComponentModel;
using Solribex.Presentation.View;

namespace Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Utils;

/// <summary>
/// One button of the guidance menu: its action, icon path, text and layout. A button that is not
/// visible still takes its slot in the menu's grid.
/// </summary>
public partial class BotaoBarraInfo3D : ObservableObject
{
    public BotaoBarraInfo3D(string nomeBotao, Func<Task> acao, string caminhoIcone, string texto, string margemTexto,
        double tamanhoFonte, string margemIcone, double larguraIcone, double alturaIcone, bool visivel = true,
        bool isEnabled = true)
    {
        NomeBotao = nomeBotao;
        Comando = new SynchronizedCommand(acao);
        Icone = string.IsNullOrEmpty(caminhoIcone) ? null : Geometry.Parse(caminhoIcone);
        Texto = texto;
        MargemTexto = Margem(margemTexto);
        TamanhoFonte = tamanhoFonte;
        MargemIcone = Margem(margemIcone);
        LarguraIcone = larguraIcone;
        AlturaIcone = alturaIcone;
        Visivel = visivel;
        IsEnabled = isEnabled;
    }

    public string NomeBotao { get; }
    public ICommand Comando { get; }
    public Geometry? Icone { get; }
    public string Texto { get; }
    public Thickness MargemTexto { get; }
    public double TamanhoFonte { get; }
    public Thickness MargemIcone { get; }
    public double LarguraIcone { get; }
    public double AlturaIcone { get; }
    public bool Visivel { get; }

    [ObservableProperty] public partial bool IsEnabled { get; set; }

    private static Thickness Margem(string margem) => string.IsNullOrEmpty(margem) ? default : Thickness.Parse(margem);
}

using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Input;
using Avalonia.Layout;
using Avalonia.Themes.Fluent;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.DependencyInversion;
using VeiculoSimulado;

[assembly: AvaloniaTestApplication(typeof(Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests.AppTeste))]

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Tests;

public class AppTeste : Application
{
    public override void Initialize() => Styles.Add(new FluentTheme());

    public static AppBuilder BuildAvaloniaApp() =>
        AppBuilder.Configure<AppTeste>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
}

/// <summary>
/// Opens screens as the host does: from the container, with the model as DataContext, in a
/// 1280x800 window; and presses their controls with the mouse.
/// </summary>
public static class Telas
{
    /// <summary>
    /// The vehicle stand-in on a data file holding <paramref name="json"/>; its track only moves
    /// when the test calls Avancar.
    /// </summary>
    public static VeiculoArquivo Veiculo(string json)
    {
        var arquivo = Path.GetTempFileName();
        File.WriteAllText(arquivo, json.Replace('\'', '"'));
        return new VeiculoArquivo(arquivo);
    }

    public static (Window Janela, Control Tela) Abrir(object modelo)
    {
        var servicos = new VeiculoAplicativoApresentacaoContainerRegistrations().Build();
        var tela = (Control)servicos.GetRequiredService(typeof(IApresentacao<>).MakeGenericType(modelo.GetType()));
        tela.DataContext = modelo;
        var janela = new Window { Width = 1280, Height = 800, Content = tela };
        janela.Show();
        Dispatcher.UIThread.RunJobs();
        return (janela, tela);
    }

    public static IEnumerable<T> Todos<T>(this Layoutable raiz)
    {
        raiz.UpdateLayout();
        return raiz.GetVisualDescendants().OfType<T>();
    }

    public static Button Botao(this Layoutable raiz, string texto) =>
        raiz.Todos<Button>().Single(b => b.IsEffectivelyVisible && (b.Content as string ?? (b as Solribex.Apresentacao.Avalonia.Buttons.VButton)?.VText) == texto);

    public static void Clicar(this Window janela, Control alvo)
    {
        janela.UpdateLayout();
        var centro = alvo.TranslatePoint(new Point(alvo.Bounds.Width / 2, alvo.Bounds.Height / 2), janela)!.Value;
        janela.MouseDown(centro, MouseButton.Left);
        janela.MouseUp(centro, MouseButton.Left);
        Dispatcher.UIThread.RunJobs();
    }

    /// <summary>
    /// Waits for <paramref name="condicao"/> for up to a minute, long against the vehicle's delays.
    /// </summary>
    public static async Task Esperar(Func<bool> condicao)
    {
        for (var limite = DateTime.UtcNow.AddMinutes(1); !condicao() && DateTime.UtcNow < limite;)
            await Task.Delay(20);
        Assert.True(condicao());
    }
}

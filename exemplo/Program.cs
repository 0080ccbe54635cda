// The host's part: builds the container, creates the model of the screen named on the command
// line with the vehicle stand-in on the data file, resolves the screen for that model and shows it
// in a 1280x800 window. The models' "back" closes the window, which ends the example.
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Styling;
using Avalonia.Themes.Fluent;
using Microsoft.Extensions.DependencyInjection;
using Solribex.Apresentacao.Avalonia.Preview;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.DependencyInversion;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados;
using Solribex.Maquina.Controladores.AplicativoVeiculo.ModeloApresentacao.Dados.MapaTrabalho;
using VeiculoSimulado;

var telas = new Dictionary<string, Func<IVeiculo, Action, object>>
{
    ["alarmes"] = (veiculo, voltar) => new ModeloApresentacaoListaDeAlarmes(veiculo, voltar),
    ["relatorio"] = (veiculo, voltar) => new ModeloApresentacaoRelatorioTrabalho(veiculo, voltar),
    ["mapa"] = (veiculo, voltar) => new ModeloApresentacaoMapaTrabalho(veiculo, voltar),
    ["guia"] = (veiculo, voltar) => new ModeloApresentacaoConfiguracaoVeiculoGuia(veiculo, voltar),
    ["eletrico"] = (veiculo, voltar) => new ModeloApresentacaoConfiguracaoVeiculoPilotoEletrico(veiculo, voltar),
    ["hidraulico"] = (veiculo, voltar) => new ModeloApresentacaoConfiguracaoVeiculoPilotoHidraulico(veiculo, voltar)
};

if (args.Length != 2 || !telas.TryGetValue(args[0], out var criarModelo))
{
    Console.WriteLine($"Uso: dotnet run --project exemplo -- <tela> <arquivo>\nTelas: {string.Join(", ", telas.Keys)}");
    return 1;
}

return AppBuilder.Configure<Application>()
    .UsePlatformDetect()
    .WithInterFont()
    .AfterSetup(construtor =>
    {
        var app = construtor.Instance!;
        app.Styles.Add(new FluentTheme());
        app.RequestedThemeVariant = ThemeVariant.Dark;
    })
    .StartWithClassicDesktopLifetime(args, desktop => desktop.Startup += (_, _) => AbrirTela(desktop, criarModelo, args[1]));

static void AbrirTela(IClassicDesktopStyleApplicationLifetime desktop, Func<IVeiculo, Action, object> criarModelo, string arquivo)
{
    var janela = new Window { Width = 1280, Height = 800, Title = "Veículo" };
    var modelo = criarModelo(new VeiculoArquivo(arquivo), janela.Close);
    var servicos = new VeiculoAplicativoApresentacaoContainerRegistrations().Build();
    var tela = (Control)servicos.GetRequiredService(typeof(IApresentacao<>).MakeGenericType(modelo.GetType()));
    tela.DataContext = modelo;
    janela.Content = tela;
    desktop.MainWindow = janela;
}

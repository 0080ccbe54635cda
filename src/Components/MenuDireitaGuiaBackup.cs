/*
 * Builds a right-hand touch menu for a vehicle controller. A catalog of buttons is created once,
 * and each handler copies a subset of those same instances into BotoesShownMenuDireita. Each
 * handler also sets the grid size the template uses to lay them out. The main menu leads to
 * sub-menus for reta and curva AB lines, curva livre, bordadura, bandeira and stored-line
 * management; every sub-menu returns through FuncaoVoltarMenuPrincipal, which cancels a bordadura
 * or line still being created. Paired buttons such as pause/paused and show/hide are located with
 * IndexOf and replaced in the same slot once ModeloControladorVeiculo's state has been checked or
 * changed. That model must be set before any button is used. Popups go through DialogHost, and
 * their hosts are cached from the opened callbacks so later code can close or reopen them. A
 * separate realinhar panel closes itself through a DispatcherTimer that every realinhar command
 * restarts.
 */
using Avalonia;
using Avalonia.Controls.Primitives;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Threading;
using Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Utils;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Assets;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Solribex.Presentation.View;
using Solribex.Maquina.Controladores.ControladorVeiculo.ModeloApresentacao.Controladores.Controles;
using Solribex.Apresentacao.Graficos.Avalonia.Utils;
using Solribex.Mathematics.Model.Dimensions.Length;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Ferramentas.Extensions;
using System.Threading.Tasks;
using Avalonia.Interactivity;
using Avalonia.VisualTree;
using System;
using Models = Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp.Models;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Components
{
    /// <summary>
    /// The visual layout comes from the control template. This class exposes menu visibility, grid
    /// size, shown buttons and commands as styled properties for the template to bind. Most setters
    /// are private, so only the handlers below change menu state; ModeloControladorVeiculo,
    /// MenuDireitaVisible and MenuRealinharVisible are the only properties with public setters.
    /// </summary>
    public class MenuDireitaGuiaBackup : TemplatedControl
    {

        /// <summary>
        /// Seconds the realinhar panel stays open after it is opened or after the last realinhar
        /// command. RestartCloseTimer resets the count, so five presses one second apart keep the
        /// panel open until five seconds after the last press.
        /// </summary>
        private const int CloseMenusInSeconds = 5;

        public static readonly StyledProperty<bool> MenuDireitaVisibleProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, bool>(nameof(MenuDireitaVisible), false);

        public static readonly StyledProperty<bool> MenuRealinharVisibleProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, bool>(nameof(MenuRealinharVisible), false);

        public static readonly StyledProperty<bool> BorderTravarVisibleProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, bool>(nameof(BorderTravarVisible), false);

        public static readonly StyledProperty<bool> ShowDistanceToLineProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, bool>(nameof(ShowDistanceToLine), false);

        public static readonly StyledProperty<bool> ExibirLinhasOcultasProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, bool>(nameof(ExibirLinhasOcultas), false);

        /// <summary>
        /// Grid size the template uses to lay out BotoesShownMenuDireita. The defaults of 2 columns
        /// by 3 rows match the six buttons FuncaoVoltarMenuPrincipal puts in the main menu; the
        /// sub-menus switch to 1 column by 4 rows.
        /// </summary>
        public static readonly StyledProperty<int> ColunasMenuDireitoProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, int>(nameof(ColunasMenuDireito), 2);

        public static readonly StyledProperty<int> RowsMenuDireitoProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, int>(nameof(RowsMenuDireito), 3);

        /// <summary>
        /// Buffer value passed to IniciarBordadura when a bordadura starts. FuncaoCriarBordadura
        /// resets it to 0 before the buffer popup opens.
        /// </summary>
        public static readonly StyledProperty<int> BufferSelecionadoProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, int>(nameof(BufferSelecionado), 0);

        /// <summary>
        /// The buttons currently on screen. Handlers change this collection in place with Clear,
        /// Add and indexed assignment instead of assigning a new one, so the template follows its
        /// item change notifications. Every item is one of the instances held in botoesMenuDireita.
        /// </summary>
        public static readonly StyledProperty<ObservableCollection<BotaoBarraInfo3D>> BotoesShownMenuDireitaProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ObservableCollection<BotaoBarraInfo3D>>(nameof(BotoesShownMenuDireita),
                new ObservableCollection<BotaoBarraInfo3D>());

        public static readonly StyledProperty<ICommand> ComandoAbrirMenuDireitoProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ICommand>(nameof(ComandoAbrirMenuDireito));

        public static readonly StyledProperty<ICommand> ComandoAbrirRealinharProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ICommand>(nameof(ComandoAbrirRealinhar));

        public static readonly StyledProperty<ICommand> ComandoFecharRealinharProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ICommand>(nameof(ComandoFecharRealinhar));

        public static readonly StyledProperty<ICommand> ComandoRealinharEsquerdaProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ICommand>(nameof(ComandoRealinharEsquerda));

        public static readonly StyledProperty<ICommand> ComandoRealinharCentroProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ICommand>(nameof(ComandoRealinharCentro));

        public static readonly StyledProperty<ICommand> ComandoRealinharDireitaProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ICommand>(nameof(ComandoRealinharDireita));

        public static readonly StyledProperty<ICommand> ComandoRealinharZeroProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ICommand>(nameof(ComandoRealinharZero));

        /// <summary>
        /// The vehicle model every button acts on. Most handlers dereference it without a check, so
        /// it must be set before the control loads and before any button can be pressed.
        /// </summary>
        public static readonly StyledProperty<ModeloControladorVeiculoGenerico> ModeloControladorVeiculoProperty =
            AvaloniaProperty.Register<MenuDireitaGuiaBackup, ModeloControladorVeiculoGenerico>(nameof(ModeloControladorVeiculo));

        static MenuDireitaGuiaBackup()
        {
            // Whenever a non-null model is assigned, its VoltarMenuPrincipalCommand is pointed at
            // this control's FuncaoVoltarMenuPrincipal. Code holding the model can then return
            // this menu to its main page. Assigning null leaves the previous model as it was.
            ModeloControladorVeiculoProperty.Changed.AddClassHandler<MenuDireitaGuiaBackup>((x, e) =>
            {
                if (x.ModeloControladorVeiculo is not null)
                    x.ModeloControladorVeiculo.VoltarMenuPrincipalCommand =
                        new SynchronizedCommand(x.FuncaoVoltarMenuPrincipal);
            });
        }

        /// <summary>
        /// Catalog of every button the menus can show, built once in the constructor. Menus reuse
        /// these instances, so IsEnabled set on one persists between visits, and IndexOf on
        /// BotoesShownMenuDireita finds a button by reference.
        /// </summary>
        private readonly ObservableCollection<BotaoBarraInfo3D> botoesMenuDireita =
            new ObservableCollection<BotaoBarraInfo3D>();

        /// <summary>
        /// Maps each NomeBotao to its position in botoesMenuDireita so handlers can fetch buttons
        /// by name. A name that is not in the map throws KeyNotFoundException at the lookup.
        /// </summary>
        private readonly Dictionary<string, int> menuDireitoIndexDictionary = new Dictionary<string, int>();

        public MenuDireitaGuiaBackup()
        {
            // The order of buttons here only fixes the dictionary indexes; which buttons appear
            // together is decided by the handlers. The trailing string and numeric arguments are
            // passed to BotaoBarraInfo3D as written.
            botoesMenuDireita.Add(new BotaoBarraInfo3D("CurvaAbMenu", FuncaoCurvaAbMenu, ButtonIconPaths.CurvaAb,
                "AB", "65, 85, 0, 0", 30, "0, 0, 20, 20", 71, 83));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("RetaAbMenu", FuncaoRetaAbMenu, ButtonIconPaths.RetaAb, "AB",
                "65, 85, 0, 0", 30, "0, 0, 20, 20", 52, 72));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("CurvaLivreMenu", FuncaoCurvaLivreMenu,
                ButtonIconPaths.CurvaLivre, StringsVeiculo.Livre, "0, 85, 0, 0", 30, "0, 0, 0, 25", 78, 56));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("PopupGerenciarAb", FuncaoPopupGerenciarAb,
                ButtonIconPaths.GerenciarLindas, "", "", 30, "", 57, 60));

            // The curva and reta point buttons share FuncaoMarcarPontoA and FuncaoMarcarPontoB and
            // differ only in icon and layout values. The open sub-menu decides which pair is
            // shown.
            botoesMenuDireita.Add(new BotaoBarraInfo3D("MarcarPontoACurva", FuncaoMarcarPontoA,
                ButtonIconPaths.CurvaAb, "A", "", 60, "70, 70, 0, 0", 31, 35));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("MarcarPontoBCurva", FuncaoMarcarPontoB,
                ButtonIconPaths.CurvaAb, "B", "", 60, "70, 70, 0, 0", 31, 35));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("MarcarPontoAReta", FuncaoMarcarPontoA,
                ButtonIconPaths.RetaAb, "A", "", 60, "75, 75, 0, 0", 21, 27));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("MarcarPontoBReta", FuncaoMarcarPontoB,
                ButtonIconPaths.RetaAb, "B", "", 60, "75, 75, 0, 0", 21, 27));

            // Return button shared by every sub-menu; it leads back to the main page through the
            // same method the model's VoltarMenuPrincipalCommand uses.
            botoesMenuDireita.Add(new BotaoBarraInfo3D("VoltarMenuPrincipal", FuncaoVoltarMenuPrincipal,
                ButtonIconPaths.VoltarIcon, "", "", 30, "", 60, 60));

            // FinalizarCurvaLivre also runs FuncaoMarcarPontoB, so finishing a curva livre goes
            // through the same distance check and return to the main menu as marking point B.
            // PausarCurvaLivre and PausadaCurvaLivre take turns in the same slot.
            botoesMenuDireita.Add(new BotaoBarraInfo3D("GravarCurvaLivre", FuncaoGravarCurvaLivre,
                ButtonIconPaths.PlayIcon, "", "", 30, "", 42, 36));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("FinalizarCurvaLivre", FuncaoMarcarPontoB,
                ButtonIconPaths.StopIcon, "", "", 30, "", 36, 36));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("PausarCurvaLivre", FuncaoPausarCurvaLivre,
                ButtonIconPaths.PauseIcon, "", "", 30, "", 36, 36));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("PausadaCurvaLivre", FuncaoPausadaCurvaLivre,
                ButtonIconPaths.PlayIcon, "", "", 30, "", 42, 36));

            // CriarBordadura is replaced by FinalizarBordadura once a bordadura starts.
            // PausarBordadura and PausadaBordadura swap with each other, and so do
            // OcultarBordadura and MostrarBordadura.
            botoesMenuDireita.Add(new BotaoBarraInfo3D("BordaduraMenu", FuncaoBordaduraMenu,
                ButtonIconPaths.BordaduraMenu, "", "", 30, "", 88, 88));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("CriarBordadura", FuncaoCriarBordadura,
                ButtonIconPaths.PlayIcon, "", "", 30, "", 42, 36));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("FinalizarBordadura", FuncaoFinalizarBordadura,
                ButtonIconPaths.StopIcon, "", "", 30, "", 36, 36));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("PausarBordadura", FuncaoPausarBordadura,
                ButtonIconPaths.PauseIcon, "", "", 30, "", 36, 36, true, false));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("PausadaBordadura", FuncaoPausadaBordadura,
                ButtonIconPaths.PlayIcon, "", "", 30, "", 42, 36, true, false));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("OcultarBordadura", FuncaoOcultarBordadura,
                ButtonIconPaths.OcultarIcon, "", "", 30, "", 60, 47, true, false));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("MostrarBordadura", FuncaoMostrarBordadura,
                ButtonIconPaths.MostrarIcon, "", "", 30, "", 54, 42, true, false));

            // MostrarBandeira and OcultarBandeira both run FuncaoOcultarMostrarBandeira. That
            // method chooses the direction from the model's current state, not from which button
            // was pressed.
            botoesMenuDireita.Add(new BotaoBarraInfo3D("BandeiraMenu", FuncaoBandeiraMenu,
                ButtonIconPaths.BandeiraMenu, "", "", 30, "", 60, 60));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("MarcarBandeira", FuncaoMarcarBandeira,
                ButtonIconPaths.CriarBandeira, "", "", 30, "", 42, 42));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("MostrarBandeira", FuncaoOcultarMostrarBandeira,
                ButtonIconPaths.MostrarIcon, "", "", 30, "", 54, 42, true, false));
            botoesMenuDireita.Add(new BotaoBarraInfo3D("OcultarBandeira", FuncaoOcultarMostrarBandeira,
                ButtonIconPaths.OcultarIcon, "", "", 30, "", 60, 47, true, false));


            // Placeholder with a no-op action and no icon. The curva livre and bandeira menus put
            // it in a slot so the buttons after it keep their grid positions.
            botoesMenuDireita.Add(new BotaoBarraInfo3D("None", () => Task.CompletedTask, "",
                "", "", 30, "", 50, 50, false));

            // Dictionary.Add throws ArgumentException on a repeated key, so each NomeBotao above
            // must be unique or construction fails.
            for (var i = 0; i < botoesMenuDireita.Count; i++)
            {
                menuDireitoIndexDictionary.Add(botoesMenuDireita[i].NomeBotao, i);
            }

            // Commands the template binds to; each one wraps one of the handler methods below in a
            // SynchronizedCommand.
            ComandoAbrirMenuDireito = new SynchronizedCommand(FuncaoAbrirMenuDireito);
            ComandoAbrirRealinhar = new SynchronizedCommand(FuncaoComandoAbrirRealinhar);
            ComandoFecharRealinhar = new SynchronizedCommand(FuncaoComandoFecharRealinhar);
            ComandoCarregarLinha = new SynchronizedCommand(FuncaoComandoCarregarLinha);
            ComandoApagarLinha = new SynchronizedCommand(FuncaoComandoApagarLinha);
            ComandoIniciarBordadura = new SynchronizedCommand(FuncaoComandoIniciarBordadura);
            ComandoRealinharEsquerda = new SynchronizedCommand(FuncaoComandoRealinharEsquerda);
            ComandoRealinharCentro = new SynchronizedCommand(FuncaoComandoRealinharCentro);
            ComandoRealinharDireita = new SynchronizedCommand(FuncaoComandoRealinharDireita);
            ComandoRealinharZero = new SynchronizedCommand(FuncaoComandoRealinharZero);

            // Força inicialização de variavel somente leitura, depois de configurar os comandos acima
            closeRealinharTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(CloseMenusInSeconds) };
        }

        /// <summary>
        /// Get-only commands assigned once in the constructor. Unlike the other commands they are
        /// not styled properties, so they cannot be replaced after construction.
        /// </summary>
        public ICommand ComandoCarregarLinha { get; }
        public ICommand ComandoApagarLinha { get; }
        public ICommand ComandoIniciarBordadura { get; }

        /// <summary>
        /// True in the reta, curva and curva livre menus and false in the main menu. The bordadura
        /// and bandeira menus leave it as it was.
        /// </summary>
        public bool ShowDistanceToLine
        {
            get => GetValue(ShowDistanceToLineProperty);
            private set => SetValue(ShowDistanceToLineProperty, value);
        }

        /// <summary>
        /// Reset to false by OnPopupGerenciarAbOpened each time the stored-lines popup opens.
        /// </summary>
        public bool ExibirLinhasOcultas
        {
            get => GetValue(ExibirLinhasOcultasProperty);
            private set => SetValue(ExibirLinhasOcultasProperty, value);
        }

        public int ColunasMenuDireito
        {
            get => GetValue(ColunasMenuDireitoProperty);
            private set => SetValue(ColunasMenuDireitoProperty, value);
        }

        public int RowsMenuDireito
        {
            get => GetValue(RowsMenuDireitoProperty);
            private set => SetValue(RowsMenuDireitoProperty, value);
        }

        public int BufferSelecionado
        {
            get => GetValue(BufferSelecionadoProperty);
            private set => SetValue(BufferSelecionadoProperty, value);
        }

        public ObservableCollection<BotaoBarraInfo3D> BotoesShownMenuDireita
        {
            get => GetValue(BotoesShownMenuDireitaProperty);
            private set => SetValue(BotoesShownMenuDireitaProperty, value);
        }

        public ICommand ComandoAbrirMenuDireito
        {
            get => GetValue(ComandoAbrirMenuDireitoProperty);
            private set => SetValue(ComandoAbrirMenuDireitoProperty, value);
        }

        public ICommand ComandoAbrirRealinhar
        {
            get => GetValue(ComandoAbrirRealinharProperty);
            private set => SetValue(ComandoAbrirRealinharProperty, value);
        }

        public ICommand ComandoFecharRealinhar
        {
            get => GetValue(ComandoFecharRealinharProperty);
            private set => SetValue(ComandoFecharRealinharProperty, value);
        }

        public ICommand ComandoRealinharEsquerda
        {
            get => GetValue(ComandoRealinharEsquerdaProperty);
            private set => SetValue(ComandoRealinharEsquerdaProperty, value);
        }

        public ICommand ComandoRealinharCentro
        {
            get => GetValue(ComandoRealinharCentroProperty);
            private set => SetValue(ComandoRealinharCentroProperty, value);
        }

        public ICommand ComandoRealinharDireita
        {
            get => GetValue(ComandoRealinharDireitaProperty);
            private set => SetValue(ComandoRealinharDireitaProperty, value);
        }

        public ICommand ComandoRealinharZero
        {
            get => GetValue(ComandoRealinharZeroProperty);
            private set => SetValue(ComandoRealinharZeroProperty, value);
        }

        /// <summary>
        /// Shown while the point A confirmation or the point B alert is open, and hidden again once
        /// that dialog returns.
        /// </summary>
        public bool BorderTravarVisible
        {
            get => GetValue(BorderTravarVisibleProperty);
            private set => SetValue(BorderTravarVisibleProperty, value);
        }

        public ModeloControladorVeiculoGenerico? ModeloControladorVeiculo
        {
            get => GetValue(ModeloControladorVeiculoProperty);
            set => SetValue(ModeloControladorVeiculoProperty, value);
        }

        /// <summary>
        /// Opened by ComandoAbrirMenuDireito. It is hidden while the stored-lines or buffer popup
        /// is open, and again after a bordadura is finished successfully.
        /// </summary>
        public bool MenuDireitaVisible
        {
            get => GetValue(MenuDireitaVisibleProperty);
            set => SetValue(MenuDireitaVisibleProperty, value);
        }

        /// <summary>
        /// Opened by ComandoAbrirRealinhar and closed by ComandoFecharRealinhar or by the timer
        /// tick.
        /// </summary>
        public bool MenuRealinharVisible
        {
            get => GetValue(MenuRealinharVisibleProperty);
            set => SetValue(MenuRealinharVisibleProperty, value);
        }


        /// <summary>
        /// Builds the main menu when the control loads. The returned task is discarded, so a
        /// confirmation dialog raised by it does not hold up OnLoaded. The realinhar panel is also
        /// forced closed.
        /// </summary>
        protected override void OnLoaded(RoutedEventArgs e)
        {
            base.OnLoaded(e);
            _ = FuncaoVoltarMenuPrincipal();
            MenuRealinharVisible = false;
        }

        /// <summary>
        /// The tick handler is attached only while the control is in the visual tree and removed on
        /// detach, so a running timer cannot change a detached control. Attach and detach must stay
        /// paired, or the handler would be subscribed twice.
        /// </summary>
        protected override void OnAttachedToVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnAttachedToVisualTree(e);
            closeRealinharTimer.Tick += OnCloseTimerTick;
        }

        protected override void OnDetachedFromVisualTree(VisualTreeAttachmentEventArgs e)
        {
            base.OnDetachedFromVisualTree(e);
            closeRealinharTimer.Tick -= OnCloseTimerTick;
        }

        /// <summary>
        /// A single timer is shared by all realinhar commands. It is created stopped and runs only
        /// after RestartCloseTimer.
        /// </summary>
        private readonly DispatcherTimer closeRealinharTimer;

        /// <summary>
        /// Stopping here makes the timer one-shot; otherwise the panel would be set hidden again
        /// every five seconds.
        /// </summary>
        private void OnCloseTimerTick(object? sender, EventArgs e)
        {
            MenuRealinharVisible = false;
            closeRealinharTimer.Stop();
        }

        /// <summary>
        /// Calling Stop and then Start restarts the interval from zero, which is what extends the
        /// panel's life on each press.
        /// </summary>
        private void RestartCloseTimer()
        {
            closeRealinharTimer.Stop();
            closeRealinharTimer.Start();
        }

        private void FuncaoAbrirMenuDireito() => MenuDireitaVisible = true;

        /// <summary>
        /// Opening the panel starts the countdown, so it closes by itself if no realinhar command
        /// follows within the interval.
        /// </summary>
        private void FuncaoComandoAbrirRealinhar()
        {
            MenuRealinharVisible = true;
            RestartCloseTimer();
        }

        /// <summary>
        /// Stopping the timer on a manual close leaves no tick pending.
        /// </summary>
        private void FuncaoComandoFecharRealinhar()
        {
            MenuRealinharVisible = false;
            closeRealinharTimer.Stop();
        }

        /// <summary>
        /// Builds the main menu and is the common exit from every sub-menu. A bordadura still being
        /// created is cancelled only after confirmation. A line still being created is cancelled
        /// without asking. The model is dereferenced with the null-forgiving operator, so it must
        /// be set.
        /// </summary>
        private async Task FuncaoVoltarMenuPrincipal()
        {
            if (ModeloControladorVeiculo!.ControlBordadura.CriandoBordadura)
            {
                var result = await DialogHost.Show(DialogType.Confirmation,
                    new Models.PopupConfigParams
                    {
                        TitleText = StringsVeiculo.CancelarBordadura,
                        ContentTextForeground = Brushes.White,
                        TitleTextForeground = Brushes.White,
                        ContentText = StringsVeiculo.DesejaCancelarCriacaoBordadura,
                        BorderWidth = 500, BorderHeight = 250, BorderCornerRadius = new CornerRadius(15),
                        TitleTextFontSize = 25,
                        ContentTextFontSize = 22,
                        ButtonHeight = 50, ButtonWidth = 130, ButtonTextFontSize = 22,
                        YesButtonText = StringsVeiculo.Sim,
                        NoButtonText = StringsVeiculo.Nao
                    }, "PopupConfirmacao").WithSync();

                // Only an explicit No aborts. Any other result, including null, falls through to
                // cancelling the bordadura.
                if (result?.ToString() == "No")
                    return;


                await ModeloControladorVeiculo.ControlBordadura.CancelarBordadura().WithSync();
            }

            // The condition is also true when no creation is in progress but no AB line exists
            // yet, so CancelarCriacaoLinhas is called in that case too.
            if (ModeloControladorVeiculo.ControlLinhas.CriandoLinha || !ModeloControladorVeiculo.ControlLinhas.LinhaAbCriada)
            {
                await ModeloControladorVeiculo.ControlLinhas.CancelarCriacaoLinhas().WithSync();
            }

            // Two columns by three rows fit exactly the six main buttons added below.
            ColunasMenuDireito = 2;
            RowsMenuDireito = 3;
            ShowDistanceToLine = false;

            BotoesShownMenuDireita.Clear();
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["CurvaAbMenu"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["RetaAbMenu"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["CurvaLivreMenu"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["BordaduraMenu"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["BandeiraMenu"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["PopupGerenciarAb"]]);

            // Clears the line type the sub-menus set, marking that no line menu is selected.
            if (ModeloControladorVeiculo.ControlLinhas is not null)
                ModeloControladorVeiculo.ControlLinhas.MenuTipoLinhaSelecionado = TipoLinha.none;
        }

        /// <summary>
        /// Reta AB sub-menu: one column of four rows holding point A, point B and return. The
        /// distance to the line is shown, and the selected line type becomes reta.
        /// </summary>
        private Task FuncaoRetaAbMenu()
        {
            ColunasMenuDireito = 1;
            RowsMenuDireito = 4;
            ShowDistanceToLine = true;

            BotoesShownMenuDireita.Clear();
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["MarcarPontoAReta"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["MarcarPontoBReta"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["VoltarMenuPrincipal"]]);

            if (ModeloControladorVeiculo?.ControlLinhas is not null)
                ModeloControladorVeiculo.ControlLinhas.MenuTipoLinhaSelecionado = TipoLinha.reta;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Same layout as the reta menu, but with the curva variants of the point buttons and line
        /// type curva.
        /// </summary>
        private Task FuncaoCurvaAbMenu()
        {
            ColunasMenuDireito = 1;
            RowsMenuDireito = 4;
            ShowDistanceToLine = true;

            BotoesShownMenuDireita.Clear();
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["MarcarPontoACurva"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["MarcarPontoBCurva"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["VoltarMenuPrincipal"]]);

            if (ModeloControladorVeiculo.ControlLinhas is not null)
                ModeloControladorVeiculo.ControlLinhas.MenuTipoLinhaSelecionado = TipoLinha.curva;

            return Task.CompletedTask;
        }

        /// <summary>
        /// Curva livre sub-menu. Recording starts from GravarCurvaLivre, and None holds the second
        /// slot so the return button stays third, as in the AB menus.
        /// </summary>
        private Task FuncaoCurvaLivreMenu()
        {
            ColunasMenuDireito = 1;
            RowsMenuDireito = 4;
            ShowDistanceToLine = true;

            BotoesShownMenuDireita.Clear();
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["GravarCurvaLivre"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["None"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["VoltarMenuPrincipal"]]);

            if (ModeloControladorVeiculo.ControlLinhas is not null)
                ModeloControladorVeiculo.ControlLinhas.MenuTipoLinhaSelecionado = TipoLinha.curvaLivre;

            return Task.CompletedTask;
        }

        #region Bandeira

        /// <summary>
        /// Bandeira sub-menu: mark, placeholder, one show/hide toggle and return. The toggle is
        /// OcultarBandeira when ExibirImagemBandeira is true and MostrarBandeira otherwise. Both
        /// toggle instances are enabled once a bandeira exists; if none exists, their IsEnabled
        /// stays as last set.
        /// </summary>
        private Task FuncaoBandeiraMenu()
        {
            ColunasMenuDireito = 1;
            RowsMenuDireito = 4;

            var controlBandeira = ModeloControladorVeiculo.ControlBandeira;

            BotoesShownMenuDireita.Clear();
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["MarcarBandeira"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["None"]]);

            BotoesShownMenuDireita.Add(controlBandeira.ExibirImagemBandeira
                ? botoesMenuDireita[menuDireitoIndexDictionary["OcultarBandeira"]]
                : botoesMenuDireita[menuDireitoIndexDictionary["MostrarBandeira"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["VoltarMenuPrincipal"]]);

            if (controlBandeira.BandeiraCriada)
            {
                botoesMenuDireita[menuDireitoIndexDictionary["OcultarBandeira"]].IsEnabled = true;
                botoesMenuDireita[menuDireitoIndexDictionary["MostrarBandeira"]].IsEnabled = true;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Marking a bandeira leaves its image expected on screen, so the toggle now shown is
        /// replaced with OcultarBandeira before the model call. The toggle is found with the same
        /// ExibirImagemBandeira test FuncaoBandeiraMenu used to choose it.
        /// </summary>
        private async Task FuncaoMarcarBandeira()
        {
            var index = BotoesShownMenuDireita.IndexOf(ModeloControladorVeiculo.ControlBandeira.ExibirImagemBandeira
                ? botoesMenuDireita[menuDireitoIndexDictionary["OcultarBandeira"]]
                : botoesMenuDireita[menuDireitoIndexDictionary["MostrarBandeira"]]);
            BotoesShownMenuDireita[index] = botoesMenuDireita[menuDireitoIndexDictionary["OcultarBandeira"]];
            await ModeloControladorVeiculo.MarcarBandeira().WithSync();

            // The first call creates the host, and OnPopupSetaBandeiraOpened caches it. Later calls
            // reopen the cached host.
            if (popupSetaBandeira is null)
                await DialogHost.Show(DialogType.Popup, new Models.PopupConfigParams(), "PopupSetaBandeira",
                    OnPopupSetaBandeiraOpened).WithSync();
            else
                popupSetaBandeira.OpenDialogCommand.Execute(null);
        }

        /// <summary>
        /// Swaps the toggle using the state before ShowHideBandeira runs, and handles the popup
        /// using the state after it. If the image is now shown, the cached arrow popup is reopened,
        /// or a new one is created when none is cached and a bandeira exists. If the image is now
        /// hidden, any cached popup is closed.
        /// </summary>
        private async Task FuncaoOcultarMostrarBandeira()
        {
            var controlBandeira = ModeloControladorVeiculo.ControlBandeira;

            var index = BotoesShownMenuDireita.IndexOf(ModeloControladorVeiculo.ControlBandeira.ExibirImagemBandeira
                ? botoesMenuDireita[menuDireitoIndexDictionary["OcultarBandeira"]]
                : botoesMenuDireita[menuDireitoIndexDictionary["MostrarBandeira"]]);

            BotoesShownMenuDireita[index] = controlBandeira.ExibirImagemBandeira
                ? botoesMenuDireita[menuDireitoIndexDictionary["MostrarBandeira"]]
                : botoesMenuDireita[menuDireitoIndexDictionary["OcultarBandeira"]];
            await ModeloControladorVeiculo.ShowHideBandeira().WithSync();

            if (ModeloControladorVeiculo.ControlBandeira.ExibirImagemBandeira)
            {
                if (popupSetaBandeira is not null)
                    popupSetaBandeira.OpenDialogCommand.Execute(null);
                else if (ModeloControladorVeiculo.ControlBandeira?.BandeiraCriada ?? false)
                    await DialogHost.Show(DialogType.Popup, new Models.PopupConfigParams(), "PopupSetaBandeira",
                        OnPopupSetaBandeiraOpened).WithSync();
            }
            else
            {
                popupSetaBandeira?.CloseDialogCommand.Execute(null);
            }
        }

        private DialogHost? popupSetaBandeira;

        #endregion

        #region Bordadura

        /// <summary>
        /// Bordadura sub-menu. The pause buttons start disabled and are enabled only by
        /// FuncaoComandoIniciarBordadura. The show/hide pair is enabled only when a bordadura
        /// already exists. These flags are set on the catalog instances before they are added, so
        /// the shown buttons carry them.
        /// </summary>
        private Task FuncaoBordaduraMenu()
        {
            ColunasMenuDireito = 1;
            RowsMenuDireito = 4;

            BotoesShownMenuDireita.Clear();
            botoesMenuDireita[menuDireitoIndexDictionary["PausarBordadura"]].IsEnabled = false;
            botoesMenuDireita[menuDireitoIndexDictionary["PausadaBordadura"]].IsEnabled = false;
            botoesMenuDireita[menuDireitoIndexDictionary["OcultarBordadura"]].IsEnabled = ModeloControladorVeiculo.ControlBordadura.BordaduraCriada;
            botoesMenuDireita[menuDireitoIndexDictionary["MostrarBordadura"]].IsEnabled = ModeloControladorVeiculo.ControlBordadura.BordaduraCriada;

            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["CriarBordadura"]]);
            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["PausarBordadura"]]);
            // The toggle offers Ocultar while the bordadura is visible and Mostrar while it is
            // hidden.
            BotoesShownMenuDireita.Add(ModeloControladorVeiculo.ControlBordadura.IsBordaduraVisible
                ? botoesMenuDireita[menuDireitoIndexDictionary["OcultarBordadura"]]
                : botoesMenuDireita[menuDireitoIndexDictionary["MostrarBordadura"]]);

            BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["VoltarMenuPrincipal"]]);

            return Task.CompletedTask;
        }

        /// <summary>
        /// If the Mostrar button is not on screen, IndexOf gives -1 and the method returns before
        /// the model is touched. The button is swapped only after the model call completes, so if
        /// that call throws, the button stays as it was.
        /// </summary>
        private async Task FuncaoMostrarBordadura()
        {
            var index = BotoesShownMenuDireita.IndexOf(botoesMenuDireita[menuDireitoIndexDictionary["MostrarBordadura"]]);
            if (index < 0) return;

            await ModeloControladorVeiculo.MostrarBordadura().WithSync();

            BotoesShownMenuDireita[index] = botoesMenuDireita[menuDireitoIndexDictionary["OcultarBordadura"]];
        }

        /// <summary>
        /// Mirror of FuncaoMostrarBordadura: it hides the bordadura and then puts the Mostrar
        /// button in the same slot.
        /// </summary>
        private async Task FuncaoOcultarBordadura()
        {
            var index = BotoesShownMenuDireita.IndexOf(botoesMenuDireita[menuDireitoIndexDictionary["OcultarBordadura"]]);
            if (index < 0) return;

            await ModeloControladorVeiculo.OcultarBordadura().WithSync();

            BotoesShownMenuDireita[index] = botoesMenuDireita[menuDireitoIndexDictionary["MostrarBordadura"]];
        }

        #endregion

        /// <summary>
        /// Returns true only when point A was actually marked; FuncaoGravarCurvaLivre uses this to
        /// decide whether to switch to the recording buttons. Without an existing AB line, point A
        /// is marked straight away. With one, marking needs a Yes in the confirmation.
        /// </summary>
        private async Task<bool> FuncaoMarcarPontoA()
        {
            if (!ModeloControladorVeiculo.ControladorInitialized) return false;

            if (ModeloControladorVeiculo.ControlLinhas.LinhaAbCriada)
            {
                BorderTravarVisible = true;
                var result = await DialogHost.Show(DialogType.Confirmation,
                    new Models.PopupConfigParams
                    {
                        TitleText = StringsVeiculo.MarcarPontoA,
                        ContentTextForeground = Brushes.White,
                        TitleTextForeground = Brushes.White,
                        ContentText = StringsVeiculo.DesejaMarcarPontoA,
                        BorderWidth = 500, BorderHeight = 250, BorderCornerRadius = new CornerRadius(15),
                        TitleTextFontSize = 25,
                        ContentTextFontSize = 22,
                        ButtonHeight = 50, ButtonWidth = 130, ButtonTextFontSize = 22,
                        YesButtonText = StringsVeiculo.Sim,
                        NoButtonText = StringsVeiculo.Nao
                    }, "PopupConfirmacao").WithSync();

                BorderTravarVisible = false;
                // Any result other than Yes, including null, leaves point A unmarked.
                if (result?.ToString() != "Yes")
                    return false;
            }

            await ModeloControladorVeiculo.MarcarPontoA().WithSync();
            return true;
        }

        /// <summary>
        /// Marks point B only when the model reports a creation distance above 10. Otherwise an
        /// alert says it cannot be marked, and the menu stays as it is.
        /// </summary>
        private async Task FuncaoMarcarPontoB()
        {
            if (!ModeloControladorVeiculo.ControladorInitialized) return;

            // A null ControlLinhas makes the value null, which fails the pattern and leads to the
            // alert. For example, a distance of 10 shows the alert and 11 marks the point.
            if (ModeloControladorVeiculo.ControlLinhas?.DistanciaCriacaoAb is > 10)
            {
                await ModeloControladorVeiculo.MarcarPontoB().WithSync();
                // After point B is marked the menu returns to the main page. Whether that call
                // cancels line creation depends on the CriandoLinha and LinhaAbCriada values
                // MarcarPontoB leaves on the model.
                await FuncaoVoltarMenuPrincipal().WithSync();
            }
            else
            {
                BorderTravarVisible = true;
                await DialogHost.Show(DialogType.Alert,
                    new Models.PopupConfigParams
                    {
                        TitleText = StringsVeiculo.ErroMarcandoPontoB,
                        ContentTextForeground = Brushes.White,
                        TitleTextForeground = Brushes.White,
                        ContentText = StringsVeiculo.NaoEPossivelMarcarPontoB,
                        BorderWidth = 500, BorderHeight = 250, BorderCornerRadius = new CornerRadius(15),
                        TitleTextFontSize = 25,
                        ContentTextFontSize = 22,
                        ButtonHeight = 50, ButtonWidth = 130, ButtonTextFontSize = 22
                    }, "PopupConfirmacao").WithSync();

                BorderTravarVisible = false;
            }
        }

        /// <summary>
        /// Starts curva livre recording by marking point A; on success the menu becomes finish,
        /// pause and return. If point A is not marked, the curva livre menu stays unchanged.
        /// </summary>
        private async Task FuncaoGravarCurvaLivre()
        {
            var result = await FuncaoMarcarPontoA().WithSync();
            if (result)
            {
                BotoesShownMenuDireita.Clear();
                BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["FinalizarCurvaLivre"]]);
                BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["PausarCurvaLivre"]]);
                BotoesShownMenuDireita.Add(botoesMenuDireita[menuDireitoIndexDictionary["VoltarMenuPrincipal"]]);
            }
        }

        /// <summary>
        /// Swaps the pause button for the paused one and sets LinhaCurvaPausada. This happens only
        /// while a line is being created and is not already paused; the pattern also fails when
        /// ControlLinhas is null, and then nothing changes.
        /// </summary>
        private Task FuncaoPausarCurvaLivre()
        {
            var controlLinhas = ModeloControladorVeiculo.ControlLinhas;
            var indexPausar = BotoesShownMenuDireita.IndexOf(botoesMenuDireita[menuDireitoIndexDictionary["PausarCurvaLivre"]]);

            if (controlLinhas is { LinhaCurvaPausada: false, CriandoLinha: true })
            {
                BotoesShownMenuDireita[indexPausar] = botoesMenuDireita[menuDireitoIndexDictionary["PausadaCurvaLivre"]];
                ModeloControladorVeiculo.ControlLinhas.LinhaCurvaPausada = true;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Reverse of FuncaoPausarCurvaLivre: only a paused creation is resumed, and the pause
        /// button goes back into the same slot.
        /// </summary>
        private Task FuncaoPausadaCurvaLivre()
        {
            var controlLinhas = ModeloControladorVeiculo.ControlLinhas;
            var indexPausada = BotoesShownMenuDireita.IndexOf(botoesMenuDireita[menuDireitoIndexDictionary["PausadaCurvaLivre"]]);

            if (controlLinhas is { LinhaCurvaPausada: true, CriandoLinha: true })
            {
                BotoesShownMenuDireita[indexPausada] = botoesMenuDireita[menuDireitoIndexDictionary["PausarCurvaLivre"]];
                ModeloControladorVeiculo.ControlLinhas.LinhaCurvaPausada = false;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Finishing needs an explicit Yes. The menu hides only when FinalizarBordadura reports
        /// success; on false it stays open with the finish button still shown.
        /// </summary>
        private async Task FuncaoFinalizarBordadura()
        {
            var result = await DialogHost.Show(DialogType.Confirmation,
                new Models.PopupConfigParams
                {
                    TitleText = StringsVeiculo.TerminarCriacaoBordadura,
                    ContentTextForeground = Brushes.White,
                    TitleTextForeground = Brushes.White,
                    ContentText = StringsVeiculo.DesejaTerminarCriarBordadura,
                    BorderWidth = 500, BorderHeight = 250, BorderCornerRadius = new CornerRadius(15),
                    TitleTextFontSize = 25,
                    ContentTextFontSize = 22,
                    ButtonHeight = 50, ButtonWidth = 130, ButtonTextFontSize = 22,
                    YesButtonText = StringsVeiculo.Sim,
                    NoButtonText = StringsVeiculo.Nao
                }, "PopupConfirmacao").WithSync();

            if (result?.ToString() != "Yes")
                return;

            var success = await ModeloControladorVeiculo.FinalizarBordadura().WithSync();
            if (success)
                MenuDireitaVisible = false;
        }

        /// <summary>
        /// Same pause pattern as the curva livre, applied to ControlBordadura: only an unpaused
        /// bordadura in creation is paused.
        /// </summary>
        private Task FuncaoPausarBordadura()
        {
            var controlBordadura = ModeloControladorVeiculo.ControlBordadura;
            var indexPausar = BotoesShownMenuDireita.IndexOf(botoesMenuDireita[menuDireitoIndexDictionary["PausarBordadura"]]);

            if (controlBordadura is { BordaduraPausada: false, CriandoBordadura: true })
            {
                BotoesShownMenuDireita[indexPausar] = botoesMenuDireita[menuDireitoIndexDictionary["PausadaBordadura"]];
                ModeloControladorVeiculo.ControlBordadura.BordaduraPausada = true;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Resumes a paused bordadura in creation and puts the pause button back in its slot.
        /// </summary>
        private Task FuncaoPausadaBordadura()
        {
            var controlBordadura = ModeloControladorVeiculo.ControlBordadura;
            var indexPausada = BotoesShownMenuDireita.IndexOf(botoesMenuDireita[menuDireitoIndexDictionary["PausadaBordadura"]]);

            if (controlBordadura is { BordaduraPausada: true, CriandoBordadura: true })
            {
                BotoesShownMenuDireita[indexPausada] = botoesMenuDireita[menuDireitoIndexDictionary["PausarBordadura"]];
                ModeloControladorVeiculo.ControlBordadura.BordaduraPausada = false;
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Closes any cached popup, hides the menu, resets BufferSelecionado to 0 and opens the
        /// buffer popup. The menu is shown again once the awaited Show returns. The bordadura
        /// itself starts through ComandoIniciarBordadura, which closes this popup.
        /// </summary>
        private async Task FuncaoCriarBordadura()
        {
            HidePopups();
            MenuDireitaVisible = false;
            BufferSelecionado = 0;

            await DialogHost.Show(DialogType.Popup, new Models.PopupConfigParams(), "PopupBufferBordadura",
                OnPopupBufferBordaduraOpened).WithSync();

            MenuDireitaVisible = true;
        }

        /// <summary>
        /// Same hide-then-show pattern for the stored-lines popup. Its host is cached by
        /// OnPopupGerenciarAbOpened so that the load command can close it.
        /// </summary>
        private async Task FuncaoPopupGerenciarAb()
        {
            HidePopups();

            MenuDireitaVisible = false;
            await DialogHost.Show(DialogType.Popup, new Models.PopupConfigParams(), "PopupGerenciarAb",
                OnPopupGerenciarAbOpened).WithSync();

            MenuDireitaVisible = true;
        }

        /// <summary>
        /// Loads the selected stored line, then closes the stored-lines popup if its host has been
        /// cached.
        /// </summary>
        private async Task FuncaoComandoCarregarLinha()
        {
            await ModeloControladorVeiculo.CarregarLinhaAbGuardadaSelecionada(false).WithSync();
            popupGerenciarAb?.CloseDialogCommand.Execute(null);
        }

        /// <summary>
        /// Deletes the selected stored line after an explicit Yes. Unlike loading, this leaves the
        /// stored-lines popup open.
        /// </summary>
        private async Task FuncaoComandoApagarLinha()
        {
            var result = await DialogHost.Show(DialogType.Confirmation,
                new Models.PopupConfigParams
                {
                    TitleText = StringsVeiculo.ApagarLinha,
                    ContentTextForeground = Brushes.White,
                    TitleTextForeground = Brushes.White,
                    ContentText = StringsVeiculo.DesejaApagarLinhaSelecionada,
                    BorderWidth = 500, BorderHeight = 250, BorderCornerRadius = new CornerRadius(15),
                    TitleTextFontSize = 25,
                    ContentTextFontSize = 22,
                    ButtonHeight = 50, ButtonWidth = 130, ButtonTextFontSize = 22,
                    YesButtonText = StringsVeiculo.Sim,
                    NoButtonText = StringsVeiculo.Nao
                }, "ApagarLinhaPopup").WithSync();

            if (result?.ToString() != "Yes")
                return;

            await ModeloControladorVeiculo.RemoverMostrarLinhaGuardadaSelecionada(false).WithSync();
        }

        /// <summary>
        /// Starts the bordadura with the chosen buffer, enables both pause buttons and puts
        /// FinalizarBordadura in CriarBordadura's slot. CriarBordadura must be on screen and the
        /// buffer popup host already cached, because the index and popupBufferBordadura are used as
        /// found.
        /// </summary>
        private Task FuncaoComandoIniciarBordadura()
        {
            ModeloControladorVeiculo.IniciarBordadura(BufferSelecionado);

            botoesMenuDireita[menuDireitoIndexDictionary["PausarBordadura"]].IsEnabled = true;
            botoesMenuDireita[menuDireitoIndexDictionary["PausadaBordadura"]].IsEnabled = true;
            var index = BotoesShownMenuDireita.IndexOf(botoesMenuDireita[menuDireitoIndexDictionary["CriarBordadura"]]);
            BotoesShownMenuDireita[index] = botoesMenuDireita[menuDireitoIndexDictionary["FinalizarBordadura"]];
            popupBufferBordadura.CloseDialogCommand.Execute(null);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Each press restarts the close timer. The lateral step is DistanciaRealinhamentoLateral
        /// divided by 100, so 100 becomes 1 metre; when that value is null, 0.05 metres is used.
        /// Nothing happens if the model or ControlRealinhar is null.
        /// </summary>
        private Task FuncaoComandoRealinharEsquerda()
        {
            RestartCloseTimer();
            ModeloControladorVeiculo?.ControlRealinhar?.RealinharEsquerda(new Metre(
                (ModeloControladorVeiculo.Parametros.DistanciaRealinhamentoLateral / 100)
                ?? 0.05f));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Centring goes through the model itself rather than ControlRealinhar, and is skipped when
        /// no model is set.
        /// </summary>
        private Task FuncaoComandoRealinharCentro()
        {
            RestartCloseTimer();
            ModeloControladorVeiculo?.RealinharCentro();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Uses the same step computation as the left realinhar, in the other direction.
        /// </summary>
        private Task FuncaoComandoRealinharDireita()
        {
            RestartCloseTimer();
            ModeloControladorVeiculo?.ControlRealinhar?.RealinharDireita(new Metre
            (
                (ModeloControladorVeiculo.Parametros.DistanciaRealinhamentoLateral / 100)
                ?? 0.05f));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Resets the alignment through ControlRealinhar; like the other realinhar commands, it
        /// keeps the panel open by restarting the timer.
        /// </summary>
        private Task FuncaoComandoRealinharZero()
        {
            RestartCloseTimer();
            ModeloControladorVeiculo?.ControlRealinhar?.RealinharZero();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Hosts captured from the first opened event of each popup; each stays null until its
        /// popup has opened once.
        /// </summary>
        private DialogHost? popupGerenciarAb;
        private DialogHost? popupBufferBordadura;

        /// <summary>
        /// Closes whichever cached popups exist before a new one opens, so the stored-lines and
        /// buffer popups are not open together.
        /// </summary>
        private void HidePopups()
        {
            popupGerenciarAb?.CloseDialogCommand.Execute(null);
            popupBufferBordadura?.CloseDialogCommand.Execute(null);
        }

        /// <summary>
        /// ExibirLinhasOcultas is reset on every opening, before the caching check; only the first
        /// host seen is kept.
        /// </summary>
        private void OnPopupGerenciarAbOpened(object? sender, DialogOpenedEventArgs e)
        {
            ExibirLinhasOcultas = false;
            if (sender is not DialogHost p || popupGerenciarAb is not null) return;

            popupGerenciarAb = p;
        }

        /// <summary>
        /// Keeps only the first host; FuncaoComandoIniciarBordadura and HidePopups later close it.
        /// </summary>
        private void OnPopupBufferBordaduraOpened(object? sender, DialogOpenedEventArgs e)
        {
            if (sender is not DialogHost p || popupBufferBordadura is not null) return;

            popupBufferBordadura = p;
        }

        /// <summary>
        /// Keeps only the first arrow popup host, which the bandeira handlers reopen or close
        /// instead of creating a new one.
        /// </summary>
        private void OnPopupSetaBandeiraOpened(object? sender, DialogOpenedEventArgs e)
        {
            if (sender is not DialogHost p || popupSetaBandeira is not null) return;

            popupSetaBandeira = p;
        }
    }
}

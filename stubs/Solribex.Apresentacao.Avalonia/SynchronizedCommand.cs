// Stand-in for the maker's SynchronizedCommand (Solribex.Presentation.View), handed on to
// CommunityToolkit.Mvvm's AsyncRelayCommand.
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;

namespace Solribex.Presentation.View;

/// <summary>
/// A command that does not run again while its previous run is still going: CanExecute answers
/// false until that task ends.
/// </summary>
public sealed class SynchronizedCommand : ICommand
{
    private readonly AsyncRelayCommand<object?> comando;

    public SynchronizedCommand(Action acao) : this(_ => { acao(); return Task.CompletedTask; }) { }

    public SynchronizedCommand(Func<Task> acao) : this(_ => acao()) { }

    /// <summary>
    /// The action receives the command parameter.
    /// </summary>
    public SynchronizedCommand(Func<object?, Task> acao) => comando = new AsyncRelayCommand<object?>(acao);

    public event EventHandler? CanExecuteChanged
    {
        add => comando.CanExecuteChanged += value;
        remove => comando.CanExecuteChanged -= value;
    }

    public bool CanExecute(object? parameter) => comando.CanExecute(parameter);

    public void Execute(object? parameter) => comando.Execute(parameter);
}

using System.Runtime.CompilerServices;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Ferramentas.Extensions;

public static class ExtensoesTarefa
{
    /// <summary>
    /// Awaits the task and goes on in the caller's context, so a screen continues on the UI thread.
    /// </summary>
    public static ConfiguredTaskAwaitable WithSync(this Task tarefa) => tarefa.ConfigureAwait(true);

    public static ConfiguredTaskAwaitable<T> WithSync<T>(this Task<T> tarefa) => tarefa.ConfigureAwait(true);

    /// <summary>
    /// Lets the task run on without waiting for it and without returning to the caller's context.
    /// </summary>
    public static ConfiguredTaskAwaitable NoSync(this Task tarefa) => tarefa.ConfigureAwait(false);
}

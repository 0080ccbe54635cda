namespace Solribex.Maquina.Cadastro.ServicoAplicacao.DominioControlador.ModuloNavegacao.TiposControlador;

/// <summary>
/// Names the navigation identity of the data screens; it is used only as a type argument.
/// </summary>
public sealed class IdentidadeTipoControladorNavegacao
{
    private IdentidadeTipoControladorNavegacao() { }
}

/*
 * Gathers the vehicle application's presentation classes into a container builder: the primary
 * constructor hands the base class one nested builder, whose registrations all come from a single
 * iterator.
 */
using Solribex.Infraestrutura.Dependency;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados;
using Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.Dados.MapaTrabalho;

namespace Solribex.Maquina.Controladores.AplicativoVeiculo.Apresentacao.DependencyInversion;

public sealed class VeiculoAplicativoApresentacaoContainerRegistrations() : ImmutableContainerBuilder(GetBuilders())
{
    /// <summary>
    /// Both methods are iterators, so no builder or registration object is created until the base
    /// class enumerates the sequence.
    /// </summary>
    private static IEnumerable<ContainerBuilder> GetBuilders()
    {
        yield return new ImmutableContainerBuilder(GetRegistrations());
    }

    private static IEnumerable<ContainerRegistration> GetRegistrations()
    {

        // Each entry goes through CreateTransient and then WithAbstractions; adding another
        // presentation class means adding one more yield line here.
        yield return CreateTransient<ApresentacaoConfiguracaoVeiculoGuia>().WithAbstractions();
        yield return CreateTransient<ApresentacaoConfiguracaoVeiculoPilotoEletrico>().WithAbstractions();
        yield return CreateTransient<ApresentacaoConfiguracaoVeiculoPilotoHidraulico>().WithAbstractions();
        yield return CreateTransient<ApresentacaoRelatorioVeiculo>().WithAbstractions();
        yield return CreateTransient<ApresentacaoListaDeAlarmes>().WithAbstractions();
        yield return CreateTransient<ApresentacaoMapaTrabalho>().WithAbstractions();
    }
}

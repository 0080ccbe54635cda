// Stand-in for the maker's container library (Solribex.Infraestrutura.Dependency), over
// Microsoft.Extensions.DependencyInjection.
using Microsoft.Extensions.DependencyInjection;

namespace Solribex.Infraestrutura.Dependency;

/// <summary>
/// One type to register, the lifetime of its instances and the service types it answers to.
/// </summary>
public sealed record ContainerRegistration(Type Implementacao, ServiceLifetime Ciclo, IReadOnlyList<Type> Servicos)
{
    /// <summary>
    /// Also answers to every interface that the type implements.
    /// </summary>
    public ContainerRegistration WithAbstractions() => this with { Servicos = [.. Servicos, .. Implementacao.GetInterfaces()] };

    internal void Registrar(IServiceCollection servicos)
    {
        foreach (var servico in Servicos)
            servicos.Add(new ServiceDescriptor(servico, Implementacao, Ciclo));
    }
}

public abstract class ContainerBuilder(IEnumerable<ContainerRegistration> registrations)
{
    public IReadOnlyList<ContainerRegistration> Registrations { get; } = registrations.ToList();

    protected static ContainerRegistration CreateTransient<T>() where T : class =>
        new(typeof(T), ServiceLifetime.Transient, [typeof(T)]);

    public IServiceProvider Build()
    {
        var servicos = new ServiceCollection();
        foreach (var registro in Registrations)
            registro.Registrar(servicos);
        return servicos.BuildServiceProvider();
    }
}

/// <summary>
/// A builder whose registrations are fixed when it is made, given directly or gathered from
/// other builders.
/// </summary>
public class ImmutableContainerBuilder : ContainerBuilder
{
    public ImmutableContainerBuilder(IEnumerable<ContainerRegistration> registrations) : base(registrations) { }

    public ImmutableContainerBuilder(IEnumerable<ContainerBuilder> builders)
        : base(builders.SelectMany(b => b.Registrations)) { }
}

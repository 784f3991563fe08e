using Autofac;

namespace LorbeRel.Shared.Extensions.Autofac;

public static class ContainerBuilderExtensions
{
    /// <summary>
    /// Registrations added through the result live as long as the container (one instance each).
    /// </summary>
    public static Registrar Singletons(this ContainerBuilder builder) => new(builder, singleInstance: true);

    /// <summary>
    /// Registrations added through the result give a new instance on every resolve.
    /// </summary>
    public static Registrar Transients(this ContainerBuilder builder) => new(builder, singleInstance: false);
}

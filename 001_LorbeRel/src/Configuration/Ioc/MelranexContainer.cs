using Autofac;

namespace LorbeRel.Configuration.Ioc;

/// <summary>
/// The app's built container.
/// </summary>
public sealed class MelranexContainer : IDisposable
{
    public MelranexContainer(IContainer container)
    {
        Container = container;
    }

    public IContainer Container { get; }

    /// <summary>
    /// Autofac's Resolve throws when the type is not registered.
    /// </summary>
    public T Resolve<T>() where T : notnull => Container.Resolve<T>();

    public object Resolve(Type service) => Container.Resolve(service);

    public void Dispose()
    {
        // Also disposes the instances the container owns.
        Container.Dispose();
    }
}

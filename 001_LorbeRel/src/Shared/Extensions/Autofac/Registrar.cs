/*
 * Wraps an Autofac ContainerBuilder so that a chain of Add calls registers types with one
 * lifetime, chosen when the registrar is made: a single instance, or Autofac's default of a new
 * instance per resolve. Each Add registers a type and picks the services it is exposed as. Finish
 * then applies the lifetime and auto-activation, and the caller's config runs after that, so its
 * settings are applied last. AddContext registers a factory instead of a type.
 */
using Autofac;
using Autofac.Builder;

namespace LorbeRel.Shared.Extensions.Autofac;

/// <summary>
/// Chains type registrations of one lifetime. Flags: asImplementedInterfaces also exposes every
/// interface of the type; asSelf keeps the type itself exposed then too; autoActivate creates the
/// instance when the container is built; instancePerLifetimeScope gives one instance per scope.
/// </summary>
public sealed class Registrar
{
    private readonly ContainerBuilder _builder;
    private readonly bool _singleInstance;

    public Registrar(ContainerBuilder builder, bool singleInstance)
    {
        _builder = builder;
        _singleInstance = singleInstance;
    }

    public Registrar Add<T>(
        Action<IRegistrationBuilder<T, ConcreteReflectionActivatorData, SingleRegistrationStyle>>? config = null,
        bool asImplementedInterfaces = false,
        bool asSelf = false,
        bool autoActivate = false,
        bool instancePerLifetimeScope = false)
        where T : notnull
    {
        var registration = _builder.RegisterType<T>();
        if (asImplementedInterfaces)
        {
            registration.AsImplementedInterfaces();
        }

        // Without asImplementedInterfaces the type is exposed as itself, or it would have no
        // service at all. With that flag, asSelf adds the type back, because naming services drops
        // Autofac's default self-service.
        if (!asImplementedInterfaces || asSelf)
        {
            registration.AsSelf();
        }

        Finish(registration, autoActivate, instancePerLifetimeScope);
        config?.Invoke(registration);
        return this;
    }

    public Registrar Add<T, TService>(
        Action<IRegistrationBuilder<T, ConcreteReflectionActivatorData, SingleRegistrationStyle>>? config = null,
        bool asImplementedInterfaces = false,
        bool asSelf = false,
        bool autoActivate = false,
        bool instancePerLifetimeScope = false)
        where T : notnull, TService
        where TService : notnull
    {
        // Here the type is always exposed as TService, so it is exposed as itself only when asSelf
        // is set.
        var registration = _builder.RegisterType<T>().As<TService>();
        if (asImplementedInterfaces)
        {
            registration.AsImplementedInterfaces();
        }

        if (asSelf)
        {
            registration.AsSelf();
        }

        Finish(registration, autoActivate, instancePerLifetimeScope);
        config?.Invoke(registration);
        return this;
    }

    public Registrar Add<T, TService1, TService2>()
        where T : notnull, TService1, TService2
        where TService1 : notnull
        where TService2 : notnull
    {
        // This overload takes no flags: the type is exposed as both services and as itself, with
        // the registrar's lifetime and no auto-activation.
        Finish(_builder.RegisterType<T>().As<TService1, TService2>().AsSelf(), false, false);
        return this;
    }

    public Registrar AddContext<TService>(Func<IComponentContext, TService> factory)
        where TService : notnull
    {
        // Factory registrations skip Finish, so they take only the single-instance lifetime and
        // never per-scope lifetime or auto-activation.
        var registration = _builder.Register(factory).As<TService>();
        if (_singleInstance)
        {
            registration.SingleInstance();
        }

        return this;
    }

    private void Finish<T, TData, TStyle>(IRegistrationBuilder<T, TData, TStyle> registration, bool autoActivate, bool instancePerLifetimeScope)
    {
        // Per-scope wins over the registrar's lifetime:
        // Singletons().Add<X>(instancePerLifetimeScope: true) gives one X per lifetime scope, not
        // one per container.
        if (instancePerLifetimeScope)
        {
            registration.InstancePerLifetimeScope();
        }
        else if (_singleInstance)
        {
            registration.SingleInstance();
        }

        if (autoActivate)
        {
            registration.AutoActivate();
        }
    }
}

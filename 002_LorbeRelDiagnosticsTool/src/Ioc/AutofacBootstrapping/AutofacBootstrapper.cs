/*
 * Runs Caliburn.Micro on an Autofac container. Configure builds the container, and Caliburn's
 * instance lookups, collection lookups and property injection are then passed to it. OnExit
 * disposes the container. Container stays null until Configure has run, so the resolve helpers
 * fail before then.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Caliburn.Micro;
using EventAggregator = Caliburn.Micro.EventAggregator;

namespace LorbeRel.DiagnosticsTool.Ioc.AutofacBootstrapping
{
    public class AutofacBootstrapper : BootstrapperBase
    {
        /// <summary>
        /// Passing true ties the bootstrapper to the running Application, and OnExit depends on
        /// that to run when the application exits.
        /// </summary>
        public AutofacBootstrapper() : base(true)
        {
        }

        protected IContainer Container { get; private set; }

        protected sealed override void Configure()
        {
            var builder = new ContainerBuilder();

            builder.RegisterType<WindowManager>()
                .As<IWindowManager>()
                .SingleInstance();

            builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance();
            builder.RegisterModule<EventAggregationAutoSubscriptionModule>();

            // Subclass registrations are added before Build because the built container takes no
            // further registrations.
            ConfigureContainer(builder);
            Container = builder.Build();
        }

        protected sealed override object GetInstance(Type service, string key)
        {
            // A non-null key selects a named registration. Without a key, the default registration
            // for the service type is used.
            return key != null ? Container.ResolveNamed(key, service) : Container.Resolve(service);
        }

        protected sealed override IEnumerable<object> GetAllInstances(Type service)
        {
            // Resolving IEnumerable<service> returns every registration of that service. Because
            // the collection holds reference types, it can be cast to IEnumerable<object>.
            return Container.Resolve(typeof(IEnumerable<>).MakeGenericType(service)) as IEnumerable<object>;
        }

        protected sealed override void BuildUp(object instance)
        {
            Container.InjectProperties(instance);
        }

        protected virtual void ConfigureContainer(ContainerBuilder builder)
        {
        }

        protected override void OnExit(object sender, EventArgs e)
        {
            Container.Dispose();
        }

        protected T Resolve<T>()
        {
            return Container.Resolve<T>();
        }

        protected T Resolve<T>(string name)
        {
            return Container.ResolveNamed<T>(name);
        }
    }
}

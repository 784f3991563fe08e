using System.Threading.Tasks;
using Autofac;
using Caliburn.Micro;
using LorbeRel.DiagnosticsTool.Ioc;
using LorbeRel.DiagnosticsTool.Ioc.AutofacBootstrapping;
using LorbeRel.DiagnosticsTool.ViewModels;
using Xunit;

namespace LorbeRel.Tests.DiagnosticsTool
{
    public class DiagnosticsToolContainerTests
    {
        /// <summary>
        /// The registrations AutofacBootstrapper.Configure and AppBootstrapper.ConfigureContainer make, with
        /// DiagnosticsToolModelsModule's view models but not its views (WPF does not load here).
        /// </summary>
        internal static IContainer BuildContainer()
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance();
            builder.RegisterModule<EventAggregationAutoSubscriptionModule>();
            builder.RegisterType<WindowManager>().As<IWindowManager>().SingleInstance();
            builder.RegisterModule<DiagnosticsModule>();
            builder.RegisterAssemblyTypes(typeof(ShellViewModel).Assembly)
                .Where(t => t.Name.EndsWith("ViewModel")).AsSelf().SingleInstance();
            return builder.Build();
        }

        [Fact]
        public async Task Shell_is_built_with_its_panels_and_dims_on_DimScreenMessage()
        {
            using var container = BuildContainer();
            var shell = container.Resolve<ShellViewModel>();
            Assert.Same(container.Resolve<LogViewModel>(), shell.Log);

            await container.Resolve<IEventAggregator>().PublishOnCurrentThreadAsync(new DimScreenMessage(true));
            Assert.True(shell.ShowOverlay);

            // A busy message disables the other panels' buttons.
            await container.Resolve<IEventAggregator>().PublishOnCurrentThreadAsync(new AppBusyMessage(true));
            Assert.False(shell.AppReset.CanAppReset);
            Assert.False(shell.AppDump.CanCreateAppDump);
            Assert.False(shell.ServiceDump.CanCreateServiceDump);
        }
    }
}

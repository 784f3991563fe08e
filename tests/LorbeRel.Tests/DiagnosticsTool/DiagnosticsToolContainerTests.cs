using System;
using System.IO;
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
        /// The tool's container as AutofacBootstrapper.Configure and AppBootstrapper.ConfigureContainer build it;
        /// <c>fakes</c> registers last, so what it registers (the network, the windows) replaces the tool's own.
        /// </summary>
        internal static IContainer BuildContainer(Action<ContainerBuilder> fakes = null)
        {
            var builder = new ContainerBuilder();
            builder.RegisterType<WindowManager>().As<IWindowManager>().SingleInstance();
            builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance();
            builder.RegisterModule<EventAggregationAutoSubscriptionModule>();
            builder.RegisterModule<DiagnosticsModule>();
            builder.RegisterModule<ModelsWithoutViews>();
            fakes?.Invoke(builder);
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

        /// <summary>
        /// DiagnosticsToolModelsModule as it is, up to its views: they derive from WPF's Window and UserControl,
        /// whose assembly is not here, so registering them is the one step that stops (and only for that reason).
        /// </summary>
        private sealed class ModelsWithoutViews : DiagnosticsToolModelsModule
        {
            protected override void Load(ContainerBuilder builder)
            {
                try
                {
                    base.Load(builder);
                }
                catch (FileNotFoundException e) when (e.FileName?.StartsWith("PresentationFramework,") == true)
                {
                }
            }
        }
    }
}

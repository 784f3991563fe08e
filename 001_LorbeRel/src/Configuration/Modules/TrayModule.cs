using Autofac;
using LorbeRel.Application.Core.ViewModels.Tray;
using LorbeRel.Shared.Extensions.Autofac;

namespace LorbeRel.Configuration.Modules;

/// <summary>
/// The tray icon's and its popup's view models, one each for the app's life: the tray icon view and the popup it
/// opens find them through the container.
/// </summary>
internal class TrayModule : Module
{
    protected override void Load(ContainerBuilder builder)
    {
        builder
            .Singletons()
            .Add<TrayIconViewModel, Core.Interfaces.NotificationCenter.ICustomNotificationManager>(asSelf: true)
            .Add<TrayPopupViewModel>();
    }
}

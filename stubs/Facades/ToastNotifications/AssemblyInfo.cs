// Facade for the ToastNotifications package (not served) (assembly ToastNotifications): forwards the types the views' XAML names to their stand-ins in Stubs.Wpf.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(ToastNotifications.Notifier))]
[assembly: TypeForwardedTo(typeof(ToastNotifications.Core.DisplayOptions))]
[assembly: TypeForwardedTo(typeof(ToastNotifications.Core.INotification))]
[assembly: TypeForwardedTo(typeof(ToastNotifications.Core.MessageBase<>))]
[assembly: TypeForwardedTo(typeof(ToastNotifications.Core.MessageOptions))]
[assembly: TypeForwardedTo(typeof(ToastNotifications.Core.NotificationDisplayPart))]
[assembly: TypeForwardedTo(typeof(ToastNotifications.Core.NotifierConfiguration))]

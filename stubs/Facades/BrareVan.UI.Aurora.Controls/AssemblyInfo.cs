// Facade for the maker's Aurora UI library (assembly BrareVan.UI.Aurora.Controls): forwards the types the views' XAML names to their stand-ins in Stubs.Wpf.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(BrareVan.UI.Aurora.Controls.Controls.Layout.Modal))]
[assembly: TypeForwardedTo(typeof(BrareVan.UI.Aurora.Controls.Controls.Lists.ListItem))]
[assembly: TypeForwardedTo(typeof(BrareVan.UI.Aurora.Controls.Controls.Lists.TreeView))]
[assembly: TypeForwardedTo(typeof(BrareVan.UI.Aurora.Controls.Controls.Lists.TreeViewItem))]
[assembly: TypeForwardedTo(typeof(BrareVan.UI.Aurora.Controls.Controls.Notifications.ToastNotification))]

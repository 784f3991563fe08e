// Facade for the maker's UI controls library under its BrareVan name (assembly BrareVan.UI.Controls): forwards the types the views' XAML names to their stand-ins in Stubs.Wpf.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(Melranex.UI.Controls.Controls.Buttons.AccentButton))]
[assembly: TypeForwardedTo(typeof(Melranex.UI.Controls.Controls.Buttons.IconButton))]
[assembly: TypeForwardedTo(typeof(Melranex.UI.Controls.Controls.Buttons.StandardButton))]
[assembly: TypeForwardedTo(typeof(Melranex.UI.Controls.Controls.Buttons.TextButton))]
[assembly: TypeForwardedTo(typeof(Melranex.UI.Controls.Controls.Checkbox.CheckBox))]
[assembly: TypeForwardedTo(typeof(Melranex.UI.Controls.Controls.Window.PopupWindow.PopupWindow))]
[assembly: TypeForwardedTo(typeof(Melranex.UI.Controls.Templates.RichTwoColumnedContentTemplate.RichTwoColumnedContentTemplate))]

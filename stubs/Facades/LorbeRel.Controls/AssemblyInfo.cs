// Facade for the LorbeRel controls library (assembly LorbeRel.Controls): forwards the types the views' XAML names to their stand-ins in Stubs.Wpf.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(LorbeRel.Controls.ExpandedCountriesView))]
[assembly: TypeForwardedTo(typeof(LorbeRel.Controls.ExpandedSpecialtyServersView))]
[assembly: TypeForwardedTo(typeof(LorbeRel.Controls.QuickConnectRecentConnectionsView))]
[assembly: TypeForwardedTo(typeof(LorbeRel.Controls.RichIcon))]
[assembly: TypeForwardedTo(typeof(LorbeRel.Controls.TileIcon))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Buttons.FlatButton))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Buttons.FlatButtonPrimary))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Buttons.FlatButtonSecondary))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Buttons.FlatTextButton))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Windows.BrowserOpenFailureWindow))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Windows.ChildWindow))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Windows.ChildWindowPlacementTracker))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Windows.FlatWindow))]

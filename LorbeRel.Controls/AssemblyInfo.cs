// The LorbeRel controls assembly also names outside controls (LorbeRelControls.*) in the views' XAML: forwarded to their stand-ins in Stubs.Wpf.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(LorbeRelControls.Buttons.FlatButton))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Buttons.FlatButtonPrimary))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Buttons.FlatButtonSecondary))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Buttons.FlatTextButton))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Windows.BrowserOpenFailureWindow))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Windows.ChildWindow))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Windows.ChildWindowPlacementTracker))]
[assembly: TypeForwardedTo(typeof(LorbeRelControls.Windows.FlatWindow))]

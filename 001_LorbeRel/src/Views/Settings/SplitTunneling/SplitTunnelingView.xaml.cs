/*
 * Code-behind for the split-tunneling settings user control; the constructor only calls
 * InitializeComponent, so all content and behaviour come from markup.
 */
using System.Runtime.ExceptionServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Views.Settings.SplitTunneling;

/// <summary>
/// Interaction logic for SplitTunnelingView.xaml
/// </summary>
public partial class SplitTunnelingView : UserControl
{
    public SplitTunnelingView()
    {
        InitializeComponent();
    }
}

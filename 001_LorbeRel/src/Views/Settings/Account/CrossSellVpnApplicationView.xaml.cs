namespace LorbeRel.Views.Settings.Account;

using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;

/// <summary>
/// Represents cross- sell vpn application view in account settings.
/// </summary>
public partial class CrossSellVpnApplicationView : UserControl
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CrossSellVpnApplicationView"/> class.
    /// </summary>
    public CrossSellVpnApplicationView()
    {
        // Loads the XAML for this account section. Named elements are null until this has
        // finished.
        InitializeComponent();
    }
}

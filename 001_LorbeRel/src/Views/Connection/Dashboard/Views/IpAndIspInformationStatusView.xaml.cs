/*
 * Code-behind for a user control whose content is defined in XAML; its constructor only calls
 * InitializeComponent to build that markup.
 */
using System.Windows;
using System.Windows.Controls;
using LorbeRel.Application.ViewModels.Connection.Dashboard.ViewModels;

namespace LorbeRel.Views.Connection.Dashboard.Views;

/// <summary>
/// Interaction logic for IpAndIspInformationStatusView.xaml.
/// </summary>
public partial class IpAndIspInformationStatusView : UserControl
{
    public IpAndIspInformationStatusView()
    {
        this.InitializeComponent();
    }
}

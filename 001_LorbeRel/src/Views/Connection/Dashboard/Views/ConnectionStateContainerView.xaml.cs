/*
 * Code-behind for a user control whose layout and bindings are defined in its XAML; the
 * constructor only loads that markup.
 */
using System.Windows;
using System.Windows.Controls;
using Autofac;
using Caliburn.Micro;
using Microsoft.Xaml.Behaviors;

namespace LorbeRel.Views.Connection.Dashboard.Views;

/// <summary>
/// Interaction logic for ConnectionStateContainerView.xaml
/// </summary>
public partial class ConnectionStateContainerView : UserControl
{
    public ConnectionStateContainerView()
    {
        InitializeComponent();
    }
}

/*
 * Exposes the state of an IP and ISP readout as four dependency properties, two flags and two
 * strings, for a style or template to bind to. The control computes none of them and has no logic
 * beyond its property wrappers and default style key.
 */
namespace LorbeRel.Views.DashboardOld.Controls;

using System.Windows;
using System.Windows.Controls;

public class IpAndIspInformationStatus : Control
{
    /// <summary>
    /// Both flags start false and are independent dependency properties. The class does not make
    /// them exclusive, so whatever combination callers set is what bindings see.
    /// </summary>
    public static readonly DependencyProperty IsWaitingForIpDataProperty = DependencyProperty.Register("IsWaitingForIpData", typeof(bool), typeof(IpAndIspInformationStatus), new PropertyMetadata(false));
    public static readonly DependencyProperty IsIpLoadingFailureProperty = DependencyProperty.Register("IsIpLoadingFailure", typeof(bool), typeof(IpAndIspInformationStatus), new PropertyMetadata(false));
    public static readonly DependencyProperty IpAddressProperty = DependencyProperty.Register("IpAddress", typeof(string), typeof(IpAndIspInformationStatus), new PropertyMetadata(null));
    public static readonly DependencyProperty IspNameProperty = DependencyProperty.Register("IspName", typeof(string), typeof(IpAndIspInformationStatus), new PropertyMetadata(null));

    public bool IsWaitingForIpData
    {
        get => (bool)GetValue(IsWaitingForIpDataProperty);
        set => SetValue(IsWaitingForIpDataProperty, value);
    }

    public bool IsIpLoadingFailure
    {
        get => (bool)GetValue(IsIpLoadingFailureProperty);
        set => SetValue(IsIpLoadingFailureProperty, value);
    }

    public string IpAddress
    {
        get => (string)GetValue(IpAddressProperty);
        set => SetValue(IpAddressProperty, value);
    }

    public string IspName
    {
        get => (string)GetValue(IspNameProperty);
        set => SetValue(IspNameProperty, value);
    }

    static IpAndIspInformationStatus()
    {
        // Makes WPF look up the theme style keyed by typeof(IpAndIspInformationStatus) for this
        // control.
        DefaultStyleKeyProperty.OverrideMetadata(typeof(IpAndIspInformationStatus), new FrameworkPropertyMetadata(typeof(IpAndIspInformationStatus)));
    }
}

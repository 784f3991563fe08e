/*
 * A lookless control that exposes IP and ISP state as dependency properties for its template to
 * render. The state covers waiting for data, load failure, the address, the ISP name and whether
 * the IP is dedicated. The static constructor registers each property with a false or null
 * default. It also points the default style key at this type, so the template comes from a style
 * keyed by it. Its automation peer is a TextBlockControlAutomationPeer.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using LorbeRel.Application.Automation;

namespace LorbeRel.Views.Connection.StatesOld.Controls;

public class IpAndIspInformationStatus : Control
{
    public static readonly DependencyProperty IsWaitingForIpDataProperty;
    public static readonly DependencyProperty IsIpLoadingFailureProperty;
    public static readonly DependencyProperty IpAddressProperty;
    public static readonly DependencyProperty IspNameProperty;
    public static readonly DependencyProperty IsDedicatedIpProperty;

    /// <summary>
    /// The static readonly fields must be assigned here, before any instance or XAML reads them.
    /// Registering the same name twice for this owner would throw.
    /// </summary>
    static IpAndIspInformationStatus()
    {
        IsWaitingForIpDataProperty = DependencyProperty.Register("IsWaitingForIpData", typeof(bool),
            typeof(IpAndIspInformationStatus), new PropertyMetadata(false));
        IsIpLoadingFailureProperty = DependencyProperty.Register("IsIpLoadingFailure", typeof(bool),
            typeof(IpAndIspInformationStatus), new PropertyMetadata(false));
        IpAddressProperty = DependencyProperty.Register("IpAddress", typeof(string), typeof(IpAndIspInformationStatus),
            new PropertyMetadata(null));
        IspNameProperty = DependencyProperty.Register("IspName", typeof(string), typeof(IpAndIspInformationStatus),
            new PropertyMetadata(null));
        IsDedicatedIpProperty = DependencyProperty.Register("IsDedicatedIp", typeof(bool),
            typeof(IpAndIspInformationStatus), new PropertyMetadata(false));
        // Without this override the control would use the base Control style, which has no
        // template, and would render nothing.
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IpAndIspInformationStatus),
            new FrameworkPropertyMetadata(typeof(IpAndIspInformationStatus)));
    }

    /// <summary>
    /// Supplies the automation peer that accessibility and UI automation tools query for this
    /// control.
    /// </summary>
    protected override AutomationPeer OnCreateAutomationPeer()
    {
        return new TextBlockControlAutomationPeer(this);
    }

    /// <summary>
    /// Bindings, styles and templates call GetValue and SetValue directly, so any logic added to
    /// these wrappers would be skipped for them.
    /// </summary>
    public bool IsWaitingForIpData
    {
        get
        {
            return (bool)GetValue(IsWaitingForIpDataProperty);
        }
        set
        {
            SetValue(IsWaitingForIpDataProperty, value);
        }
    }

    public bool IsIpLoadingFailure
    {
        get
        {
            return (bool)GetValue(IsIpLoadingFailureProperty);
        }
        set
        {
            SetValue(IsIpLoadingFailureProperty, value);
        }
    }

    public string IpAddress
    {
        get
        {
            return (string)GetValue(IpAddressProperty);
        }
        set
        {
            SetValue(IpAddressProperty, value);
        }
    }

    public string IspName
    {
        get
        {
            return (string)GetValue(IspNameProperty);
        }
        set
        {
            SetValue(IspNameProperty, value);
        }
    }

    public bool IsDedicatedIp
    {
        get
        {
            return (bool)GetValue(IsDedicatedIpProperty);
        }
        set
        {
            SetValue(IsDedicatedIpProperty, value);
        }
    }
}

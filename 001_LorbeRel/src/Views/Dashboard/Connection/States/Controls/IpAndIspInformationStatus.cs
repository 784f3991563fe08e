/*
 * Defines a WPF control with no logic of its own that exposes IP lookup state (waiting, failed)
 * and the resulting IP address and ISP name as bindable dependency properties. A default style
 * keyed on this type supplies the visuals.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorbeRel.Views.Dashboard.Connection.States.Controls
{
    public class IpAndIspInformationStatus : Control
    {
        /// <summary>
        /// Both flags default to false and both strings to null, so until bound the control reports
        /// neither a pending lookup nor a failure.
        /// </summary>
        public static readonly DependencyProperty IsWaitingForIpDataProperty =
            DependencyProperty.Register(nameof(IsWaitingForIpData), typeof(bool), typeof(IpAndIspInformationStatus), new PropertyMetadata(false));

        public static readonly DependencyProperty IsIpLoadingFailureProperty =
            DependencyProperty.Register(nameof(IsIpLoadingFailure), typeof(bool), typeof(IpAndIspInformationStatus), new PropertyMetadata(false));

        public static readonly DependencyProperty IpAddressProperty =
            DependencyProperty.Register(nameof(IpAddress), typeof(string), typeof(IpAndIspInformationStatus), new PropertyMetadata(default(string)));

        public static readonly DependencyProperty IspNameProperty =
            DependencyProperty.Register(nameof(IspName), typeof(string), typeof(IpAndIspInformationStatus), new PropertyMetadata(default(string)));

        /// <summary>
        /// Points the default style key at this type so WPF looks for a style keyed by
        /// IpAndIspInformationStatus; without it the plain Control style applies and there is no
        /// template.
        /// </summary>
        static IpAndIspInformationStatus()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IpAndIspInformationStatus), new FrameworkPropertyMetadata(typeof(IpAndIspInformationStatus)));
        }

        /// <summary>
        /// Bindings and XAML set values through the dependency property system without calling
        /// these wrappers, so logic added to them would not run in those cases.
        /// </summary>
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
    }
}

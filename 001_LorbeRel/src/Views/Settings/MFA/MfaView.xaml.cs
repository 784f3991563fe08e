/*
 * Hosts the MFA settings view and a converter that maps a multi-factor authentication status to
 * one of two button instances set in markup.
 */
using Melranex.UI.Controls.Controls.Buttons;
using BrareVan.LorbeRel.Security.Contracts.Models.Authentication;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace LorbeRel.Views.Settings.MFA
{
    public partial class MfaView : UserControl
    {
        public MfaView()
        {
            InitializeComponent();
        }
    }

    public class MfaStatusToButtonConverter : IValueConverter
    {
        public StandardButton? MfaDisabledButton { get; set; }
        public StandardButton? MfaEnabledButton { get; set; }

        /// <summary>
        /// Enabled gives MfaEnabledButton and Disabled gives MfaDisabledButton; a non-status value
        /// or any other status returns Binding.DoNothing, which leaves the target unchanged.
        /// </summary>
        public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not MultiFactorAuthenticationStatus mfaStatus)
            {
                return Binding.DoNothing;
            }

            return mfaStatus switch
            {
                MultiFactorAuthenticationStatus.Enabled => MfaEnabledButton,
                MultiFactorAuthenticationStatus.Disabled => MfaDisabledButton,
                _ => Binding.DoNothing,
            };
        }

        /// <summary>
        /// One-way only; converting back throws.
        /// </summary>
        public object? ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

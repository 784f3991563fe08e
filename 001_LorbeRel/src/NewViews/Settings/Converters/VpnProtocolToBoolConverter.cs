/*
 * Converts between a VpnProtocol and a boolean, keyed by the converter parameter "tcp" or "udp".
 */
using System;
using System.Globalization;
using LorbeRel.Application.Common;
using LorbeRel.Core.Models.Vpn;

namespace LorbeRel.NewViews.Settings.Converters
{
    public class VpnProtocolToBoolConverter : ValueConverter<VpnProtocol, bool>
    {
        protected override bool CoreConvert(VpnProtocol value, Type targetType, object parameter, CultureInfo culture)
        {
            var strParam = (string)parameter;
            // "tcp" is true for Tcp and one further member, and "udp" is true for Udp and one
            // further member. Any other parameter gives false.
            return strParam == "tcp" ? (value == VpnProtocol.Tcp || value == VpnProtocol.Obfuscated) : (strParam == "udp" && (value == VpnProtocol.Udp || value == VpnProtocol.MelranexWhisper));
        }

        protected override VpnProtocol CoreConvertBack(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back yields only Tcp or Udp. For example, parameter "udp" with true gives
            // Udp, and with false gives Tcp.
            return ((string)parameter == "tcp") == value ? VpnProtocol.Tcp : VpnProtocol.Udp;
        }
    }
}

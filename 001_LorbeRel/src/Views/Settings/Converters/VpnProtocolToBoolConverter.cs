using LorbeRel.Application.Common;
using LorbeRel.Core.Models.Vpn;
using System;
using System.Globalization;

namespace LorbeRel.Views.Settings.Converters
{
    /// <summary>
    /// Maps the protocol to a radio button state, where the converter parameter names the button as
    /// "tcp" or "udp".
    /// </summary>
    public class VpnProtocolToBoolConverter : ValueConverter<VpnProtocol, bool>
    {
        protected override bool CoreConvert(VpnProtocol value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null parameter casts to a null string and matches neither branch. A non-string
            // parameter throws on the cast.
            if ((string)parameter == "tcp")
            {
                // Both TCP variants light the "tcp" button, so the button stays checked when a
                // MelranexWhisper protocol is chosen.
                return value == VpnProtocol.TCP || value == VpnProtocol.MelranexWhisperTCP;
            }

            // Any parameter other than "tcp" or "udp" always yields false.
            return (string)parameter == "udp" && (value == VpnProtocol.UDP || value == VpnProtocol.MelranexWhisperUDP);
        }

        /// <summary>
        /// An unchecked button selects the other protocol. Checking either button selects plain TCP
        /// or UDP, never a MelranexWhisper variant.
        /// </summary>
        protected override VpnProtocol CoreConvertBack(bool value, Type targetType, object parameter, CultureInfo culture) => ((string)parameter == "tcp") == value ? VpnProtocol.TCP : VpnProtocol.UDP;
    }
}

/*
 * Holds fixed English exception messages, each property returning a literal; the texts that
 * contain {0} are composite format strings to fill with string.Format.
 */
namespace LorbeRel.Resources.Properties
{
    /// <summary>
    /// Exception message strings.
    /// </summary>
    public static class Exceptions
    {
        /// <summary>
        /// Has one {0} placeholder, so string.Format(FailedToReadFile, file) puts the file into the
        /// text.
        /// </summary>
        public static string FailedToReadFile => "Failed to read file {0}";
        /// <summary>
        /// The template-file messages contain no placeholder and can be used as they stand.
        /// </summary>
        public static string CouldNotReadTemplateFile => "Could not read OpenVPN config template file";
        public static string CouldNotWriteTemplateFile => "Could not write OpenVPN config template file";
        public static string CouldNotDownloadConfigFile => "Could not download OpenVPN config template";
        public static string FailedToApplyXlstTransform => "Failed to apply XSLT transform to OpenVPN config";
        /// <summary>
        /// {0} takes the address family that is refused.
        /// </summary>
        public static string AddressFamilyNotSupportedInOvpnConfiguration => "Address family {0} is not supported in OpenVPN configuration";
        /// <summary>
        /// {0} takes the protocol that is refused.
        /// </summary>
        public static string ProtocolNotSupportedInOvpnConfiguration => "Protocol {0} is not supported in OpenVPN configuration";
        /// <summary>
        /// None of the remaining messages has a placeholder.
        /// </summary>
        public static string FailedToWriteOpenVpnConfigurationFileToDisk => "Failed to write OpenVPN configuration file to disk";
        public static string ErrorLoadingSettings => "Error loading service settings";
        public static string VpnConnectionNull => "VPN connection is null";
        public static string VpnConnectionNotNordlynx => "VPN connection is not MelranexLynx:";
        public static string FailedToGetMelranexLynxConfiguration => "Failed to get MelranexLynx configuration";
        public static string FailedToGetMelranexLynxUserConfiguration => "Failed to get MelranexLynx user configuration";
        public static string FailedToGetMelranexLynxServerConfiguration => "Failed to get MelranexLynx server configuration";
        public static string AdapterNameNotUsedWithOpenVpn => "Adapter name is not used with OpenVPN";
    }
}

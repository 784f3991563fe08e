/*
 * Error categories carried in VpnErrorProxy.ErrorType; Generic is the default value.
 */
namespace LorbeRel.Core.Models.VpnProxy
{
    public enum VpnErrorTypeProxy
    {
        Generic,
        AuthenticationFailed,
        ConfigurationInvalid,
        ConnectionTimeout
    }
}

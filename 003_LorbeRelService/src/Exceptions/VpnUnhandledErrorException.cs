/*
 * Exception carrying only a message, for an unhandled VPN error.
 */
namespace LorbeRel.Service.Application
{
    using System;

    public class VpnUnhandledErrorException : Exception
    {
        public VpnUnhandledErrorException(string message)
            : base(message)
        {
        }
    }
}

/*
 * Split tunneling modes the service applies; Off is the default value.
 */
namespace LorbeRel.Core.SplitTunneling
{
    public enum ServiceSplitTunnelingMode
    {
        Off,
        Exception,
        Inverted,
        Internet
    }
}

/*
 * Connection steps, each with a Description giving its snake_case name.
 */
using System.ComponentModel;

namespace LorbeRel.Core.Models
{
    public enum ConnectionStepType
    {
        [Description("vpn_config_creation")]
        VpnConfigCreation
    }
}

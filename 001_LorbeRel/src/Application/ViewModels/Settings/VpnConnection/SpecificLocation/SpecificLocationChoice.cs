using System.Collections.Generic;
using LorbeRel.Application.ViewModels.Servers.ServerList.Interfaces;

namespace LorbeRel.Application.ViewModels.Settings.VpnConnection.SpecificLocation
{
    /// <summary>
    /// One entry of the specific-location list: a connection target and the entries grouped under it.
    /// </summary>
    public class SpecificLocationChoice
    {
        public SpecificLocationChoice(IConnectionTarget target, IReadOnlyList<SpecificLocationChoice>? children = null)
        {
            Target = target;
            Children = children ?? new List<SpecificLocationChoice>();
        }

        public IConnectionTarget Target { get; }

        public IReadOnlyList<SpecificLocationChoice> Children { get; }
    }
}

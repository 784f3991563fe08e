using System.Linq;
using LorbeRel.Application.ViewModels.Servers.ServerList.Interfaces;

namespace LorbeRel.Application.ViewModels.Settings.VpnConnection.SpecificLocation
{
    /// <summary>
    /// Finds the saved specific location among the list's entries.
    /// </summary>
    public static class SpecificLocationChoices
    {
        /// <summary>True when the entry is the saved location itself.</summary>
        public static bool IsSaved(SpecificLocationChoice? choice, IConnectionTarget? savedTarget) =>
            choice != null && savedTarget != null && Equals(choice.Target, savedTarget);

        /// <summary>True when the saved location is grouped somewhere under the entry.</summary>
        public static bool ContainsSavedLocation(SpecificLocationChoice? choice, IConnectionTarget? savedTarget) =>
            choice != null && savedTarget != null
            && choice.Children.Any(child => IsSaved(child, savedTarget) || ContainsSavedLocation(child, savedTarget));
    }
}

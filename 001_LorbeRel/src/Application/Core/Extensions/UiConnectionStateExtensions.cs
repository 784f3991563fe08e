using LorbeRel.Core.Models.UiStates;

namespace LorbeRel.Application.Core.Extensions;

public static class UiConnectionStateExtensions
{
    /// <summary>
    /// The kind of connection that was asked for, which names the servers' category in the UI.
    /// </summary>
    public static Enum ServerCategory(this UiConnectionState state) => state.ConnectionParameters?.ConnectionType ?? default(LorbeRel.Core.Models.ConnectionType);

    /// <summary>
    /// The connected server's name, or empty when no server is known.
    /// </summary>
    public static string ServerName(this UiConnectionState state) => state.ServerDescription?.ServerConnectRelatedInfo.Name ?? string.Empty;
}

using LorbeRel.Core.Interfaces.Messaging;

namespace LorbeRel.Application.ViewModels.FileSharing.Messages;

/// <summary>
/// Asks the UI to show the files a meshnet device offers.
/// </summary>
public class FileSharingPreviewFiles : IUiEvent
{
    public FileSharingPreviewFiles(string deviceIp, string deviceDisplayName)
    {
        DeviceIp = deviceIp;
        DeviceDisplayName = deviceDisplayName;
    }

    public string DeviceIp { get; }
    public string DeviceDisplayName { get; }
}

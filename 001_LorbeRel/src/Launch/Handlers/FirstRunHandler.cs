using System.IO;
using LorbeRel.Core.Common;
using LorbeRel.Core.Contracts.Interfaces.Startup;
using LorbeRel.Core.Interfaces;
using LorbeRel.Core.Messages.Tray;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Launch.Handlers;

/// <summary>
/// On the app's very first run (no first-run mark in the app data folder yet) shows the shell, so a
/// new user meets the app whatever the start-up settings say, and leaves the mark.
/// </summary>
public class FirstRunHandler : IOnInvokeWithArgs
{
    private const string FirstRunMark = "first-run";

    private readonly IEventFacade _eventFacade;
    private readonly ILogger<FirstRunHandler> _logger;
    private readonly string _markPath;

    public FirstRunHandler(IEventFacade eventFacade, ILogger<FirstRunHandler> logger)
        : this(eventFacade, logger, ApplicationPaths.LocalAppData)
    {
    }

    internal FirstRunHandler(IEventFacade eventFacade, ILogger<FirstRunHandler> logger, string appDataFolder)
    {
        _eventFacade = eventFacade;
        _logger = logger;
        _markPath = Path.Combine(appDataFolder, FirstRunMark);
    }

    public async Task OnInvoke(IStartupArgumentsAccessor startupArgumentsAccessor)
    {
        if (File.Exists(_markPath))
        {
            return;
        }

        Directory.CreateDirectory(Path.GetDirectoryName(_markPath)!);
        await File.WriteAllTextAsync(_markPath, DateTime.UtcNow.ToString("O"));
        _logger.LogInformation("First run of the app");
        await _eventFacade.PublishOnUIThreadAsync(new ShowShell());
    }
}

using System.ServiceModel;
using LorbeRel.Core.Models.HelpDesk;
using LorbeRel.ServiceProxy.HelpDesk;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Application.Services.HelpDesk;

/// <summary>
/// Receives the help desk's callbacks on the app's help desk channel: the outcome of a feedback sent, logged.
/// </summary>
[CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
public class HelpDeskCallback : IHelpDeskCallback
{
    private readonly ILogger<HelpDeskCallback> _logger;

    public HelpDeskCallback(ILogger<HelpDeskCallback> logger)
    {
        _logger = logger;
    }

    public void OnCallback(CallbackArgs args)
    {
        _logger.LogInformation("Feedback sent: {Success}", args.Success);
    }
}

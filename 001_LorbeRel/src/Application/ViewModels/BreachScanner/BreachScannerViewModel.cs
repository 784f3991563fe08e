using BrareVan.LorbeRel.DarkWebMonitor.Contracts;
using Caliburn.Micro;
using LorbeRel.Application.Common;
using LorbeRel.Application.ViewModels.DarkWebMonitor;
using LorbeRel.Core.Interfaces.Shell;
using Microsoft.Extensions.Configuration;

namespace LorbeRel.Application.ViewModels.BreachScanner;

/// <summary>
/// The breach scanner page, the dark web monitor under its older name.
/// </summary>
public class BreachScannerViewModel : LeaksPageViewModel<BreachScannerBreach>
{
    private readonly IBrowser _browser;
    private readonly IConfiguration _configuration;

    public BreachScannerViewModel(IDarkWebMonitor monitor, IBrowser browser, IConfiguration configuration)
        : base(monitor, leak => new BreachScannerBreach { Description = leak })
    {
        BreachScannerTabViewModel = new BreachScannerTabViewModel(this);
        _browser = browser;
        _configuration = configuration;
    }

    public BreachScannerTabViewModel BreachScannerTabViewModel { get; }

    public BindableCollection<BreachScannerBreach> Breaches => Found;

    /// <summary>
    /// Opens the page about the breach scanner (the "BreachScannerPageUrl" setting).
    /// </summary>
    public Task OpenMoreAboutPage() => _browser.Open(_configuration.PageAddress("BreachScannerPageUrl", "breach-scanner"));
}

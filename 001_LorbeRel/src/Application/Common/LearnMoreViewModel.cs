using Caliburn.Micro;
using LorbeRel.Core.Interfaces.Shell;
using Microsoft.Extensions.Configuration;

namespace LorbeRel.Application.Common;

/// <summary>
/// A page whose LearnMore button opens the feature's page in the browser.
/// </summary>
public abstract class LearnMoreViewModel : Screen
{
    private readonly IBrowser _browser;
    private readonly string _address;

    protected LearnMoreViewModel(IBrowser browser, string address)
    {
        _browser = browser;
        _address = address;
    }

    public Task LearnMore() => _browser.Open(_address);
}

public static class PageAddressExtensions
{
    /// <summary>
    /// The address of one of the app's pages: the setting <paramref name="key"/>, else <paramref name="path"/> on this
    /// machine.
    /// </summary>
    public static string PageAddress(this IConfiguration configuration, string key, string path) =>
        configuration[key] ?? $"http://localhost:47700/{path}";
}

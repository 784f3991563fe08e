/*
 * Completes a browser login that returns through a "login" deep link. Handle skips the link when a
 * user is already logged in or when it equals the last URI finished by HandleDone. Otherwise it
 * dispatches on the status parameter to branches that publish analytics events. On done, the
 * exchange token is stored, authentication is resolved and the default startup flow runs. Any
 * exception is logged and sent to crash reporting with a desensitized link.
 */
using BrareVan.Communication.InProcess;
using BrareVan.LorbeRel.Security.Contracts.Authentication;
using BrareVan.LorbeRel.Security.Contracts.Models.Users;
using BrareVan.LorbeRel.Shell.Abstractions.Startup;
using BrareVan.LorbeRel.Security.Messages.Login;
using LorbeRel.Core.Errors;
using LorbeRel.Core.Interfaces.ErrorHandling;
using LorbeRel.Core.Models.Notifications.Login;
using LorbeRel.Infrastructure.Browser;
using LorbeRel.Launch.Extensions;
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace LorbeRel.Launch.DeepLink.Handlers;

public class LoginDeepLinkActionHandler : IDeepLinkActionHandler
{
    private readonly ILogger<DeepLinkHandler> _log;
    private readonly ICurrentUser _currentUser;
    private readonly IEventFacade _eventFacade;
    private readonly IRequireExchangeToken _requireExchangeToken;
    private readonly ICrashReporting _crashReporting;
    private readonly IBrowserInfoProvider _browserChecker;
    private readonly IAuthentificationResolver _authentificationResolver;
    private readonly IStartupViewProcessor _startupViewProcessor;
    /// <summary>
    /// This is set only at the end of HandleDone. A URI counts as a repeat only after a done link
    /// got past token storage and authentication resolution without throwing. Error, empty and
    /// unknown links are never recorded.
    /// </summary>
    private Uri _lastProcessedUri;


    public bool FocusMainWindow => true;

    /// <summary>
    /// This is false because the link is processed only while no user is logged in, as
    /// ValidateProcessDeeplinkAction requires.
    /// </summary>
    public bool RequireLogin => false;

    public LoginDeepLinkActionHandler(
        ICurrentUser currentUser,
        IEventFacade eventFacade,
        IRequireExchangeToken requireExchangeToken,
        ICrashReporting crashReporting,
        IBrowserInfoProvider browserChecker,
        IAuthentificationResolver authentificationResolver,
        IStartupViewProcessor startupViewProcessor,
        ILogger<DeepLinkHandler> log)
    {
        _currentUser = currentUser;
        _eventFacade = eventFacade;
        _requireExchangeToken = requireExchangeToken;
        _crashReporting = crashReporting;
        _browserChecker = browserChecker;
        _authentificationResolver = authentificationResolver;
        _startupViewProcessor = startupViewProcessor;
        _log = log;
    }

    public bool CanHandle(DeepLinkAction deepLinkAction) => deepLinkAction.Action == "login";

    public async Task Handle(DeepLinkAction deepLinkAction)
    {
        // The action is parsed before the try block. A missing or unrecognized action yields the
        // enum's default value instead of an exception, and that value is passed to the branch
        // handlers.
        var loginAction = ParseLoginAction(deepLinkAction);

        try
        {
            _log.LogInformation("Came back from web via deeplink call.");

            var deepLinkValidationResult = ValidateProcessDeeplinkAction(deepLinkAction);
            if (deepLinkValidationResult != LoginProcessValidationResult.CanProcess)
            {
                SendProcessingSkippedUrlExpiredAnalytics(deepLinkValidationResult, loginAction);
                return;
            }

            switch (deepLinkAction.GetParam("status"))
            {
                case "done":
                    await HandleDone(deepLinkAction, loginAction);
                    break;
                case "error":
                    await HandleError(deepLinkAction, loginAction);
                    break;
                case "" or null:
                    await HandleEmpty(deepLinkAction, loginAction);
                    break;
                default:
                    await HandleUnknown(deepLinkAction, loginAction);
                    break;
            }
        }
        catch (Exception e)
        {
            _log.LogError(e, "Exception while trying to handle deep link");
            await _crashReporting.SendException(new DeepLinkException(e.Message, deepLinkAction.DeepLinkUri.DesensitizeLink(), _browserChecker.GetDefaultBrowser()));
        }
    }

    private LoginProcessValidationResult ValidateProcessDeeplinkAction(DeepLinkAction deepLinkAction)
    {
        // This check runs first, so a logged-in user yields UserIsLoggedIn even for a URI that was
        // already processed.
        if (_currentUser.IsLoggedIn())
        {
            return LoginProcessValidationResult.UserIsLoggedIn;
        }

        // A second delivery of a URI equal to the last one finished by HandleDone returns
        // UriExpired. A null field means no link has been finished yet.
        if (_lastProcessedUri != null && _lastProcessedUri.Equals(deepLinkAction.DeepLinkUri))
        {
            return LoginProcessValidationResult.UriExpired;
        }

        return LoginProcessValidationResult.CanProcess;
    }

    private async Task HandleUnknown(DeepLinkAction deepLinkAction, LoginAction loginAction)
    {
        var defaultBrowser = _browserChecker.GetDefaultBrowser();
        var desensitizedDeepLink = deepLinkAction.DeepLinkUri.DesensitizeLink();

        _log.LogError("Unknown status received with deep link. DeepLink: {desensitizedDeepLink} Browser: {defaultBrowser}.", desensitizedDeepLink, defaultBrowser);
        _eventFacade.PublishAndForget(new DeepLinkLoginErrorOccurred("unknown"));
        _eventFacade.PublishAndForget(new AccountAuthenticationFailure(loginAction));
        // Unlike HandleError, an unknown status is also sent to crash reporting, with the
        // desensitized link and the default browser.
        await _crashReporting.SendException(new DeepLinkException("Unknown error", desensitizedDeepLink, defaultBrowser));
    }

    private Task HandleError(DeepLinkAction deepLinkAction, LoginAction loginAction)
    {
        var code = deepLinkAction.GetParam("code");

        _log.LogError("Error status received with deep link. Code: {code}", code);
        _eventFacade.PublishAndForget(new DeepLinkLoginErrorOccurred(code));
        _eventFacade.PublishAndForget(new AccountAuthenticationFailure(loginAction));

        return Task.CompletedTask;
    }

    private Task HandleEmpty(DeepLinkAction deepLinkAction, LoginAction loginAction)
    {
        var defaultBrowser = _browserChecker.GetDefaultBrowser();
        var desensitizedDeepLink = deepLinkAction.DeepLinkUri.DesensitizeLink();

        _log.LogError("Empty or null status received with deep link. DeepLink: {desensitizedDeepLink} Browser: {defaultBrowser}.", desensitizedDeepLink, defaultBrowser);
        _eventFacade.PublishAndForget(new DeepLinkLoginErrorOccurred("empty"));
        _eventFacade.PublishAndForget(new DeepLinkStatusEmptyOrNull(loginAction));

        return Task.CompletedTask;
    }

    private async Task HandleDone(DeepLinkAction deepLinkAction, LoginAction loginAction)
    {
        await _eventFacade.PublishAsync(new DeepLinkLoginActionReturned(loginAction));

        // If storing the token throws, the rest of this method is skipped, including the update of
        // _lastProcessedUri, and the exception reaches Handle's catch.
        SetExchangeToken(deepLinkAction);

        // On success the default startup flow runs. On failure only an analytics event and a log
        // entry are produced, and no retry is attempted.
        if ((await _authentificationResolver.ResolveAuthentication()).Success)
        {
            await _startupViewProcessor.Execute(StartupFlow.Default);
        }
        else
        {
            _eventFacade.PublishAndForget(new ExchangeTokenResolutionFailure(ParseLoginAction(deepLinkAction)));
            _log.LogError("Failed to resolve exchange token");
        }

        // The URI is recorded whether or not authentication succeeded, so a failed done link
        // cannot be processed again by sending the same URI.
        _lastProcessedUri = deepLinkAction.DeepLinkUri;
    }

    private void SetExchangeToken(DeepLinkAction deepLinkAction)
    {
        var loginAction = ParseLoginAction(deepLinkAction);

        try
        {
            // A null or empty token is not an error here. Only an analytics event is published,
            // and HandleDone goes on to resolve authentication.
            var exchangeToken = deepLinkAction.GetParam("exchange_token");

            if (!string.IsNullOrEmpty(exchangeToken))
            {
                _requireExchangeToken.SetExchangeToken(exchangeToken);
            }
            else
            {
                _eventFacade.PublishAndForget(new ExchangeTokenNullOrEmpty(loginAction));
            }
        }
        catch
        {
            _eventFacade.PublishAndForget(new ExchangeTokenSetError(loginAction));
            throw;
        }
    }

    private LoginAction ParseLoginAction(DeepLinkAction deepLinkAction)
    {
        // The return value is ignored. TryParse matches names case-insensitively and leaves action
        // at the enum's default when the parameter does not parse.
        Enum.TryParse(deepLinkAction.GetParam("action"), true, out LoginAction action);
        return action;
    }

    private void SendProcessingSkippedUrlExpiredAnalytics(LoginProcessValidationResult deepLinkCheckResult,
        LoginAction loginAction)
    {
        // UserIsLoggedIn results are dropped here, so only an expired URI is reported.
        if (deepLinkCheckResult != LoginProcessValidationResult.UriExpired)
        {
            return;
        }

        _eventFacade.PublishAndForget(new DeepLinkUrlExpiredIssue(loginAction));
    }
}

/*
 * Eleven phases of the login deep-link flow. Values are implicit and count up from zero, so
 * inserting a member renumbers every member after it.
 */
namespace LorbeRel.Launch.DeepLink.Handlers;

internal enum LoginActionPhase
{
    ReturnFromBrowser,
    ProcessingSkipped,
    DeepLinkException,
    DeepLinkSuccess,
    SetNewToken,
    SetEmptyToken,
    TokenSetException,
    ExchangeTokenResolvedAttempt,
    DeepLinkFailureUnknown,
    DeepLinkFailure,
    ExchangeTokenResolutionFailed
}

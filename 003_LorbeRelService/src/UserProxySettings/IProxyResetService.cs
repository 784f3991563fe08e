/*
 * Declares a reset of proxy settings left from an earlier session; the service calls it at start.
 */
namespace LorbeRel.Service.UserProxySettings
{
  public interface IProxyResetService
  {
    void ResetProxyFromPreviousSession(bool shouldRetryWithExceptionSending);
  }
}

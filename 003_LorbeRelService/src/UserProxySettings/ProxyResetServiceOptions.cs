/*
 * Retry settings for ProxyResetService: the retry count and the base delay step.
 */
using System;

namespace LorbeRel.Service.UserProxySettings
{
  public class ProxyResetServiceOptions
  {
    public int RetryCount { get; set; }

    public TimeSpan RetryTimeout  { get; set; }
  }
}

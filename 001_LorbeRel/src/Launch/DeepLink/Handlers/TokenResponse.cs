/*
 * Holds a token reply deserialized by System.Text.Json from snake_case keys. Token and RenewToken
 * stay null when absent.
 */
using System;
using System.Text.Json.Serialization;

namespace LorbeRel.Launch.DeepLink.Handlers;
internal class TokenResponse
{
    [JsonPropertyName("user_id")]
    public int UserId { get; set; }
    [JsonPropertyName("expires_at")]
    public DateTimeOffset ExpiresAt { get; set; }
    [JsonPropertyName("token")]
    public string Token { get; set; }
    [JsonPropertyName("renew_token")]
    public string RenewToken { get; set; }
}

using System.Security.Cryptography;
using System.Text;

namespace LorbeRel.Core.Common;

/// <summary>
/// Names per-user files without putting the user's name in them.
/// </summary>
public static class UserNameProvider
{
    public static string UserNameHash { get; } = Convert.ToHexString(
        SHA256.HashData(Encoding.UTF8.GetBytes(Environment.UserName.ToLowerInvariant())));
}

/*
 * Kinds of browser login flow; Login is the default value.
 */
namespace LorbeRel.Core.Models.Notifications.Login;

public enum LoginAction
{
    Login,
    Signup
}

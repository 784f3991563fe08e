/*
 * Sources of a connect request; App is the default value.
 */
namespace LorbeRel.Core.Models.Analytics;

public enum ConnectOrigin
{
    App,
    AppQuickConnect,
    Jumplist,
    JumplistQuickConnect
}

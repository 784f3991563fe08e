/*
 * Checks how StartupArgumentsManager keeps arguments across two launches, and checks
 * StartupArgsParser's validity rule and help text. A Windows-style executable path is passed as
 * the first argument.
 */
using LorbeRel.Launch;
using LorbeRel.Launch.StartupArguments;
using Xunit;

namespace LorbeRel.Tests.App;

public class StartupArgsTests
{
    private const string Exe = @"C:\Program Files\LorbeRel\LorbeRel.exe";

    [Fact]
    public void ALaterLaunchsArgumentsReplaceTheFirstWhoseRestartFlagStays()
    {
        var manager = new StartupArgumentsManager(new StartupArgsParser());

        manager.Initialize(new[] { Exe, "--rr" });
        // The first launch sets the restart flag --rr and the second asks to connect with -c.
        // IsRestarted stays true, Arguments holds the second launch's connect, and
        // InitialLaunchArguments keeps the first launch, which has no connect.
        manager.Initialize(new[] { Exe, "-c" });

        Assert.True(manager.IsRestarted);
        Assert.True(manager.Arguments.Connect);
        Assert.False(manager.InitialLaunchArguments.Connect);
    }

    [Fact]
    public void TheConsoleHelpListsTheCommandsAndAGroupWithoutConnectIsNotUnderstood()
    {
        // A group given with -g but no -c is invalid, and adding -c makes the same group valid.
        Assert.True(new StartupArgsParser().Parse(Exe, "-g", "Germany").IsArgumentsInvalid());
        Assert.False(new StartupArgsParser().Parse(Exe, "-c", "-g", "Germany").IsArgumentsInvalid());
        Assert.Contains("--disconnect", StartupArgsParser.GetHelpText(new[] { "--help" }));
    }
}

using System.IO;
using LorbeRel.DiagnosticsTool.Logic.Diagnostics;
using Xunit;

namespace LorbeRel.Tests.DiagnosticsTool
{
    public class AppResetTests
    {
        [Fact]
        public void ClearData_removes_the_app_data_but_keeps_the_logs()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(folder, "logs"));
            File.WriteAllText(Path.Combine(folder, "logs", "app.log"), "log");
            Directory.CreateDirectory(Path.Combine(folder, "Settings"));
            File.WriteAllText(Path.Combine(folder, "Settings", "user.config"), "x");
            File.WriteAllText(Path.Combine(folder, "state.json"), "{}");

            new AppReset().ClearData(folder);

            Assert.Equal(new[] { Path.Combine(folder, "logs") }, Directory.GetFileSystemEntries(folder));
            Assert.True(File.Exists(Path.Combine(folder, "logs", "app.log")));
        }
    }
}

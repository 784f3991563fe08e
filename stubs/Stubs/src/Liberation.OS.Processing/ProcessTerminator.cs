// Stand-in for the Liberation OS library (Liberation.OS.Processing.ProcessTerminator): ends processes by name.
using System;
using System.Diagnostics;
using System.IO;

namespace Liberation.OS.Processing
{
    public class ProcessTerminator
    {
        public int Terminate(string processName)
        {
            var name = Path.GetFileNameWithoutExtension(processName ?? string.Empty);
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }

            var killed = 0;
            foreach (var process in Process.GetProcessesByName(name))
            {
                try
                {
                    process.Kill();
                    killed++;
                }
                catch (InvalidOperationException)
                {
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
                finally
                {
                    process.Dispose();
                }
            }

            return killed;
        }

        public int Terminate(AppInfo app)
        {
            return Terminate(string.IsNullOrEmpty(app.Path) ? app.Name : app.Path);
        }
    }
}

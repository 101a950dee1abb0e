using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Starts a program built beside the tests under Mono and collects its output and exit code.
    /// </summary>
    static class Run
    {
        public static int Program(string exe, string arguments, out string output, params string[] environment)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + " " + arguments);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            for (int i = 0; i < environment.Length; i += 2)
                psi.EnvironmentVariables[environment[i]] = environment[i + 1];
            using (Process p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }
    }
}

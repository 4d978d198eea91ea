/*
 * Tests the program end to end: each test copies its dll and runtime config, plus generated shell
 * scripts, into a new temporary folder, runs it there with dotnet, and compares the exit code and
 * standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class ProgramTests
{
    // Runs the built program alone in a fresh folder beside the given scripts, as a user would.
    static (int, string) Run(params (string Name, string Body)[] scripts)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        foreach (string file in new[] { "EncripterCall.dll", "EncripterCall.runtimeconfig.json" })
            File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(dir, file));
        foreach (var (name, body) in scripts)
        {
            File.WriteAllText(Path.Combine(dir, name), "#!/bin/sh\n" + body + "\n");
            // With only read and execute bits set, the script can be started directly through its
            // shebang line.
            File.SetUnixFileMode(Path.Combine(dir, name), UnixFileMode.UserRead | UnixFileMode.UserExecute);
        }
        var process = Process.Start(new ProcessStartInfo("dotnet", "EncripterCall.dll") { WorkingDirectory = dir, RedirectStandardOutput = true });
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output);
    }

    [Fact]
    public void RunsTheScriptAndReturnsItsExitCode() =>
        Assert.Equal((7, "cifrado\nTermino el proceso\n"), Run(("encriptacion.bat", "echo cifrado; exit 7"), ("otro.sh", "echo otro")));

    [Fact]
    public void WithoutTheScriptExitsZeroSilently() => Assert.Equal((0, ""), Run());
}

// Stand-in for the desktop automation library that the cmdlets call (see README.md): the
// clipboard, real processes started as the current user, the admin check and the session's end.
using System.ComponentModel;
using System.Diagnostics;

namespace AutoIt.Com;

public static partial class AU3
{
    private static string clip;

    public static string ClipGet() => Locked(() => clip);

    public static int ClipPut(string text) => Locked(() => Done(() => clip = text));

    public static int Run(string program, string dir, int showFlag) => Start(program, dir, process => process.Id);

    public static int RunWait(string program, string dir, int showFlag) => Start(program, dir, ExitCode);

    /// <summary>The stand-in cannot switch accounts: a known account runs the program as the current user.</summary>
    public static int RunAs(string user, string domain, string password, int logonFlag, string program, string dir, int showFlag) =>
        IsAccount(user, domain, password) ? Start(program, dir, process => process.Id) : Locked(() => Fail(0));

    public static int RunAsWait(string user, string domain, string password, int logonFlag, string program, string dir, int showFlag) =>
        IsAccount(user, domain, password) ? Start(program, dir, ExitCode) : Locked(() => Fail(0));

    public static int IsAdmin() => Locked(() => Environment.IsPrivilegedProcess ? 1 : 0);

    /// <summary>The desktop's session ends: every window closes.</summary>
    public static int Shutdown(int flags) => Locked(() =>
    {
        windows.Clear();
        PassOnActive();
        return 1;
    });

    private static bool IsAccount(string user, string domain, string password) => Locked(() => accounts.Any(account =>
        account.User.Equals(user, StringComparison.OrdinalIgnoreCase)
        && account.Domain.Equals(domain, StringComparison.OrdinalIgnoreCase)
        && account.Password == password));

    private static int ExitCode(Process process)
    {
        process.WaitForExit();
        return process.ExitCode;
    }

    /// <summary>
    /// Starts the program line, split at its first space into file and arguments (a quoted file
    /// keeps its spaces), in dir unless that is "". The lock is not held while the process runs.
    /// </summary>
    private static int Start(string program, string dir, Func<Process, int> result)
    {
        int split = program.StartsWith('"') ? program.IndexOf('"', 1) + 1 : program.IndexOf(' ');
        split = split > 0 ? split : program.Length;
        var start = new ProcessStartInfo(program[..split].Trim('"'), program[split..].TrimStart())
        {
            UseShellExecute = false,
            WorkingDirectory = dir,
        };
        Process process;
        try
        {
            process = Process.Start(start);
        }
        catch (Exception e) when (e is Win32Exception or InvalidOperationException)
        {
            return Locked(() => Fail(0));
        }
        using (process)
        {
            int value = result(process);
            return Locked(() => value);
        }
    }
}

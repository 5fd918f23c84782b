/*
 * Checks the clipboard, process, account and shutdown cmdlets. The Run cmdlets start real
 * processes through sh and sleep, writing the process ID or, in the Wait forms, the exit code, and
 * a program that cannot start writes 0 with error code 1.
 */
using System.Management.Automation;
using Xunit;

namespace AU3.PowerShell.Tests;

public class SystemTests : HostedTest
{
    [Fact]
    public void Clipboard()
    {
        // Initialize-AU3 empties the clipboard again.
        Assert.Equal(new object[] { "", 1, "abc", 1, "" },
            Values("Get-AU3Clip; Set-AU3Clip abc; Get-AU3Clip; 'x' | Set-AU3Clip; Initialize-AU3; Get-AU3Clip"));
    }

    [Fact]
    public void RunStartsARealProcess()
    {
        var id = (int)Values("Invoke-AU3Run 'sleep 1'")[0];
        Assert.Equal("sleep", System.Diagnostics.Process.GetProcessById(id).ProcessName);
    }

    [Fact]
    public void RunWaitReturnsTheExitCodeAndRunsInDir()
    {
        // Single quotes keep $PWD for sh to expand, so the test exits 0 only in /tmp.
        Assert.Equal(new object[] { 3, 0, 1 },
            Values(@"Invoke-AU3RunWait 'sh -c ""exit 3""'; Invoke-AU3RunWait 'sh -c ""test $PWD = /tmp""' /tmp; Invoke-AU3RunWait 'sh -c ""test $PWD = /tmp""'"));
    }

    [Fact]
    public void ProgramThatCannotStartFails()
    {
        Assert.Equal(new object[] { 0, 1, 0, 1, 0, 1 },
            Values(@"Invoke-AU3Run no-such-program; Get-AU3ErrorCode; Invoke-AU3RunWait 'sh -c ""exit 0""' /no/such/dir; Get-AU3ErrorCode
                Invoke-AU3RunAs tester WORKGROUP Secret1 1 '""no such program"" -x'; Get-AU3ErrorCode"));
        // An empty program writes an error, which Run turns into a RuntimeException.
        Assert.Throws<RuntimeException>(() => Run("Invoke-AU3Run ''"));
    }

    [Fact]
    public void RunAsChecksTheAccount()
    {
        // User and domain match in any case, but a wrong password, another domain, or the password
        // in lower case gives 0.
        Assert.Equal(new object[] { 4, 0, 0, 1, 0, 0 },
            Values(@"Invoke-AU3RunAsWait TESTER workgroup Secret1 1 'sh -c ""exit 4""'; Get-AU3ErrorCode
                Invoke-AU3RunAsWait tester WORKGROUP wrong 1 'sh -c ""exit 4""'; Get-AU3ErrorCode; Invoke-AU3RunAs tester OTHER Secret1 1 'sleep 1'
                Invoke-AU3RunAsWait tester WORKGROUP secret1 1 'true'"));
        var id = (int)Values("Invoke-AU3RunAs tester WORKGROUP Secret1 -Program 'sleep 1'")[0];
        Assert.Equal("sleep", System.Diagnostics.Process.GetProcessById(id).ProcessName);
    }

    [Fact]
    public void IsAdminAsksTheProcess()
    {
        Assert.Equal(new object[] { Environment.IsPrivilegedProcess }, Values("Assert-AU3IsAdmin"));
    }

    [Fact]
    public void ShutdownClosesEveryWindow()
    {
        // With every window closed no window is active, so '' finds no title and sets error 1.
        Assert.Equal(new object[] { 1, false, "", 1 }, Values("Invoke-AU3Shutdown 0; Assert-AU3WinExists Calc; Get-AU3WinTitle ''; Get-AU3ErrorCode"));
    }
}

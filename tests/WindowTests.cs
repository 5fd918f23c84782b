/*
 * Checks the window cmdlets on the sample desktop, where Notepad is active, Calc has handle
 * 0x20000, and both Notepad and Paint have titles starting Untitled. Titles match by prefix unless
 * WinTitleMatchMode says otherwise, an empty title names the active window, and the text narrows
 * the match. Cmdlets that act write 1 or 0, with error code 1 after a failure.
 */
using System.Drawing;
using Xunit;

namespace AU3.PowerShell.Tests;

public class WindowTests : HostedTest
{
    [Fact]
    public void AssertWinActiveAndExists()
    {
        Assert.Equal(new object[] { true, false }, Values("Assert-AU3WinActive Untitled; Assert-AU3WinActive (Get-AU3WinHandle Calc)"));
        Assert.Equal(new object[] { true, false }, Values("Assert-AU3WinExists Calc; Assert-AU3WinExists ([IntPtr]0x50000)"));
    }

    [Fact]
    public void CloseWinPassesTheActiveWindowOn()
    {
        // The first close takes Notepad, so the handle lookup then finds Paint; with both gone,
        // Calculator is active.
        Assert.Equal(new object[] { 1, 1, false, "Calculator" },
            Values("Close-AU3Win Untitled; Close-AU3Win (Get-AU3WinHandle Untitled) -Force; Assert-AU3WinExists Untitled; Get-AU3WinTitle ''"));
    }

    [Fact]
    public void ErrorCodeTellsOfTheLastCall()
    {
        // A successful call sets the error code back to 0.
        Assert.Equal(new object[] { "", 1, "Calculator", 0 },
            Values("Get-AU3WinTitle Nothing; Get-AU3ErrorCode; Get-AU3WinTitle Calc; Get-AU3ErrorCode"));
    }

    [Fact]
    public void GetWinPosSizeAndProcess()
    {
        Assert.Equal(new object[] { new Rectangle(800, 100, 320, 400), new Rectangle(800, 100, 320, 400) },
            Values("Get-AU3WinPos Calc; Get-AU3WinHandle Calc | Get-AU3WinPos"));
        Assert.Equal(new object[] { new Size(320, 400), new Size(320, 400) },
            Values("Get-AU3WinClientSize Calc; Get-AU3WinClientSize (Get-AU3WinHandle Calc)"));
        Assert.Equal(new object[] { 1002, 1002 }, Values("Get-AU3WinProcess Calc; Get-AU3WinProcess (Get-AU3WinHandle Calc)"));
    }

    [Fact]
    public void GetWinHandle()
    {
        // -AsText writes 0x and 16 hex digits.
        Assert.Equal(new object[] { (nint)0x20000, "0x0000000000020000" },
            Values("Get-AU3WinHandle Calc; Get-AU3WinHandle Calc -AsText"));
    }

    [Fact]
    public void GetWinTitleAndText()
    {
        Assert.Equal(new object[] { "Untitled - Notepad", "Calculator", "Untitled - Notepad" },
            Values("Get-AU3WinTitle ''; Get-AU3WinTitle (Get-AU3WinHandle Calc); Get-AU3WinTitle Untitled"));
        Assert.Equal(new object[] { "0\n&OK\nScientific\n", "0\n&OK\nScientific\n" },
            Values("Get-AU3WinText Calc; Get-AU3WinText (Get-AU3WinHandle Calc)"));
    }

    [Fact]
    public void TextNarrowsTheTitleMatch()
    {
        // An empty title picks the active Notepad, whose text lacks Scientific, so nothing
        // matches.
        Assert.Equal(new object[] { "Calculator", "", "" },
            Values("Get-AU3WinTitle C Scientific; Get-AU3WinTitle C Nothing; Get-AU3WinTitle '' Scientific"));
    }

    [Fact]
    public void SetOptionSwitchesTheTitleMatchMode()
    {
        // Set-AU3Option writes the value it replaces, starting from the prefix mode 1; mode 2
        // matches anywhere in the title, 3 the whole title, and -3 the whole title in any case.
        Assert.Equal(new object[] { 1, "Untitled - Paint", 2, "", "Calculator", 3, "Calculator", 0 },
            Values(@"Set-AU3Option WinTitleMatchMode 2; Get-AU3WinTitle Paint
                Set-AU3Option WinTitleMatchMode 3; Get-AU3WinTitle Calc; Get-AU3WinTitle Calculator
                Set-AU3Option WinTitleMatchMode -3; Get-AU3WinTitle CALCULATOR; Get-AU3ErrorCode"));
        // An unknown option writes 0 and sets error 1.
        Assert.Equal(new object[] { 0, 1 }, Values("Set-AU3Option NoSuchOption 1; Get-AU3ErrorCode"));
    }

    [Fact]
    public void InitializeReloadsTheDesktopAndOptions()
    {
        // Both the closed Calc and mode 3 are undone.
        Assert.Equal(new object[] { "Calculator" },
            Values("Close-AU3Win Calc | Out-Null; Set-AU3Option WinTitleMatchMode 3 | Out-Null; Initialize-AU3; Get-AU3WinTitle Calc"));
    }

    [Fact]
    public void MoveWinKeepsAnUnsetSize()
    {
        // Leaving out the size keeps 320 by 400, and giving only a width keeps the height.
        Assert.Equal(new object[] { 1, new Rectangle(10, 20, 320, 400), 1, new Rectangle(5, 6, 7, 400) },
            Values("Move-AU3Win Calc '' 10 20; Get-AU3WinPos Calc; Move-AU3Win (Get-AU3WinHandle Calc) 5 6 7; Get-AU3WinPos Calc"));
    }

    [Fact]
    public void SetWinOnTopPutsTheWindowFirst()
    {
        // An on-top window comes first among matches, so Untitled finds Paint until Paint leaves
        // the top and Notepad is activated.
        Assert.Equal(new object[] { 1, "Untitled - Paint", 1, "Untitled - Paint", 1, 1, "Untitled - Notepad" },
            Values(@"Set-AU3WinOnTop 'Untitled - Paint' '' 1; Get-AU3WinTitle Untitled
                Show-AU3WinActivate Untitled; Get-AU3WinTitle Untitled
                Set-AU3WinOnTop (Get-AU3WinHandle 'Untitled - Paint') 0; Show-AU3WinActivate 'Untitled - N'; Get-AU3WinTitle Untitled"));
    }

    [Fact]
    public void SetWinStateChangesTheState()
    {
        // The state adds 1 exists, 2 visible, 4 enabled, 8 active, 16 minimized and 32 maximized:
        // 23 is a minimized Calc no longer active, 7 restored but not active, 39 maximized, and 35
        // after 65 lacks the enabled 4; 8 is refused.
        Assert.Equal(new object[] { 1, 1, 23, 1, 7, 1, 39, 1, 35, 0, 1 },
            Values(@"Show-AU3WinActivate Calc; Set-AU3WinState Calc '' 6; Get-AU3WinState Calc
                Set-AU3WinState (Get-AU3WinHandle Calc) 9; Get-AU3WinState (Get-AU3WinHandle Calc)
                Set-AU3WinState Calc '' 3; Get-AU3WinState Calc
                Set-AU3WinState Calc '' 65; Get-AU3WinState Calc
                Set-AU3WinState Calc '' 8; Get-AU3ErrorCode"));
    }

    [Fact]
    public void HidingTheActiveWindowPassesItOn()
    {
        // Hiding Notepad leaves it at 5, neither visible nor active, and Calc becomes active at
        // 15.
        Assert.Equal(new object[] { 1, 5, 15 }, Values("Set-AU3WinState Untitled '' 0; Get-AU3WinState Untitled; Get-AU3WinState Calc"));
    }

    [Fact]
    public void SetWinTitle()
    {
        Assert.Equal(new object[] { 1, 1, "Abacus" },
            Values("Set-AU3WinTitle Calc '' Counter; Set-AU3WinTitle (Get-AU3WinHandle Counter) Abacus; Get-AU3WinTitle A"));
    }

    [Fact]
    public void SetWinTransTakesZeroTo255()
    {
        // 256 lies past the range and fails.
        Assert.Equal(new object[] { 1, 1, 0, 1 },
            Values("Set-AU3WinTrans Calc '' 128; Set-AU3WinTrans (Get-AU3WinHandle Calc) 255; Set-AU3WinTrans Calc '' 256; Get-AU3ErrorCode"));
    }

    [Fact]
    public void ShowWinActivateRestoresAndRaises()
    {
        // Activating a minimized Calc restores it, giving 15.
        Assert.Equal(new object[] { 1, 15, 1, "Calculator" },
            Values("Set-AU3WinState Calc '' 6 | Out-Null; Show-AU3WinActivate Calc; Get-AU3WinState Calc; Show-AU3WinActivate (Get-AU3WinHandle Calc); Get-AU3WinTitle ''"));
    }

    [Fact]
    public void MinimizeAllAndUndo()
    {
        // Paint was minimized before, so the undo leaves it so; no window is active after.
        Assert.Equal(new object[] { 23, 7, 23 },
            Values(@"Set-AU3WinState 'Untitled - P' '' 6 | Out-Null; Show-AU3WinMinimizeAll; Get-AU3WinState Calc
                Show-AU3WinMinimizeAllUndo; Get-AU3WinState Calc; Get-AU3WinState 'Untitled - P'"));
    }

    [Fact]
    public void WaitWinAndWaitWinActive()
    {
        Assert.Equal(new object[] { 1, 1, 1, 1 },
            Values("Wait-AU3Win Calc; Wait-AU3Win (Get-AU3WinHandle Calc) 1; Wait-AU3WinActive Untitled '' 1; Wait-AU3WinActive (Get-AU3WinHandle Untitled)"));
    }

    [Fact]
    public void WaitWinNotActive()
    {
        // Calc is not active at the start, so both waits end at once.
        Assert.Equal(new object[] { 1, 1 },
            Values("Wait-AU3WinNotActive Calc; Wait-AU3WinNotActive (Get-AU3WinHandle Calc) 1"));
    }

    [Fact]
    public void WaitsTimeOutWithError()
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        // Each of the four waits times out after 1 second with 0, so the script takes at least 4
        // seconds; only the first error code is read.
        Assert.Equal(new object[] { 0, 1, 0, 0, 0 },
            Values("Wait-AU3Win Nothing '' 1; Get-AU3ErrorCode; Wait-AU3WinActive Calc '' 1; Wait-AU3WinNotActive Untitled '' 1; Wait-AU3WinClose Calc '' 1"));
        Assert.InRange(clock.Elapsed.TotalSeconds, 4, 8);
    }

    [Fact]
    public void WaitWinCloseEndsWhenAnotherRunspaceClosesTheWindow()
    {
        // Both runspaces share the process's one desktop; the other closes Calc after half a
        // second while this one waits with no timeout on the handle found before.
        using var other = Open();
        var closer = Task.Run(() =>
        {
            Thread.Sleep(500);
            Run("Close-AU3Win Calc", other);
        });
        // The second wait returns 1 since Calc is already gone.
        Assert.Equal(new object[] { 1, 1 }, Values("Set-AU3Option WinWaitDelay 50 | Out-Null; Wait-AU3WinClose (Get-AU3WinHandle Calc); Wait-AU3WinClose Calc"));
        // Wait passes on any error the other runspace raised.
        closer.Wait();
    }
}

/*
 * Checks the control cmdlets on Calc and Notepad, with windows named by title and text or by
 * handle, and controls by ID, ClassNN, text or handle. Cmdlets that act write 1 or 0, and after a
 * 0 Get-AU3ErrorCode reads 1.
 */
using System.Drawing;
using Xunit;

namespace AU3.PowerShell.Tests;

public class ControlTests : HostedTest
{
    private const string Handles = "$w = Get-AU3WinHandle Calc; $c = Get-AU3ControlHandle $w Button1; ";

    [Fact]
    public void DisabledControlRefusesClicksAndKeys()
    {
        // A disabled control refuses clicks and keys with 0 and error 1, and the same calls
        // succeed once it is enabled again.
        Assert.Equal(new object[] { 1, 0, 1, 0, 1, 1, 1, 1, 1, 0, 1, 1 },
            Values(Handles + @"Disable-AU3Control Calc '' Button1; Invoke-AU3ControlClick $w $c; Get-AU3ErrorCode
                Send-AU3ControlKey Calc '' Button1 x; Get-AU3ErrorCode
                Enable-AU3Control $w $c; Invoke-AU3ControlClick Calc '' Button1; Send-AU3ControlKey $w $c x
                Disable-AU3Control $w $c; Invoke-AU3ControlClick Calc '' Button1; Enable-AU3Control Calc '' Button1
                Invoke-AU3ControlClick $w $c"));
    }

    [Fact]
    public void HiddenControlLeavesTheWindowTextAndRefusesClicksAndKeys()
    {
        // While Edit1 is hidden its text 0 drops out of the window text, and showing it by name or
        // by handle brings the text back.
        Assert.Equal(new object[] { 1, "&OK\nScientific\n", 0, 0, 1, "0\n&OK\nScientific\n", 1, 1, "0\n&OK\nScientific\n" },
            Values(@"$w = Get-AU3WinHandle Calc; $c = Get-AU3ControlHandle $w Edit1; Hide-AU3Control $w $c; Get-AU3WinText Calc
                Invoke-AU3ControlClick Calc '' Edit1; Send-AU3ControlKey Calc '' Edit1 x
                Show-AU3Control Calc '' Edit1; Get-AU3WinText Calc
                Hide-AU3Control Calc '' Edit1; Show-AU3Control $w $c; Get-AU3WinText Calc"));
    }

    [Fact]
    public void ControlFocus()
    {
        Assert.Equal(new object[] { "Edit1", 1, "ComboBox1", 1, "Button1", "" },
            Values(Handles + @"Get-AU3ControlFocus Calc; Set-AU3ControlFocus Calc '' ComboBox1; Get-AU3ControlFocus $w
                Set-AU3ControlFocus $w $c; Get-AU3ControlFocus Calc; Get-AU3ControlFocus 'Untitled - P'"));
    }

    [Fact]
    public void ControlNamedByIdClassNNTextOrFocus()
    {
        // 150 is Edit1's ID, Button2 the second Button, '&OK' Button1's text, and with no control
        // the focused Edit1 is read; an unknown ID gives an empty string and error 1.
        Assert.Equal(new object[] { "0", "Scientific", "&OK", "0", "", 1 },
            Values(@"Get-AU3ControlText Calc '' 150; Get-AU3ControlText Calc '' Button2; Get-AU3ControlText Calc '' '&OK'
                Get-AU3ControlText Calc; Get-AU3ControlText Calc '' 999; Get-AU3ErrorCode"));
    }

    [Fact]
    public void ControlText()
    {
        Assert.Equal(new object[] { 1, "42", 1, "7" },
            Values(Handles + "Set-AU3ControlText Calc '' 150 42; Get-AU3ControlText Calc '' Edit1; Set-AU3ControlText $w $c 7; Get-AU3ControlText $w $c"));
    }

    [Fact]
    public void MoveControlKeepsAnUnsetSize()
    {
        // Leaving out the size keeps Edit1's 300 by 30, and giving only a width keeps Button1's
        // height of 30.
        Assert.Equal(new object[] { 1, new Rectangle(20, 30, 300, 30), 1, new Rectangle(1, 2, 3, 30) },
            Values(Handles + "Move-AU3Control Calc '' Edit1 20 30; Get-AU3ControlPos Calc '' Edit1; Move-AU3Control $w $c 1 2 3; Get-AU3ControlPos $w $c"));
    }

    [Fact]
    public void ControlHandle()
    {
        // Button2 is the third control of Calc, the second window, so its handle is 0x20000 plus
        // 3, whether it is found by text or by ClassNN.
        Assert.Equal(new object[] { (nint)0x20003, (nint)0x20003 },
            Values("Get-AU3ControlHandle Calc '' Scientific; Get-AU3ControlHandle (Get-AU3WinHandle Calc) Button2"));
    }

    [Fact]
    public void StatusbarText()
    {
        // Status bar parts count from 1, part 1 is the default, and part 4 does not exist.
        Assert.Equal(new object[] { "100%", "Ln 1, Col 1", "", 1 },
            Values("Get-AU3StatusbarText Untitled '' 2; Get-AU3StatusbarText (Get-AU3WinHandle Untitled); Get-AU3StatusbarText Untitled '' 4; Get-AU3ErrorCode"));
    }

    [Fact]
    public void WinClassList()
    {
        Assert.Equal(new object[] { "Edit\nButton\nButton\nComboBox\nSysTabControl32\n", "Edit\nmsctls_statusbar32\n" },
            Values("Get-AU3WinClassList Calc; Get-AU3WinClassList (Get-AU3WinHandle Untitled)"));
    }

    [Fact]
    public void ControlClickActivatesAndFocuses()
    {
        // Clicking Button2 activates Calc and focuses Button2; the right double click on Notepad's
        // Edit1 makes Notepad the active window that '' reads; top is no button name.
        Assert.Equal(new object[] { 1, "Button2", true, new Point(900, 150), 1, "Edit1", 0, 1 },
            Values(@"Invoke-AU3ControlClick Calc '' Scientific; Get-AU3ControlFocus Calc; Assert-AU3WinActive Calc; Get-AU3WinCaretPos
                $w = Get-AU3WinHandle Untitled; Invoke-AU3ControlClick $w (Get-AU3ControlHandle $w Edit1) right 2; Get-AU3ControlFocus ''
                Invoke-AU3ControlClick Calc '' Edit1 top; Get-AU3ErrorCode"));
    }

    [Fact]
    public void SendControlKeyReadsKeyNames()
    {
        // + capitalizes the next letter, {ENTER} adds a line break, {BS} and {BACKSPACE} each
        // delete one character, and ^a, !b, #c and {F4} type nothing, leaving Hello, a line break
        // and world+; with flag 1, {x}! is typed as written into 0x10001, Notepad's Edit1.
        Assert.Equal(new object[] { 1, 1, "Hello\nworld+{x}!" },
            Values(@"Send-AU3ControlKey Untitled '' Edit1 '+hello{ENTER}world{TAB}{+}{BS}{BACKSPACE}{+}^a!b#c{F4}{SPACE}{BS}'
                Send-AU3ControlKey (Get-AU3WinHandle Untitled) ([IntPtr]0x10001) '{x}!' 1; Get-AU3ControlText Untitled '' Edit1"));
    }

    [Fact]
    public void SendKeyTypesIntoTheActiveWindowsFocusedControl()
    {
        // Keys go to the focused control of Notepad, the active window, so Calc's Edit1 keeps 0.
        Assert.Equal(new object[] { "abc", "0" },
            Values("Send-AU3Key '!{F4}abc'; Get-AU3ControlText Untitled '' Edit1; Get-AU3ControlText Calc '' Edit1"));
    }
}

/*
 * Checks the mouse cmdlets, where 950,165 lies on Calc's Button2 and 850,210 on its combo box.
 * Move and click cmdlets write 1 or 0, while MouseDown, MouseUp and MouseWheel write nothing and
 * report only through Get-AU3ErrorCode.
 */
using System.Drawing;
using Xunit;

namespace AU3.PowerShell.Tests;

public class MouseTests : HostedTest
{
    [Fact]
    public void MoveMouseAndCursor()
    {
        // The cursor ID differs between the two points.
        Assert.Equal(new object[] { 1, new Point(120, 130), 5, 1, 2 },
            Values("Move-AU3Mouse 120 130; Get-AU3MousePos; Get-AU3MouseCursor; Move-AU3Mouse 1000 300; Get-AU3MouseCursor"));
    }

    [Fact]
    public void MouseClickActivatesFocusesAndToggles()
    {
        Assert.Equal(new object[] { 1, true, "Button2", "1" },
            Values(@"Invoke-AU3MouseClick left 950 165; Assert-AU3WinActive Calc; Get-AU3ControlFocus Calc
                Invoke-AU3ControlCommand Calc '' Button2 IsChecked"));
    }

    [Fact]
    public void MarkerKeepsAnAxis()
    {
        // An axis left out, or given as int.MinValue + 1, keeps the pointer's place on it: X stays
        // 950 for -Y 500, then Y stays 500.
        Assert.Equal(new object[] { 1, new Point(950, 500), 1, new Point(7, 500), 1, new Point(7, 9) },
            Values(@"Invoke-AU3MouseClick left 950 165 | Out-Null; Invoke-AU3MouseClick -Y 500; Get-AU3MousePos
                Move-AU3Mouse 7 ([int]::MinValue + 1); Get-AU3MousePos; Invoke-AU3MouseClick right -Y 9; Get-AU3MousePos"));
    }

    [Fact]
    public void ButtonNames()
    {
        // Button names ignore case and '' is accepted, while top and side fail with error 1.
        Assert.Equal(new object[] { 1, 0, 1, 1, 0, 0, 1, 0, 1 },
            Values(@"Invoke-AU3MouseClick MIDDLE; Get-AU3ErrorCode; Invoke-AU3MouseClick ''; Invoke-AU3MouseClick Right 5 5
                Invoke-AU3MouseClick top; Invoke-AU3MouseClickDrag top 1 1 2 2; Get-AU3ErrorCode
                Invoke-AU3MouseDown Left; Get-AU3ErrorCode; Invoke-AU3MouseUp side; Get-AU3ErrorCode"));
    }

    [Fact]
    public void MouseDownAndUpToggleOnlyOverTheControlPressed()
    {
        // Pressing and releasing over Button2 checks it; releasing at 10,10 instead leaves it
        // checked.
        Assert.Equal(new object[] { true, "1", "1" },
            Values(@"Move-AU3Mouse 200 200 | Out-Null; Invoke-AU3MouseDown; Invoke-AU3MouseUp; Assert-AU3WinActive Untitled
                Move-AU3Mouse 950 165 | Out-Null; Invoke-AU3MouseDown left; Invoke-AU3MouseUp Left
                Invoke-AU3ControlCommand Calc '' Button2 IsChecked
                Invoke-AU3MouseDown; Move-AU3Mouse 10 10 | Out-Null; Invoke-AU3MouseUp
                Invoke-AU3ControlCommand Calc '' Button2 IsChecked"));
    }

    [Fact]
    public void MouseClickDragPressesAtOneAndReleasesAtTwo()
    {
        // The press on Button2 activates Calc, but the release at 10,10 does not toggle it.
        Assert.Equal(new object[] { 1, new Point(10, 10), true, "0" },
            Values(@"Invoke-AU3MouseClickDrag left 950 165 10 10; Get-AU3MousePos; Assert-AU3WinActive Calc
                Invoke-AU3ControlCommand Calc '' Button2 IsChecked"));
    }

    [Fact]
    public void MouseWheelMovesTheSelectionWithinBounds()
    {
        // The selection stops at the ends, so five steps down and one up land on the item before
        // the last.
        Assert.Equal(new object[] { "Programmer", "Scientific", "Standard", 1 },
            Values(@"Move-AU3Mouse 850 210 | Out-Null; Invoke-AU3MouseWheel down 2; Invoke-AU3ControlCommand Calc '' ComboBox1 GetCurrentSelection
                Invoke-AU3MouseWheel down 5; Invoke-AU3MouseWheel up; Invoke-AU3ControlCommand Calc '' ComboBox1 GetCurrentSelection
                Invoke-AU3MouseWheel up 9; Invoke-AU3ControlCommand Calc '' ComboBox1 GetCurrentSelection
                Invoke-AU3MouseWheel sideways; Get-AU3ErrorCode"));
    }
}

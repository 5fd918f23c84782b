/*
 * Checks Invoke-AU3ControlCommand, Invoke-AU3ControlListView and Invoke-AU3ControlTreeView on the
 * sample desktop's Calc and Explorer windows. Each test compares every value its script writes, in
 * order, and assignments or output sent to Out-Null add none. The commands write strings, empty
 * after an action or a failure, while Get-AU3ErrorCode writes an int, 1 after a failed call.
 */
using Xunit;

namespace AU3.PowerShell.Tests;

public class CommandTests : HostedTest
{
    private const string Command = "Invoke-AU3ControlCommand Calc '' ";
    private const string ListView = "Invoke-AU3ControlListView Explorer '' SysListView321 ";
    private const string TreeView = "Invoke-AU3ControlTreeView Explorer '' SysTreeView321 ";

    [Fact]
    public void ControlCommandOnComboBox()
    {
        // SelectString sci picks Scientific by its start in another case; FindString places the
        // added Graphing at 3, so three items came before it, and deleting item 1 leaves Graphing
        // selected.
        Assert.Equal(new object[] { "", "Scientific", "", "3", "", "Graphing", "", "Graphing" },
            Values($@"{Command}ComboBox1 SelectString sci; {Command}ComboBox1 GetCurrentSelection
                {Command}ComboBox1 AddString Graphing; {Command}ComboBox1 FindString graphing
                $w = Get-AU3WinHandle Calc; $c = Get-AU3ControlHandle $w ComboBox1
                Invoke-AU3ControlCommand $w $c SetCurrentSelection 3; {Command}ComboBox1 GetCurrentSelection
                {Command}ComboBox1 DelString 1; {Command}ComboBox1 GetCurrentSelection"));
    }

    [Fact]
    public void ControlCommandOnCheckBoxTabsAndEdit()
    {
        Assert.Equal(new object[] { "", "1", "0", "1", "1", "", "", "2", "", "", "1", "", "2", "b" },
            Values($@"{Command}Button2 Check; {Command}Button2 IsChecked; {Command}Button1 IsChecked
                {Command}Button1 IsVisible; {Command}Button1 IsEnabled
                {Command}SysTabControl321 TabRight; {Command}SysTabControl321 TabRight; {Command}SysTabControl321 CurrentTab
                {Command}SysTabControl321 TabLeft; {Command}SysTabControl321 TabLeft; {Command}SysTabControl321 CurrentTab
                {Command}Edit1 EditPaste ""`nb""; {Command}Edit1 GetLineCount; {Command}Edit1 GetLine 2"));
    }

    [Fact]
    public void ControlClickTogglesACheckBoxOncePerLeftClick()
    {
        // Only left clicks toggle: the right click leaves Button2 checked, and three left clicks
        // take it to unchecked, checked and unchecked.
        Assert.Equal(new object[] { 1, "1", 1, "1", 1, "0" },
            Values($@"Invoke-AU3ControlClick Calc '' Button2; {Command}Button2 IsChecked
                Invoke-AU3ControlClick Calc '' Button2 right; {Command}Button2 IsChecked
                Invoke-AU3ControlClick Calc '' Button2 left 3; {Command}Button2 IsChecked"));
    }

    [Fact]
    public void ControlCommandFailures()
    {
        // SetCurrentSelection 3 and FindString Graph fail because Graphing is not added in this
        // test, and Edit1 has one line when no paste came first.
        Assert.Equal(new object[] { "", 1, "", 1, "", 1, "", 1 },
            Values($@"{Command}ComboBox1 Frobnicate; Get-AU3ErrorCode; {Command}ComboBox1 SetCurrentSelection 3; Get-AU3ErrorCode
                {Command}ComboBox1 FindString Graph; Get-AU3ErrorCode; {Command}Edit1 GetLine 2; Get-AU3ErrorCode"));
    }

    [Fact]
    public void ControlListView()
    {
        // Rows and columns count from 0, so GetText 2 1 is row 2, column 1; GetSelected alone
        // gives the first selected row, and with 1 gives all of them joined by |.
        Assert.Equal(new object[] { "2", "-1", "1", "3", "2", "30 KB", "", "0|1", "0", "2" },
            Values($@"{ListView}FindItem b.dll; {ListView}FindItem b.dll 1; {ListView}FindItem '1 KB' 1
                {ListView}GetItemCount; {ListView}GetSubItemCount; {ListView}GetText 2 1
                $w = Get-AU3WinHandle Explorer; $c = Get-AU3ControlHandle $w SysListView321
                Invoke-AU3ControlListView $w $c Select 0 1; {ListView}GetSelected 1; {ListView}GetSelected; {ListView}GetSelectedCount"));
    }

    [Fact]
    public void ListViewSelectionRanges()
    {
        // Ranges are inclusive, so DeSelect 1 2 clears the rows Select 1 2 chose and SelectInvert
        // then selects all three; Select 1 3 fails as row 3 does not exist.
        Assert.Equal(new object[] { "2", "1|2", "0", "1", "0|1|2", "1", "", "", "0", "", 1, "", 1 },
            Values($@"{ListView}Select 2 | Out-Null; {ListView}GetSelected; {ListView}Select 1 2 | Out-Null; {ListView}GetSelected 1
                {ListView}DeSelect 1 2 | Out-Null; {ListView}SelectInvert | Out-Null; {ListView}GetSelected; {ListView}IsSelected 1
                {ListView}SelectAll | Out-Null; {ListView}GetSelected 1; {ListView}DeSelect 0 1 | Out-Null; {ListView}IsSelected 2
                {ListView}SelectClear | Out-Null; {ListView}GetSelected; {ListView}GetSelected 1; {ListView}IsSelected 2
                {ListView}Select 1 3; Get-AU3ErrorCode; {ListView}Frobnicate; Get-AU3ErrorCode"));
    }

    [Fact]
    public void ControlTreeView()
    {
        // Each path level is an item's text or # and a 0-based index, so '#1|#0' is the first
        // child of the second root; GetItemCount with no item counts the roots.
        Assert.Equal(new object[] { "C:", "", "Desktop|Pictures", "#0|#1", "2", "2" },
            Values($@"{TreeView}GetText '#1|#0'; {TreeView}Select 'Desktop|Pictures'; {TreeView}GetSelected; {TreeView}GetSelected 1
                $w = Get-AU3WinHandle Explorer; Invoke-AU3ControlTreeView $w (Get-AU3ControlHandle $w SysTreeView321) GetItemCount Desktop
                {TreeView}GetItemCount"));
    }

    [Fact]
    public void TreeViewPathsByTextAndIndex()
    {
        // Text and index levels can mix, so 'This PC|#0' and '#1|C:' name the same item, whose
        // parent '#1' stays unchecked.
        Assert.Equal(new object[] { "", "1", "0", "", "1", "This PC|C:", "#1|#0", "", "1" },
            Values($@"{TreeView}Check 'This PC|#0'; {TreeView}IsChecked '#1|C:'; {TreeView}IsChecked '#1'
                {TreeView}Expand '#1'; {TreeView}Exists 'Desktop|Documents'
                {TreeView}Select '#1|#0' | Out-Null; {TreeView}GetSelected; {TreeView}GetSelected 1
                {TreeView}Uncheck '#1|#0'; {TreeView}GetItemCount '#1'"));
    }

    [Fact]
    public void TreeViewPathThatNamesNoItemFails()
    {
        // Exists answering 0 leaves error code 0, while a root past the last, a child that is not
        // there, GetSelected with no selection, or an unknown command sets 1.
        Assert.Equal(new object[] { "0", 0, "", 1, "", 1, "", 1, "", 1 },
            Values($@"{TreeView}Exists 'Desktop|Music'; Get-AU3ErrorCode; {TreeView}GetText '#2'; Get-AU3ErrorCode
                {TreeView}GetText '#0|Desktop'; Get-AU3ErrorCode; {TreeView}GetSelected; Get-AU3ErrorCode; {TreeView}Frobnicate Desktop; Get-AU3ErrorCode"));
    }
}

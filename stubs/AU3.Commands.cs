// Stand-in for the desktop automation library that the cmdlets call (see README.md): the commands
// on combo boxes, list boxes, tabs, check boxes and edits, and on list views and tree views.
namespace AutoIt.Com;

public static partial class AU3
{
    public static string ControlCommand(string title, string text, string control, string command, string extra) =>
        Ctl(title, text, control, "", (w, c) => Command(c, command, extra));
    public static string ControlCommand(nint hWnd, nint hCtrl, string command, string extra) =>
        Ctl(hWnd, hCtrl, "", (w, c) => Command(c, command, extra));
    public static string ControlListView(string title, string text, string control, string command, string extra1, string extra2) =>
        Ctl(title, text, control, "", (w, c) => ListView(c, command, extra1, extra2));
    public static string ControlListView(nint hWnd, nint hCtrl, string command, string extra1, string extra2) =>
        Ctl(hWnd, hCtrl, "", (w, c) => ListView(c, command, extra1, extra2));
    public static string ControlTreeView(string title, string text, string control, string command, string extra1, string extra2) =>
        Ctl(title, text, control, "", (w, c) => TreeView(c, command, extra1));
    public static string ControlTreeView(nint hWnd, nint hCtrl, string command, string extra1, string extra2) =>
        Ctl(hWnd, hCtrl, "", (w, c) => TreeView(c, command, extra1));

    private static string Flag(bool value) => value ? "1" : "0";

    private static bool Index(string text, int count, out int index) =>
        int.TryParse(text, out index) && index >= 0 && index < count;

    private static string Command(Control c, string command, string extra)
    {
        int index;
        string[] lines = c.Text.Split('\n');
        switch (command)
        {
            case "IsVisible":
                return Flag(c.Visible);
            case "IsEnabled":
                return Flag(c.Enabled);
            case "IsChecked":
                return Flag(c.Checked == true);
            case "Check" or "UnCheck":
                c.Checked = command == "Check";
                return "";
            case "AddString":
                c.Items.Add(extra);
                return "";
            case "DelString" when Index(extra, c.Items.Count, out index):
                c.Items.RemoveAt(index);
                c.Selected = index == c.Selected ? -1 : c.Selected - (index < c.Selected ? 1 : 0);
                return "";
            case "FindString":
                index = c.Items.FindIndex(item => item.Equals(extra, StringComparison.OrdinalIgnoreCase));
                return index < 0 ? Fail("") : index.ToString();
            case "SelectString":
                index = c.Items.FindIndex(item => item.StartsWith(extra, StringComparison.OrdinalIgnoreCase));
                return index < 0 ? Fail("") : Choose(c, index);
            case "SetCurrentSelection" when Index(extra, c.Items.Count, out index):
                return Choose(c, index);
            case "GetCurrentSelection" when c.Selected >= 0:
                return c.Items[c.Selected];
            case "GetLineCount":
                return lines.Length.ToString();
            case "GetLine" when int.TryParse(extra, out index) && index >= 1 && index <= lines.Length:
                return lines[index - 1];
            // EditPaste adds the text at the end of the control's text, whereas AutoIt pastes it
            // at the caret.
            case "EditPaste":
                c.Text += extra;
                return "";
            case "CurrentTab":
                return (c.Selected + 1).ToString();
            case "TabRight":
                return Choose(c, Math.Min(c.Selected + 1, c.Items.Count - 1));
            case "TabLeft":
                return Choose(c, Math.Max(c.Selected - 1, 0));
            // Commands that AutoIt supports but this stub does not, such as ShowDropDown,
            // HideDropDown, GetCurrentLine and GetCurrentCol, end up here. They fail with an error
            // and an empty string, as do indices out of range.
            default:
                return Fail("");
        }
    }

    private static string Choose(Control c, int index)
    {
        c.Selected = index;
        return "";
    }

    /// <summary>Rows are 0-based; Select and DeSelect take a range, "to" "" meaning "from" alone.</summary>
    private static string ListView(Control c, string command, string extra1, string extra2)
    {
        int rows = c.Rows.Count;
        switch (command)
        {
            case "Select" or "DeSelect"
                when Index(extra1, rows, out int from) && Index(extra2.Length == 0 ? extra1 : extra2, rows, out int to):
                var range = Enumerable.Range(from, Math.Max(to - from + 1, 0));
                if (command == "Select")
                {
                    c.SelectedRows.UnionWith(range);
                }
                else
                {
                    c.SelectedRows.ExceptWith(range);
                }
                return "";
            case "SelectAll":
                c.SelectedRows.UnionWith(Enumerable.Range(0, rows));
                return "";
            case "SelectClear":
                c.SelectedRows.Clear();
                return "";
            case "SelectInvert":
                c.SelectedRows.SymmetricExceptWith(Enumerable.Range(0, rows));
                return "";
            case "FindItem" when int.TryParse(extra2.Length == 0 ? "0" : extra2, out int subitem):
                return c.Rows.FindIndex(row => subitem >= 0 && subitem < row.Count && row[subitem] == extra1).ToString();
            case "GetItemCount":
                return rows.ToString();
            case "GetSelectedCount":
                return c.SelectedRows.Count.ToString();
            case "GetSubItemCount":
                return c.Rows.Select(row => row.Count).DefaultIfEmpty().Max().ToString();
            case "GetSelected":
                return extra1 == "1" ? string.Join("|", c.SelectedRows) : c.SelectedRows.Select(i => i.ToString()).FirstOrDefault("");
            case "GetText" when Index(extra1, rows, out int row) && Index(extra2, c.Rows[row].Count, out int item):
                return c.Rows[row][item];
            case "IsSelected" when Index(extra1, rows, out int row):
                return Flag(c.SelectedRows.Contains(row));
            // AutoIt's ViewChange command has no case here, so it fails like any unknown command.
            default:
                return Fail("");
        }
    }

    /// <summary>Items are named by a path of texts, "Desktop|Documents", or of 0-based indices, "#0|#1".</summary>
    private static string TreeView(Control c, string command, string path)
    {
        if (command == "GetSelected")
        {
            return c.SelectedPath == null ? Fail("")
                : path == "1" ? string.Join("|", c.SelectedPath.Select(i => "#" + i))
                : string.Join("|", Walk(c.Nodes, c.SelectedPath).Select(node => node.Text));
        }
        if (command == "GetItemCount" && path.Length == 0)
        {
            return c.Nodes.Count.ToString();
        }
        int[] at = Locate(c.Nodes, path);
        if (command == "Exists")
        {
            return Flag(at != null);
        }
        TreeNode item = at == null ? null : Walk(c.Nodes, at).Last();
        switch (command)
        {
            case "Check" or "Uncheck" when item != null:
                item.Checked = command == "Check";
                return "";
            case "IsChecked" when item != null:
                return Flag(item.Checked);
            case "Expand" or "Collapse" when item != null:
                item.Expanded = command == "Expand";
                return "";
            case "GetItemCount" when item != null:
                return item.Children.Count.ToString();
            case "GetText" when item != null:
                return item.Text;
            case "Select" when item != null:
                c.SelectedPath = at;
                return "";
            default:
                return Fail("");
        }
    }

    private static int[] Locate(List<TreeNode> level, string path)
    {
        var at = new List<int>();
        foreach (string part in path.Split('|'))
        {
            int i = !part.StartsWith('#') ? level.FindIndex(node => node.Text == part)
                : int.TryParse(part[1..], out int n) ? n : -1;
            if (i < 0 || i >= level.Count)
            {
                return null;
            }
            at.Add(i);
            level = level[i].Children;
        }
        return at.ToArray();
    }

    private static IEnumerable<TreeNode> Walk(List<TreeNode> level, int[] at)
    {
        foreach (int i in at)
        {
            yield return level[i];
            level = level[i].Children;
        }
    }
}

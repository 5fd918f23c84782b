// Stand-in for the desktop automation library that the cmdlets call (see README.md): the model
// of the in-memory desktop and its loading from desktop.json, beside this assembly.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace AutoIt.Com;

internal sealed class Account
{
    public string User = "";
    public string Domain = "";
    public string Password = "";
}

internal sealed class Window
{
    public string Title = "";
    public string Class = "";
    public int Pid, X, Y, Width, Height;
    public bool Visible = true, Minimized, Maximized, Enabled = true;
    public List<Control> Controls = new();
    [JsonIgnore] public nint Handle;
    [JsonIgnore] public bool OnTop;
    [JsonIgnore] public int Trans = 255;
    [JsonIgnore] public Control Focus;
}

internal sealed class Control
{
    public string Class = "";
    public int Id;
    public string Text = "";
    public int X, Y, Width, Height;
    public bool Visible = true, Enabled = true;
    public bool? Checked;
    public List<string> Items = new();
    public int Selected = -1;
    public List<List<string>> Rows = new();
    public List<TreeNode> Nodes = new();
    public List<string> Parts = new();
    [JsonIgnore] public nint Handle;
    [JsonIgnore] public SortedSet<int> SelectedRows = new();
    [JsonIgnore] public int[] SelectedPath;
}

internal sealed class TreeNode
{
    public string Text = "";
    public bool Checked;
    public List<TreeNode> Children = new();
    [JsonIgnore] public bool Expanded;
}

internal sealed class Desktop
{
    public List<Account> Accounts = new();
    public List<Window> Windows = new();

    public static Desktop Load()
    {
        var file = Path.Combine(Path.GetDirectoryName(typeof(Desktop).Assembly.Location), "desktop.json");
        var options = new JsonSerializerOptions
        {
            IncludeFields = true,
            PropertyNameCaseInsensitive = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
        };
        var desktop = JsonSerializer.Deserialize<Desktop>(File.ReadAllText(file), options);
        for (int n = 0; n < desktop.Windows.Count; n++)
        {
            var window = desktop.Windows[n];
            // Handles are numbered from each window's place in desktop.json, 0x20000 for the
            // second window and 0x20003 for its third control, whereas the real library reports
            // the handles the system assigns.
            window.Handle = (n + 1) * 0x10000;
            for (int k = 0; k < window.Controls.Count; k++)
            {
                window.Controls[k].Handle = window.Handle + k + 1;
            }
        }
        return desktop;
    }
}

// Stand-in for the desktop automation library that the cmdlets call (see README.md): the control
// functions, control lookup and the keys typed into controls.
using System.Drawing;
using System.Text;

namespace AutoIt.Com;

public static partial class AU3
{
    public static int ControlEnable(string title, string text, string control) =>
        Ctl(title, text, control, 0, (w, c) => Done(() => c.Enabled = true));
    public static int ControlEnable(nint hWnd, nint hCtrl) => Ctl(hWnd, hCtrl, 0, (w, c) => Done(() => c.Enabled = true));
    public static int ControlDisable(string title, string text, string control) =>
        Ctl(title, text, control, 0, (w, c) => Done(() => c.Enabled = false));
    public static int ControlDisable(nint hWnd, nint hCtrl) => Ctl(hWnd, hCtrl, 0, (w, c) => Done(() => c.Enabled = false));
    public static int ControlShow(string title, string text, string control) =>
        Ctl(title, text, control, 0, (w, c) => Done(() => c.Visible = true));
    public static int ControlShow(nint hWnd, nint hCtrl) => Ctl(hWnd, hCtrl, 0, (w, c) => Done(() => c.Visible = true));
    public static int ControlHide(string title, string text, string control) =>
        Ctl(title, text, control, 0, (w, c) => Done(() => c.Visible = false));
    public static int ControlHide(nint hWnd, nint hCtrl) => Ctl(hWnd, hCtrl, 0, (w, c) => Done(() => c.Visible = false));
    public static int ControlFocus(string title, string text, string control) => Ctl(title, text, control, 0, (w, c) => Done(() => w.Focus = c));
    public static int ControlFocus(nint hWnd, nint hCtrl) => Ctl(hWnd, hCtrl, 0, (w, c) => Done(() => w.Focus = c));
    public static string ControlGetFocus(string title, string text) => Win(title, text, "", FocusClassNN);
    public static string ControlGetFocus(nint hWnd) => Win(hWnd, "", FocusClassNN);

    public static string ControlGetText(string title, string text, string control) =>
        Ctl(title, text, control, "", (w, c) => c.Text);
    public static string ControlGetText(nint hWnd, nint hCtrl) => Ctl(hWnd, hCtrl, "", (w, c) => c.Text);
    public static int ControlSetText(string title, string text, string control, string newText) =>
        Ctl(title, text, control, 0, (w, c) => Done(() => c.Text = newText));
    public static int ControlSetText(nint hWnd, nint hCtrl, string newText) =>
        Ctl(hWnd, hCtrl, 0, (w, c) => Done(() => c.Text = newText));

    public static Rectangle ControlGetPos(string title, string text, string control) =>
        Ctl(title, text, control, Rectangle.Empty, (w, c) => new Rectangle(c.X, c.Y, c.Width, c.Height));
    public static Rectangle ControlGetPos(nint hWnd, nint hCtrl) =>
        Ctl(hWnd, hCtrl, Rectangle.Empty, (w, c) => new Rectangle(c.X, c.Y, c.Width, c.Height));
    public static int ControlMove(string title, string text, string control, int x, int y, int width, int height) =>
        Ctl(title, text, control, 0, (w, c) => Move(c, x, y, width, height));
    public static int ControlMove(nint hWnd, nint hCtrl, int x, int y, int width, int height) =>
        Ctl(hWnd, hCtrl, 0, (w, c) => Move(c, x, y, width, height));
    public static nint ControlGetHandle(string title, string text, string control) =>
        Ctl(title, text, control, IntPtr.Zero, (w, c) => c.Handle);
    public static nint ControlGetHandle(nint hWnd, string control) =>
        Ctl(() => Find(hWnd), w => FindControl(w, control), IntPtr.Zero, (w, c) => c.Handle);

    /// <summary>
    /// The x and y arguments are ignored. AutoIt clicks at that offset inside the control, while
    /// this stub only activates the window and focuses the control, and a left click also toggles
    /// its check state once per click.
    /// </summary>
    public static int ControlClick(string title, string text, string control, string button, int clicks, int x, int y) =>
        Ctl(title, text, control, 0, (w, c) => Click(w, c, button, clicks));
    public static int ControlClick(nint hWnd, nint hCtrl, string button, int clicks, int x, int y) =>
        Ctl(hWnd, hCtrl, 0, (w, c) => Click(w, c, button, clicks));
    public static int ControlSend(string title, string text, string control, string keys, int flag) =>
        Ctl(title, text, control, 0, (w, c) => Type(c, keys, flag));
    public static int ControlSend(nint hWnd, nint hCtrl, string keys, int flag) =>
        Ctl(hWnd, hCtrl, 0, (w, c) => Type(c, keys, flag));

    public static void Send(string keys, int flag) =>
        Locked(() => active != null && Focused(active) is { } c ? Type(c, keys, flag) : Fail(0));

    public static string StatusbarGetText(string title, string text, int part) =>
        Win(title, text, "", w => StatusbarPart(w, part));
    public static string StatusbarGetText(nint hWnd, int part) => Win(hWnd, "", w => StatusbarPart(w, part));

    /// <summary>
    /// AutoIt reports where the caret is. This stub gives the focused control's corner offset by
    /// the active window's position.
    /// </summary>
    public static Point WinGetCaretPos() =>
        Locked(() => active != null && Focused(active) is { } c ? new Point(active.X + c.X, active.Y + c.Y) : Fail(Point.Empty));

    private static T Ctl<T>(Func<Window> window, Func<Window, Control> control, T failed, Func<Window, Control, T> call) =>
        Locked(() => window() is { } w && control(w) is { } c ? call(w, c) : Fail(failed));

    private static T Ctl<T>(string title, string text, string control, T failed, Func<Window, Control, T> call) =>
        Ctl(() => Find(title, text), w => FindControl(w, control), failed, call);

    private static T Ctl<T>(nint hWnd, nint hCtrl, T failed, Func<Window, Control, T> call) =>
        Ctl(() => Find(hWnd), w => w.Controls.FirstOrDefault(c => c.Handle == hCtrl), failed, call);

    /// <summary>"" names the focused control, a number the control id, else ClassNN, then the text.</summary>
    private static Control FindControl(Window w, string control)
    {
        if (control.Length == 0)
        {
            return Focused(w);
        }
        if (int.TryParse(control, out int id))
        {
            return w.Controls.FirstOrDefault(c => c.Id == id);
        }
        // AutoIt's bracketed control descriptions, such as [CLASS:Edit; INSTANCE:1], are not
        // parsed here. Such a string matches only a control whose ClassNN or text is that literal
        // string.
        return w.Controls.FirstOrDefault(c => ClassNN(w, c) == control) ?? w.Controls.FirstOrDefault(c => c.Text == control);
    }

    private static Control Focused(Window w) => w.Focus ?? w.Controls.FirstOrDefault();

    private static string ClassNN(Window w, Control c) =>
        c.Class + (w.Controls.Where(x => x.Class == c.Class).ToList().IndexOf(c) + 1);

    private static string FocusClassNN(Window w) => Focused(w) is { } c ? ClassNN(w, c) : Fail("");

    private static int Move(Control c, int x, int y, int width, int height)
    {
        (c.X, c.Y) = (x, y);
        c.Width = width == -1 ? c.Width : width;
        c.Height = height == -1 ? c.Height : height;
        return 1;
    }

    /// <summary>
    /// AutoIt also accepts primary, secondary, main and menu as button names, but this stub fails
    /// on them.
    /// </summary>
    private static bool IsButton(string button) => button.ToLowerInvariant() is "" or "left" or "right" or "middle";

    private static bool IsLeft(string button) => button.Length == 0 || button.Equals("left", StringComparison.OrdinalIgnoreCase);

    /// <summary>A press activates the window and focuses the control.</summary>
    private static void Press(Window w, Control c)
    {
        Activate(w);
        w.Focus = c ?? w.Focus;
    }

    private static void Toggle(Control c)
    {
        if (c.Checked is bool on)
        {
            c.Checked = !on;
        }
    }

    private static int Click(Window w, Control c, string button, int clicks)
    {
        if (!c.Visible || !c.Enabled || !IsButton(button))
        {
            return Fail(0);
        }
        Press(w, c);
        for (int i = 0; i < clicks && IsLeft(button); i++)
        {
            Toggle(c);
        }
        return 1;
    }

    private static string StatusbarPart(Window w, int part) =>
        w.Controls.FirstOrDefault(c => c.Class == "msctls_statusbar32") is { } bar && part >= 1 && part <= bar.Parts.Count
            ? bar.Parts[part - 1]
            : Fail("");

    /// <summary>Types keys at the end of the control's text: flag 1 as they are, else as key names.</summary>
    private static int Type(Control c, string keys, int flag)
    {
        if (!c.Visible || !c.Enabled)
        {
            return Fail(0);
        }
        if (flag == 1)
        {
            return Done(() => c.Text += keys);
        }
        var typed = new StringBuilder(c.Text);
        for (int i = 0; i < keys.Length; i++)
        {
            bool shift = false, silent = false;
            for (; i < keys.Length - 1 && "+^!#".Contains(keys[i]); i++)
            {
                shift |= keys[i] == '+';
                // A key under ^, ! or # types nothing here, whereas AutoIt sends it with Ctrl, Alt
                // or the Windows key held.
                silent |= keys[i] != '+';
            }
            string key = keys[i].ToString();
            int end = keys[i] == '{' && i + 2 < keys.Length ? keys.IndexOf('}', i + 2) : -1;
            if (end > 0)
            {
                key = KeyName(keys.Substring(i + 1, end - i - 1));
                i = end;
            }
            if (silent)
            {
                continue;
            }
            if (key == "\b")
            {
                typed.Length = Math.Max(typed.Length - 1, 0);
            }
            else
            {
                typed.Append(shift ? key.ToUpperInvariant() : key);
            }
        }
        c.Text = typed.ToString();
        return 1;
    }

    /// <summary>
    /// Any other name, such as DEL or F1, or a repeat count as in {ENTER 3}, types nothing here.
    /// AutoIt presses those keys.
    /// </summary>
    private static string KeyName(string name) => name.Length == 1 ? name : name.ToUpperInvariant() switch
    {
        "ENTER" => "\n",
        "TAB" => "\t",
        "SPACE" => " ",
        "BACKSPACE" or "BS" => "\b",
        _ => "",
    };
}

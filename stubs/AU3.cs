// Stand-in for the desktop automation library that the cmdlets call (see README.md): the state of
// the in-memory desktop, the error code, the options, the waits and the window functions.
using System.Diagnostics;
using System.Drawing;

namespace AutoIt.Com;

public static partial class AU3
{
    private static readonly object Gate = new();
    private static List<Account> accounts;
    private static List<Window> windows;
    private static List<Window> minimizedByAll = new();
    private static Window active;
    private static int error;
    private static int titleMatchMode;
    private static int winWaitDelay;

    public static void Init() => Locked(Load);

    public static int Error()
    {
        lock (Gate)
        {
            return error;
        }
    }

    public static int SetOption(string option, int value) => Locked(() =>
    {
        int previous;
        if (option.Equals("WinTitleMatchMode", StringComparison.OrdinalIgnoreCase))
        {
            (previous, titleMatchMode) = (titleMatchMode, value);
        }
        else if (option.Equals("WinWaitDelay", StringComparison.OrdinalIgnoreCase))
        {
            (previous, winWaitDelay) = (winWaitDelay, value);
        }
        else
        {
            // Only WinTitleMatchMode and WinWaitDelay are known. Other AutoIt options, such as
            // SendKeyDelay or MouseCoordMode, fail here and return 0 instead of being set.
            return Fail(0);
        }
        return previous;
    });

    public static int WinExists(string title, string text) => Win(title, text, 0, w => 1);
    public static int WinExists(nint hWnd) => Win(hWnd, 0, w => 1);
    public static int WinActive(string title, string text) => Win(title, text, 0, IsActive);
    public static int WinActive(nint hWnd) => Win(hWnd, 0, IsActive);
    public static int WinActivate(string title, string text) => Win(title, text, 0, Activate);
    public static int WinActivate(nint hWnd) => Win(hWnd, 0, Activate);
    public static int WinClose(string title, string text) => Win(title, text, 0, Close);
    public static int WinClose(nint hWnd) => Win(hWnd, 0, Close);
    /// <summary>
    /// WinKill removes the window just as WinClose does. In AutoIt, WinKill forces the window
    /// closed, while WinClose only asks it to close.
    /// </summary>
    public static int WinKill(string title, string text) => Win(title, text, 0, Close);
    public static int WinKill(nint hWnd) => Win(hWnd, 0, Close);

    public static int WinWait(string title, string text, int timeout) =>
        Wait(() => Find(title, text) != null, timeout);
    public static int WinWait(nint hWnd, int timeout) => Wait(() => Find(hWnd) != null, timeout);
    public static int WinWaitActive(string title, string text, int timeout) =>
        Wait(() => IsActive(Find(title, text)) == 1, timeout);
    public static int WinWaitActive(nint hWnd, int timeout) => Wait(() => IsActive(Find(hWnd)) == 1, timeout);
    public static int WinWaitNotActive(string title, string text, int timeout) =>
        Wait(() => IsActive(Find(title, text)) == 0, timeout);
    public static int WinWaitNotActive(nint hWnd, int timeout) => Wait(() => IsActive(Find(hWnd)) == 0, timeout);
    public static int WinWaitClose(string title, string text, int timeout) =>
        Wait(() => Find(title, text) == null, timeout);
    public static int WinWaitClose(nint hWnd, int timeout) => Wait(() => Find(hWnd) == null, timeout);

    public static string WinGetTitle(string title, string text) => Win(title, text, "", w => w.Title);
    public static string WinGetTitle(nint hWnd) => Win(hWnd, "", w => w.Title);
    public static string WinGetText(string title, string text) => Win(title, text, "", WindowText);
    public static string WinGetText(nint hWnd) => Win(hWnd, "", WindowText);
    public static string WinGetClassList(string title, string text) => Win(title, text, "", ClassList);
    public static string WinGetClassList(nint hWnd) => Win(hWnd, "", ClassList);
    public static nint WinGetHandle(string title, string text) => Win(title, text, IntPtr.Zero, w => w.Handle);
    public static string WinGetHandleAsText(string title, string text) =>
        Win(title, text, "", w => "0x" + ((long)w.Handle).ToString("X16"));
    public static Rectangle WinGetPos(string title, string text) => Win(title, text, Rectangle.Empty, Bounds);
    public static Rectangle WinGetPos(nint hWnd) => Win(hWnd, Rectangle.Empty, Bounds);
    /// <summary>
    /// Returns the whole window size, whereas AutoIt's client size leaves out the title bar and
    /// borders.
    /// </summary>
    public static Size WinGetClientSize(string title, string text) => Win(title, text, Size.Empty, w => Bounds(w).Size);
    public static Size WinGetClientSize(nint hWnd) => Win(hWnd, Size.Empty, w => Bounds(w).Size);
    public static int WinGetState(string title, string text) => Win(title, text, 0, State);
    public static int WinGetState(nint hWnd) => Win(hWnd, 0, State);
    public static int WinGetProcess(string title, string text) => Win(title, text, 0, w => w.Pid);
    public static int WinGetProcess(nint hWnd) => Win(hWnd, 0, w => w.Pid);

    public static int WinMove(string title, string text, int x, int y, int width, int height) =>
        Win(title, text, 0, w => Move(w, x, y, width, height));
    public static int WinMove(nint hWnd, int x, int y, int width, int height) =>
        Win(hWnd, 0, w => Move(w, x, y, width, height));
    public static int WinSetState(string title, string text, int flags) => Win(title, text, 0, w => SetState(w, flags));
    public static int WinSetState(nint hWnd, int flags) => Win(hWnd, 0, w => SetState(w, flags));
    public static int WinSetTitle(string title, string text, string newTitle) =>
        Win(title, text, 0, w => Done(() => w.Title = newTitle));
    public static int WinSetTitle(nint hWnd, string newTitle) => Win(hWnd, 0, w => Done(() => w.Title = newTitle));
    public static int WinSetTrans(string title, string text, int trans) => Win(title, text, 0, w => SetTrans(w, trans));
    public static int WinSetTrans(nint hWnd, int trans) => Win(hWnd, 0, w => SetTrans(w, trans));
    public static int WinSetOnTop(string title, string text, int flag) => Win(title, text, 0, w => SetOnTop(w, flag));
    public static int WinSetOnTop(nint hWnd, int flag) => Win(hWnd, 0, w => SetOnTop(w, flag));

    public static void WinMinimizeAll() => Locked(() =>
    {
        minimizedByAll.AddRange(windows.Where(w => !w.Minimized));
        minimizedByAll.ForEach(w => w.Minimized = true);
        PassOnActive();
    });

    public static void WinMinimizeAllUndo() => Locked(() =>
    {
        minimizedByAll.ForEach(w => w.Minimized = false);
        minimizedByAll.Clear();
    });

    private static void Load()
    {
        var desktop = Desktop.Load();
        accounts = desktop.Accounts;
        windows = desktop.Windows;
        minimizedByAll.Clear();
        active = windows.FirstOrDefault(Usable);
        titleMatchMode = 1;
        winWaitDelay = 250;
        mouse = Point.Empty;
        leftPressedOn = null;
        clip = "";
    }

    /// <summary>Runs a call under the lock on a loaded desktop, its error reset to 0.</summary>
    private static T Locked<T>(Func<T> call)
    {
        lock (Gate)
        {
            if (windows == null)
            {
                Load();
            }
            error = 0;
            return call();
        }
    }

    private static void Locked(Action call) => Locked(() =>
    {
        call();
        return 0;
    });

    private static int Done(Action change)
    {
        change();
        return 1;
    }

    private static T Fail<T>(T value)
    {
        error = 1;
        return value;
    }

    private static T Win<T>(string title, string text, T failed, Func<Window, T> call) =>
        Locked(() => Find(title, text) is { } w ? call(w) : Fail(failed));

    private static T Win<T>(nint hWnd, T failed, Func<Window, T> call) =>
        Locked(() => Find(hWnd) is { } w ? call(w) : Fail(failed));

    private static Window Find(nint hWnd) => windows.FirstOrDefault(w => w.Handle == hWnd);

    private static Window Find(string title, string text) => windows.FirstOrDefault(w =>
        (title.Length == 0 ? w == active : TitleMatches(w.Title, title))
        && (text.Length == 0 || WindowText(w).Contains(text)));

    private static bool TitleMatches(string title, string wanted)
    {
        var comparison = titleMatchMode < 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        // Mode 4 and any value other than 2 or 3 match by prefix here. AutoIt's special titles,
        // such as [CLASS:Notepad], are compared as plain text rather than parsed.
        return Math.Abs(titleMatchMode) switch
        {
            2 => title.Contains(wanted, comparison),
            3 => title.Equals(wanted, comparison),
            _ => title.StartsWith(wanted, comparison),
        };
    }

    private static int Wait(Func<bool> holds, int timeout)
    {
        var clock = Stopwatch.StartNew();
        while (!Locked(holds))
        {
            if (timeout > 0 && clock.Elapsed.TotalSeconds >= timeout)
            {
                return Locked(() => Fail(0));
            }
            Thread.Sleep(winWaitDelay);
        }
        return 1;
    }

    private static bool Usable(Window w) => w.Visible && !w.Minimized;

    private static int IsActive(Window w) => w != null && w == active ? 1 : 0;

    /// <summary>After a window closes, hides or minimizes, the active window passes on if it was that one.</summary>
    private static void PassOnActive()
    {
        if (active != null && !(windows.Contains(active) && Usable(active)))
        {
            active = windows.FirstOrDefault(Usable);
        }
    }

    /// <summary>Moves a window to the front of its group: the windows on top, or the others.</summary>
    private static void Raise(Window w)
    {
        windows.Remove(w);
        windows.Insert(w.OnTop ? 0 : windows.Count(x => x.OnTop), w);
    }

    private static int Activate(Window w)
    {
        w.Minimized = false;
        w.Visible = true;
        Raise(w);
        active = w;
        return 1;
    }

    private static int Close(Window w)
    {
        windows.Remove(w);
        PassOnActive();
        return 1;
    }

    private static string WindowText(Window w) =>
        string.Concat(w.Controls.Where(c => c.Visible && c.Text.Length > 0).Select(c => c.Text + "\n"));

    private static string ClassList(Window w) => string.Concat(w.Controls.Select(c => c.Class + "\n"));

    private static Rectangle Bounds(Window w) => new(w.X, w.Y, w.Width, w.Height);

    private static int State(Window w) =>
        1 | (w.Visible ? 2 : 0) | (w.Enabled ? 4 : 0) | IsActive(w) * 8 | (w.Minimized ? 16 : 0) | (w.Maximized ? 32 : 0);

    private static int Move(Window w, int x, int y, int width, int height)
    {
        (w.X, w.Y) = (x, y);
        w.Width = width == -1 ? w.Width : width;
        w.Height = height == -1 ? w.Height : height;
        return 1;
    }

    private static int SetState(Window w, int flags)
    {
        switch (flags)
        {
            case 0:
                w.Visible = false;
                break;
            case 5:
                w.Visible = true;
                break;
            case 2 or 6 or 7:
                w.Minimized = true;
                break;
            case 3:
                (w.Maximized, w.Minimized) = (true, false);
                break;
            case 1 or 4 or 9 or 10:
                (w.Maximized, w.Minimized, w.Visible) = (false, false, true);
                break;
            case 64 or 65:
                w.Enabled = flags == 64;
                break;
            default:
                return Fail(0);
        }
        PassOnActive();
        return 1;
    }

    private static int SetTrans(Window w, int trans)
    {
        if (trans is < 0 or > 255)
        {
            return Fail(0);
        }
        w.Trans = trans;
        return 1;
    }

    private static int SetOnTop(Window w, int flag)
    {
        w.OnTop = flag != 0;
        Raise(w);
        return 1;
    }
}

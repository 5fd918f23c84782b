// Stand-in for the desktop automation library that the cmdlets call (see README.md): the mouse,
// the window and control under it, its presses, its wheel and its cursor.
using System.Drawing;

namespace AutoIt.Com;

public static partial class AU3
{
    /// <summary>An X or Y of this value keeps the mouse where it is on that axis.</summary>
    private const int KeepAxis = int.MinValue + 1;
    private static Point mouse;
    private static Control leftPressedOn;

    public static int MouseMove(int x, int y, int speed) => Locked(() => MoveMouse(x, y));

    public static Point MouseGetPos() => Locked(() => mouse);

    public static int MouseClick(string button, int x, int y, int clicks, int speed) => Locked(() =>
    {
        if (!IsButton(button))
        {
            return Fail(0);
        }
        MoveMouse(x, y);
        for (int i = 0; i < clicks; i++)
        {
            Down(button);
            Up(button);
        }
        return 1;
    });

    public static int MouseClickDrag(string button, int x1, int y1, int x2, int y2, int speed) => Locked(() =>
    {
        if (!IsButton(button))
        {
            return Fail(0);
        }
        MoveMouse(x1, y1);
        Down(button);
        MoveMouse(x2, y2);
        return Up(button);
    });

    public static void MouseDown(string button) => Locked(() => IsButton(button) ? Down(button) : Fail(0));

    public static void MouseUp(string button) => Locked(() => IsButton(button) ? Up(button) : Fail(0));

    public static void MouseWheel(string direction, int clicks) => Locked(() => direction switch
    {
        "up" => Wheel(-clicks),
        "down" => Wheel(clicks),
        _ => Fail(0),
    });

    public static int MouseGetCursor() => Locked(() => ControlUnderMouse()?.Class == "Edit" ? 5 : 2);

    private static int MoveMouse(int x, int y)
    {
        mouse = new Point(x == KeepAxis ? mouse.X : x, y == KeepAxis ? mouse.Y : y);
        return 1;
    }

    private static Window WindowUnderMouse() => windows.FirstOrDefault(w => Usable(w) && Bounds(w).Contains(mouse));

    private static Control ControlUnderMouse() => WindowUnderMouse() is { } w
        ? w.Controls.FirstOrDefault(c => c.Visible && new Rectangle(w.X + c.X, w.Y + c.Y, c.Width, c.Height).Contains(mouse))
        : null;

    private static int Down(string button)
    {
        var control = ControlUnderMouse();
        if (WindowUnderMouse() is { } w)
        {
            Press(w, control);
        }
        leftPressedOn = IsLeft(button) ? control : leftPressedOn;
        return 1;
    }

    /// <summary>A left release over the control that the left press was on toggles its check box.</summary>
    private static int Up(string button)
    {
        if (IsLeft(button))
        {
            if (leftPressedOn != null && leftPressedOn == ControlUnderMouse())
            {
                Toggle(leftPressedOn);
            }
            leftPressedOn = null;
        }
        return 1;
    }

    private static int Wheel(int steps)
    {
        if (ControlUnderMouse() is { Items.Count: > 0 } c)
        {
            c.Selected = Math.Clamp(c.Selected + steps, 0, c.Items.Count - 1);
        }
        return 1;
    }
}

/*
 * Exposes window, control, mouse, keyboard and option calls of the AU3 class as PowerShell
 * cmdlets. Each cmdlet is a PSCmdlet whose private fields are filled through parameter properties.
 * ProcessRecord then forwards those fields to one AU3 call and, for most cmdlets, passes the
 * return value to WriteObject so it reaches the pipeline. Cmdlets that target a window declare two
 * parameter sets: "Text" (a title string plus optional text) and "Handle" (a native window
 * handle). ProcessRecord picks the AU3 overload by comparing ParameterSetName with "Handle", and
 * it runs once per pipeline record while the other bound parameters keep their values.
 */
using System.Management.Automation;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell;

/// <summary>
/// Moves, and optionally resizes, the window picked by title and text or by handle, and emits
/// whatever AU3.WinMove returns. Every geometry argument sits one position later in the Text set
/// because Text takes position 1 there. For example, "Move-AU3Win 'Calc' '' 10 20 300 200" binds
/// X=10, Y=20, Width=300, Height=200.
/// </summary>
[Cmdlet(VerbsCommon.Move, "AU3Win")]
public class Move_AU3Win : PSCmdlet
{
    /// <summary>
    /// Only read when the Handle set was bound; in the Text set it stays zero and ProcessRecord
    /// ignores it.
    /// </summary>
    private nint winHandle;
    private int x;
    private int y;
    private string title = string.Empty;
    /// <summary>
    /// Defaults to the empty string so that omitting -Text hands "" rather than null to the
    /// title/text overload.
    /// </summary>
    private string text = string.Empty;
    /// <summary>
    /// Width and Height start at -1 and go to AU3.WinMove unchanged when the caller omits them, so
    /// both overloads always receive all four geometry values.
    /// </summary>
    private int width = -1;
    private int height = -1;

    /// <summary>
    /// ValueFromPipeline on both Title and WinHandle lets pipeline input feed either set.
    /// AllowEmptyString admits "" as a title, while ValidateNotNull still refuses null.
    /// </summary>
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Text
    {
        get => text;
        set => text = value;
    }

    /// <summary>
    /// Two stacked Parameter attributes give X a different position in each set: position 2 after
    /// title and text, position 1 after a handle.
    /// </summary>
    [Parameter(Position = 2, Mandatory = true, ParameterSetName = "Text")]
    [Parameter(Position = 1, Mandatory = true, ParameterSetName = "Handle")]
    [ValidateNotNull]
    [AllowEmptyString]
    public int X
    {
        get => x;
        set => x = value;
    }

    [Parameter(Position = 3, Mandatory = true, ParameterSetName = "Text")]
    [Parameter(Position = 2, Mandatory = true, ParameterSetName = "Handle")]
    [ValidateNotNull]
    [AllowEmptyString]
    public int Y
    {
        get => y;
        set => y = value;
    }

    [Parameter(Position = 3, Mandatory = false, ParameterSetName = "Handle")]
    [Parameter(Position = 4, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    [AllowEmptyString]
    public int Width
    {
        get => width;
        set => width = value;
    }

    [Parameter(Position = 4, Mandatory = false, ParameterSetName = "Handle")]
    [Parameter(Position = 5, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    [AllowEmptyString]
    public int Height
    {
        get => height;
        set => height = value;
    }

    /// <summary>
    /// Only the set name "Handle" selects the handle overload; any other set name falls to the
    /// title/text overload, and width and height are passed in both branches.
    /// </summary>
    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.WinMove(winHandle, x, y, width, height)
        : AU3.WinMove(title, text, x, y, width, height));
}

/// <summary>
/// Takes no parameters, calls AU3.WinMinimizeAllUndo once per record and writes nothing to the
/// pipeline.
/// </summary>
[Cmdlet(VerbsCommon.Show, "AU3WinMinimizeAllUndo")]
public class Show_AU3WinMinimizeAllUndo : PSCmdlet
{
    protected override void ProcessRecord() => AU3.WinMinimizeAllUndo();
}

/// <summary>
/// Takes no parameters, calls AU3.WinMinimizeAll and, like the undo cmdlet above, emits no output.
/// </summary>
[Cmdlet(VerbsCommon.Show, "AU3WinMinimizeAll")]
public class Show_AU3WinMinimizeAll : PSCmdlet
{
    protected override void ProcessRecord() => AU3.WinMinimizeAll();
}

/// <summary>
/// Emits the result of AU3.WinGetState for a window chosen either by title and optional text or by
/// handle.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinState")]
public class Get_AU3WinState : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    /// <summary>
    /// An omitted -Text leaves this empty, so a title-only call reaches WinGetState as (title, "").
    /// </summary>
    private string text = string.Empty;

    [ValidateNotNull]
    [AllowEmptyString]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [AllowEmptyString]
    [ValidateNotNull]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    public string Text
    {
        get => text;
        set => text = value;
    }

    /// <summary>
    /// The literal "Handle" must match the ParameterSetName on the WinHandle property exactly; if
    /// one is renamed without the other, every call falls through to the title/text overload.
    /// </summary>
    protected override void ProcessRecord() => WriteObject(
        ParameterSetName == "Handle" ? AU3.WinGetState(winHandle) : AU3.WinGetState(title, text));
}

/// <summary>
/// Uses the same two-set dispatch as Get-AU3WinState but emits what AU3.WinGetProcess returns.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinProcess")]
public class Get_AU3WinProcess : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;

    [ValidateNotNull]
    [AllowEmptyString]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.WinGetProcess(winHandle)
        : AU3.WinGetProcess(title, text));
}

/// <summary>
/// Emits the value of AU3.WinGetClassList for the window chosen by title/text or handle. Its
/// attributes are listed in a different order from its neighbours', which does not change how
/// parameters bind.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinClassList")]
public class Get_AU3WinClassList : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.WinGetClassList(winHandle)
        : AU3.WinGetClassList(title, text));
}

/// <summary>
/// Declares no parameters, so each invocation makes one AU3.WinGetCaretPos call and writes its
/// result.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinCaretPos", DefaultParameterSetName = "Text")]
public class Get_AU3WinCaretPos : PSCmdlet
{
    protected override void ProcessRecord() => WriteObject(AU3.WinGetCaretPos());
}

/// <summary>
/// With DefaultParameterSetName = "Text", a call whose arguments fit both sets resolves to the
/// title/text form. It otherwise mirrors the other window queries and emits AU3.WinGetClientSize.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinClientSize", DefaultParameterSetName = "Text")]
public class Get_AU3WinClientSize : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;

    [ValidateNotNull]
    [AllowEmptyString]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.WinGetClientSize(winHandle)
        : AU3.WinGetClientSize(title, text));
}

/// <summary>
/// Emits AU3.ControlGetPos for one control, which the two sets identify differently. Handle needs a
/// mandatory ControlHandle at position 1 beside the window handle. Text takes an optional control
/// string at position 2, after title and text.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3ControlPos", DefaultParameterSetName = "Text")]
public class Get_AU3ControlPos : PSCmdlet
{
    private nint winHandle;
    /// <summary>
    /// Bound only in the Handle set; the Text set leaves it zero and uses the control string
    /// instead.
    /// </summary>
    private nint controlHandle;
    private string title = string.Empty;
    private string text = string.Empty;
    /// <summary>
    /// Starts empty so that an omitted -Control in the Text set reaches AU3.ControlGetPos as ""
    /// rather than null.
    /// </summary>
    private string control = string.Empty;

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 1, Mandatory = true, ParameterSetName = "Handle")]
    public nint ControlHandle
    {
        get => controlHandle;
        set => controlHandle = value;
    }

    [AllowEmptyString]
    [ValidateNotNull]
    [Parameter(Position = 2, Mandatory = false, ParameterSetName = "Text")]
    public string Control
    {
        get => control;
        set => control = value;
    }

    /// <summary>
    /// Identifiers are never mixed across sets: the handle branch passes both handles, and the
    /// other branch passes the three strings.
    /// </summary>
    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.ControlGetPos(winHandle, controlHandle)
        : AU3.ControlGetPos(title, text, control));
}

/// <summary>
/// Emits AU3.ControlGetHandle. Here the Control string belongs to both sets, at position 1 after a
/// handle and position 2 after title and text, so the Handle branch pairs a window handle with a
/// control string.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3ControlHandle")]
public class Get_AU3ControlHandle : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;
    private string control = string.Empty;

    [AllowEmptyString]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [ValidateNotNull]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Handle")]
    [Parameter(Position = 2, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Control
    {
        get => control;
        set => control = value;
    }

    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.ControlGetHandle(winHandle, control)
        : AU3.ControlGetHandle(title, text, control));
}

/// <summary>
/// Takes no parameters and emits the result of AU3.MouseGetPos once per record.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3MousePos", DefaultParameterSetName = "Text")]
public class Get_AU3MousePos : PSCmdlet
{
    protected override void ProcessRecord() => WriteObject(AU3.MouseGetPos());
}

/// <summary>
/// Emits AU3.WinGetPos for the window selected by title/text or handle, with Text as the default
/// set when binding alone cannot decide.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinPos", DefaultParameterSetName = "Text")]
public class Get_AU3WinPos : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    protected override void ProcessRecord() => WriteObject(
        ParameterSetName == "Handle" ? AU3.WinGetPos(winHandle) : AU3.WinGetPos(title, text));
}

/// <summary>
/// Looks a window up by title and optional text only. It therefore has one unnamed parameter set
/// and no handle input, and the AsText switch selects which AU3 lookup runs.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinHandle")]
public class Get_AU3WinHandle : PSCmdlet
{
    /// <summary>
    /// False unless -AsText is given; when true, AU3.WinGetHandleAsText runs instead of
    /// AU3.WinGetHandle with the same title and text.
    /// </summary>
    private bool asText;
    private string title = string.Empty;
    private string text = string.Empty;

    [ValidateNotNull]
    [AllowEmptyString]
    [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true)]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false)]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [Parameter(Mandatory = false)]
    public SwitchParameter AsText
    {
        get => asText;
        set => asText = value;
    }

    /// <summary>
    /// The object cast gives the conditional a single type for both branches, so the two calls'
    /// results can flow into one WriteObject.
    /// </summary>
    protected override void ProcessRecord() =>
        WriteObject(asText ? AU3.WinGetHandleAsText(title, text) : (object)AU3.WinGetHandle(title, text));
}

/// <summary>
/// Takes no input and emits the value AU3.Error returns at the moment the cmdlet runs.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3ErrorCode")]
public class Get_AU3ErrorCode : PSCmdlet
{
    protected override void ProcessRecord() => WriteObject(AU3.Error());
}

/// <summary>
/// Calls AU3.Init once per record and writes nothing to the pipeline.
/// </summary>
[Cmdlet(VerbsData.Initialize, "AU3")]
public class Initialize_AU3 : PSCmdlet
{
    protected override void ProcessRecord() => AU3.Init();
}

/// <summary>
/// Activates the window chosen by title/text or handle and, unlike the minimize cmdlets, writes the
/// result of AU3.WinActivate.
/// </summary>
[Cmdlet(VerbsCommon.Show, "AU3WinActivate")]
public class Show_AU3WinActivate : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    protected override void ProcessRecord() => WriteObject(
        ParameterSetName == "Handle" ? AU3.WinActivate(winHandle) : AU3.WinActivate(title, text));
}

/// <summary>
/// Ends a window through one of four AU3 calls. The parameter set picks handle or title/text, and
/// the Force switch picks WinKill over WinClose within that set.
/// </summary>
[Cmdlet(VerbsCommon.Close, "AU3Win")]
public class Close_AU3Win : PSCmdlet
{
    private bool force;
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;

    [AllowEmptyString]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [ValidateNotNull]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    /// <summary>
    /// Declared without a ParameterSetName, so -Force is accepted with either the Title or the
    /// WinHandle form.
    /// </summary>
    [Parameter(Mandatory = false)]
    public SwitchParameter Force
    {
        get => force;
        set => force = value;
    }

    /// <summary>
    /// For example, "Close-AU3Win 'Notepad' -Force" binds the Text set with force true, so
    /// AU3.WinKill("Notepad", "") runs; without -Force, AU3.WinClose gets the same arguments.
    /// </summary>
    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? (force ? AU3.WinKill(winHandle) : AU3.WinClose(winHandle))
        : (force ? AU3.WinKill(title, text) : AU3.WinClose(title, text)));
}

/// <summary>
/// Waits through AU3.WinWaitClose for the window given by title/text or handle, and emits the
/// result.
/// </summary>
[Cmdlet(VerbsLifecycle.Wait, "AU3WinClose", DefaultParameterSetName = "Text")]
public class Wait_AU3WinClose : PSCmdlet
{
    private nint winHandle;
    /// <summary>
    /// Zero when -Timeout is omitted; the value goes to AU3 as is, with no range check here.
    /// </summary>
    private int timeout;
    private string title = string.Empty;
    private string text = string.Empty;

    [AllowEmptyString]
    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [AllowEmptyString]
    public string Text
    {
        get => text;
        set => text = value;
    }

    /// <summary>
    /// Timeout is optional in both sets: position 1 after a handle, and position 2 after title and
    /// text because Text holds position 1 there.
    /// </summary>
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Handle")]
    [AllowEmptyString]
    [ValidateNotNull]
    [Parameter(Position = 2, Mandatory = false, ParameterSetName = "Text")]
    public int Timeout
    {
        get => timeout;
        set => timeout = value;
    }

    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.WinWaitClose(winHandle, timeout)
        : AU3.WinWaitClose(title, text, timeout));
}

/// <summary>
/// Same layout as Wait-AU3WinClose, but it forwards to AU3.WinWaitNotActive and writes that call's
/// result.
/// </summary>
[Cmdlet(VerbsLifecycle.Wait, "AU3WinNotActive")]
public class Wait_AU3WinNotActive : PSCmdlet
{
    private nint winHandle;
    private int timeout;
    private string title = string.Empty;
    private string text = string.Empty;

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Handle")]
    [Parameter(Position = 2, Mandatory = false, ParameterSetName = "Text")]
    [AllowEmptyString]
    public int Timeout
    {
        get => timeout;
        set => timeout = value;
    }

    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.WinWaitNotActive(winHandle, timeout)
        : AU3.WinWaitNotActive(title, text, timeout));
}

/// <summary>
/// Passes an option name and an integer value straight to AU3.SetOption and emits its return value.
/// Both parameters are mandatory, so PowerShell binds them before ProcessRecord reads the fields.
/// </summary>
[Cmdlet(VerbsCommon.Set, "AU3Option")]
public class Set_AU3Option : PSCmdlet
{
    /// <summary>
    /// Has no initializer, unlike the string fields elsewhere; because Option is mandatory and
    /// not-null, it is set before ProcessRecord uses it.
    /// </summary>
    private string option;
    private int optionValue;

    [Parameter(Position = 0, Mandatory = true)]
    [ValidateNotNull]
    public string Option
    {
        get => option;
        set => option = value;
    }

    [Parameter(Position = 1, Mandatory = true)]
    [ValidateNotNull]
    public int Value
    {
        get => optionValue;
        set => optionValue = value;
    }

    protected override void ProcessRecord() => WriteObject(AU3.SetOption(option, optionValue));
}

/// <summary>
/// Sends the Key string through AU3.Send with an optional integer Mode and writes nothing to the
/// pipeline.
/// </summary>
[Cmdlet(VerbsCommunications.Send, "AU3Key")]
public class Send_AU3Key : PSCmdlet
{
    private string key = string.Empty;
    /// <summary>
    /// Zero when -Mode is omitted, and forwarded unchanged to AU3.Send.
    /// </summary>
    private int mode;

    [Parameter(Position = 0, Mandatory = true)]
    [ValidateNotNull]
    public string Key
    {
        get => key;
        set => key = value;
    }

    [Parameter(Position = 1, Mandatory = false)]
    [ValidateNotNull]
    public int Mode
    {
        get => mode;
        set => mode = value;
    }

    protected override void ProcessRecord() => AU3.Send(key, mode);
}

/// <summary>
/// Waits through AU3.WinWait for a window named by title/text or by handle, with the same optional
/// Timeout layout as the other wait cmdlets, and emits the result.
/// </summary>
[Cmdlet(VerbsLifecycle.Wait, "AU3Win")]
public class Wait_AU3Win : PSCmdlet
{
    private nint winHandle;
    private int timeout;
    private string title = string.Empty;
    private string text = string.Empty;

    [AllowEmptyString]
    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Handle")]
    [ValidateNotNull]
    [Parameter(Position = 2, Mandatory = false, ParameterSetName = "Text")]
    [AllowEmptyString]
    public int Timeout
    {
        get => timeout;
        set => timeout = value;
    }

    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.WinWait(winHandle, timeout)
        : AU3.WinWait(title, text, timeout));
}

/// <summary>
/// Forwards to AU3.WinWaitActive using the shared wait-cmdlet layout. For example,
/// "Wait-AU3WinActive 'Untitled' '' 5" binds Title, an empty Text and Timeout 5 in the Text set.
/// </summary>
[Cmdlet(VerbsLifecycle.Wait, "AU3WinActive")]
public class Wait_AU3WinActive : PSCmdlet
{
    private nint winHandle;
    private int timeout;
    private string title = string.Empty;
    private string text = string.Empty;

    [AllowEmptyString]
    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [AllowEmptyString]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Handle")]
    [ValidateNotNull]
    [Parameter(Position = 2, Mandatory = false, ParameterSetName = "Text")]
    public int Timeout
    {
        get => timeout;
        set => timeout = value;
    }

    protected override void ProcessRecord() => WriteObject(ParameterSetName == "Handle"
        ? AU3.WinWaitActive(winHandle, timeout)
        : AU3.WinWaitActive(title, text, timeout));
}

/// <summary>
/// Emits AU3.WinGetTitle for the window selected by title/text or handle. In the Text set, the
/// supplied title and text are themselves the arguments handed to WinGetTitle.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinTitle")]
public class Get_AU3WinTitle : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;

    [ValidateNotNull]
    [AllowEmptyString]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [AllowEmptyString]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    [ValidateNotNull]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    protected override void ProcessRecord() => WriteObject(
        ParameterSetName == "Handle" ? AU3.WinGetTitle(winHandle) : AU3.WinGetTitle(title, text));
}

/// <summary>
/// Emits AU3.WinGetText for a window chosen by title/text or handle, with the same ParameterSetName
/// dispatch as the other window queries.
/// </summary>
[Cmdlet(VerbsCommon.Get, "AU3WinText")]
public class Get_AU3WinText : PSCmdlet
{
    private nint winHandle;
    private string title = string.Empty;
    private string text = string.Empty;

    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Text", ValueFromPipeline = true)]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Title
    {
        get => title;
        set => title = value;
    }

    [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Text
    {
        get => text;
        set => text = value;
    }

    [ValidateNotNull]
    [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Handle", ValueFromPipeline = true)]
    public nint WinHandle
    {
        get => winHandle;
        set => winHandle = value;
    }

    protected override void ProcessRecord() => WriteObject(
        ParameterSetName == "Handle" ? AU3.WinGetText(winHandle) : AU3.WinGetText(title, text));
}

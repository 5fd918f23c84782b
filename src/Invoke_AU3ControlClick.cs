using System;
using System.Management.Automation;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Sends a mouse click command to a given control.</para>
  /// <para type="description">Sends a mouse click command to a given control.</para>
  /// <para type="link">AutoItX's AU3_ControlClick function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Invoke-AU3ControlClick -Title Calc -Control Edit1</para>
  /// <para>Clicks the mouse on the textbox of the Calculator application.</para>
  /// </example>
  /// <example>
  /// <para>C:\PS> Invoke-AU3ControlClick</para>
  /// <para>Clicks the mouse at the middle of the window that has focus.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3ControlClick", DefaultParameterSetName="Text")]
  public class Invoke_AU3ControlClick : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the string title of the window that will contain the control to click.
    /// <para type="description">This parameter is used with the parameter set 'Text'.  This 
    /// version of the cmdlet uses text to match the specified string as a non-regex pattern 
    /// based on whatever Title match mode options are set, and where lower ordinal values are
    /// assumed to have a higher Z order.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName="Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Title
    {
      // Title and WinHandle share position 0 and pipeline input in separate sets; a string selects
      // "Text", an IntPtr selects "Handle", and "Text" is the default. Being mandatory, Title is
      // prompted for when no argument is given.
      get { return this.title; }
      set { this.title = value; }
    }
    /// <summary>
    /// Gets or sets the window handle of the window that contains the control to click.
    /// <para type="description">This parameter is used with the parameter set 'Handle'.  This
    /// version of the cmdlet uses window handle values to perform its command.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName="Handle")]
    [ValidateNotNull]
    public IntPtr WinHandle
    {
      // Bound only in the "Handle" set; otherwise IntPtr.Zero.
      get { return this.winHandle; }
      set { this.winHandle = value; }
    }
    /// <summary>
    /// Gets or sets the string text of the window that will contain the control to click.
    /// <para type="description">This parameter is used with the parameter set 'Text'.  This
    /// version of the cmdlet uses text in the window title to optionally specify the window 
    /// that contains the control that will be clicked.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 1, ParameterSetName="Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Text
    {
      get { return this.text; }
      set { this.text = value; }
    }
    /// <summary>
    /// Gets or sets the control handle to be clicked.
    /// <para type="description">This parameter is used with the parameter set 'Handle'.  This
    /// version of the cmdlet uses the control's handle to perform the control click.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 1, ParameterSetName="Handle")]
    [ValidateNotNull]
    public IntPtr ControlHandle
    {
      // Mandatory in the "Handle" set, so a window handle always comes with a control handle.
      get { return this.controlHandle; }
      set { this.controlHandle = value; }
    }
    /// <summary>
    /// Gets or sets the control name to be clicked.
    /// <para type="description">This parameter is used with the parameter set 'Text'.  This
    /// version of the cmdlet uses the text or the control provided in the Control parameter
    /// to execute the control click.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 2, ParameterSetName="Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Control
    {
      // Optional in the "Text" set; an empty Control leaves the control unnamed.
      get { return this.control; }
      set { this.control = value; }
    }
    /// <summary>
    /// Gets or sets the Button parameter.
    /// <para type="description">This parameter is used in both available parameter sets (Handle
    /// and Text).  This parameter specifies which button should be clicked to execute the
    /// command.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 2, ParameterSetName="Handle")]
    [Parameter(Mandatory = false, Position = 3, ParameterSetName="Text")]
    [ValidateNotNull]
    public string Button
    {
      // Shared by both sets but one position later in "Text" (3) than in "Handle" (2), because
      // "Text" has three locating parameters before it and "Handle" two.
      get { return this.button; }
      set { this.button = value; }
    }
    /// <summary>
    /// Gets or sets the NumClicks parameter.
    /// <para type="description">This parameter is used with both available parameter
    /// sets (Handle and Text).  This parameter specifies the number of clicks that should
    /// occur for the given button being used for the command.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 3, ParameterSetName="Handle")]
    [Parameter(Mandatory = false, Position = 4, ParameterSetName="Text")]
    [ValidateNotNull]
    public int NumClicks
    {
      // The same one-slot shift applies to NumClicks, X and Y: 3, 4 and 5 in "Handle", 4, 5 and 6
      // in "Text".
      get { return this.numClicks; }
      set { this.numClicks = value; }
    }
    /// <summary>
    /// Gets or sets the X parameter.
    /// <para type="description">This parameter is used with both available parameter
    /// sets (Handle and Text).  This parameter specifies a relative X position within
    /// the client area to click.  Note that the x value must be within the dimensions of
    /// the client area.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 4, ParameterSetName="Handle")]
    [Parameter(Mandatory = false, Position = 5, ParameterSetName="Text")]
    [ValidateNotNull]
    public int X
    {
      // Defaults to int.MinValue + 1 when not bound, outside any real client coordinate, so "not
      // supplied" differs from 0, which is a valid edge position.
      get { return this.x; }
      set { this.x = value; }
    }
    /// <summary>
    /// Gets or sets the Y parameter.
    /// <para type="description">This parameter is used with both available parameter
    /// sets (Handle and Text).  This parameter specifies a relative Y position within
    /// the client area to click.  Note that the Y value must be within the dimensions of
    /// the client area.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 5, ParameterSetName="Handle")]
    [Parameter(Mandatory = false, Position = 6, ParameterSetName="Text")]
    [ValidateNotNull]
    public int Y
    {
      get { return this.y; }
      set { this.y = value; }
    }
    /// <summary>
    /// Empty-string defaults keep every string non-null whichever set is chosen.
    /// </summary>
    private string title = String.Empty;
    private IntPtr winHandle;
    private string text = String.Empty;
    private IntPtr controlHandle;
    private string control = String.Empty;
    /// <summary>
    /// With Button "left" and NumClicks 1 as defaults, leaving both out gives one left click.
    /// </summary>
    private string button = "left";
    private int numClicks = 1;
    /// <summary>
    /// X and Y share the marker value so either can be left unset on its own.
    /// </summary>
    private int x = int.MinValue + 1;
    private int y = int.MinValue + 1;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(this.ParameterSetName == "Handle"
        ? AU3.ControlClick(this.winHandle, this.controlHandle, this.button, this.numClicks, this.x, this.y)
        : AU3.ControlClick(this.title, this.text, this.control, this.button, this.numClicks, this.x, this.y));
    }
  }
}

using System;
using System.Management.Automation;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Moves a control within a window.</para>
  /// <para type="description">Moves a control within a window.  Use this command to move a control
  /// within a window by setting the new X and Y (top, left corner) coordinates with optional width
  /// and height parameters.  If width and height aren't specified they will be set with the current
  /// size.</para>
  /// <para type="link">AutoItX's AU3_ControlMove AutoItX function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Move-AU3Control -Title Form1 -Control Button1 -X 1400</para>
  /// <para>Moves the Button1 control (Exit button) to the X 1400 position within Form1.</para>
  /// </example>
  /// <example>
  /// <para>C:\PS> Move-AU3Control -Title Calc -Control CalcCtrl -X 1000 -Y 450 -Width 600 -Height 300</para>
  /// <para>Moves the CalcCtrl control to the X 1000, Y 450 positions, will also resize the control to
  /// 600 by 300.</para>
  /// </example>
  [Cmdlet(VerbsCommon.Move, "AU3Control", DefaultParameterSetName = "Text")]
  public class Move_AU3Control : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the Title parameter.
    /// <para type="description">This parameter is used with the parameter set 'Text'.  This 
    /// version of the cmdlet uses text to match the specified string as a non-regex pattern 
    /// based on whatever Title match mode options are set, and where lower ordinal values are
    /// assumed to have a higher Z order.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Title
    {
      // Title and WinHandle share position 0 and pipeline input in separate sets; the argument
      // type picks the set, and "Text" is the default.
      get { return this.title; }
      set { this.title = value; }
    }
    /// <summary>
    /// Gets or sets the window handle of the window that contains the control to move.
    /// <para type="description">This parameter is used with the parameter set 'Handle'.  This
    /// version of the cmdlet uses window handle values to perform its command.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName = "Handle")]
    [ValidateNotNull]
    public IntPtr WinHandle
    {
      // Bound only in the "Handle" set; otherwise IntPtr.Zero.
      get { return this.winHandle; }
      set { this.winHandle = value; }
    }
    /// <summary>
    /// Gets or sets the string text of the window that will contain the control to move.
    /// <para type="description">This parameter is used with the parameter set 'Text'.  This
    /// version of the cmdlet uses text in the window title to optionally specify the window 
    /// that contains the control that will be moved.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Text
    {
      get { return this.text; }
      set { this.text = value; }
    }
    /// <summary>
    /// Gets or sets the control handle to be moved.
    /// <para type="description">This parameter is used with the parameter set 'Handle'.  This
    /// version of the cmdlet uses the control's handle to perform the control move request.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Handle")]
    [ValidateNotNull]
    public IntPtr ControlHandle
    {
      // Mandatory in the "Handle" set, so both handles are always supplied together there.
      get { return this.controlHandle; }
      set { this.controlHandle = value; }
    }
    /// <summary>
    /// Gets or sets the control name to be moved.
    /// <para type="description">This parameter is used with the parameter set 'Text'.  This
    /// version of the cmdlet uses the text or the control provided in the Control parameter
    /// to execute the control move.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 2, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Control
    {
      // Optional in the "Text" set; unbound it stays empty.
      get { return this.control; }
      set { this.control = value; }
    }
    /// <summary>
    /// Gets or sets the X parameter.
    /// <para type="description">This parameter is used with both available parameter
    /// sets (Handle and Text).  This parameter specifies the new X position for the control.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 3, ParameterSetName = "Text")]
    [Parameter(Mandatory = true, Position = 2, ParameterSetName = "Handle")]
    [AllowEmptyString]
    [ValidateNotNull]
    public int X
    {
      // X and Y are mandatory in both sets, one position later in "Text" (3 and 4) than in
      // "Handle" (2 and 3), because "Text" has three locating parameters before them.
      get { return this.x; }
      set { this.x = value; }
    }
    /// <summary>
    /// Gets or sets the Y parameter.
    /// <para type="description">This parameter is used with both available parameter
    /// sets (Handle and Text).  This parameter specifies the new Y position for the control.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 4, ParameterSetName = "Text")]
    [Parameter(Mandatory = true, Position = 3, ParameterSetName = "Handle")]
    [AllowEmptyString]
    [ValidateNotNull]
    public int Y
    {
      // Y follows X directly in each set, so "Form1 '' Button1 1400 300" binds X=1400 and Y=300 in
      // the "Text" set.
      get { return this.y; }
      set { this.y = value; }
    }
    /// <summary>
    /// Gets or sets the Width parameter.
    /// <para type="description">This parameter is used with both available parameter
    /// sets (Handle and Text).  This parameter specifies the new Width for the control.  If
    /// this parameter is not supplied, the current width will be used.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 5, ParameterSetName = "Text")]
    [Parameter(Mandatory = false, Position = 4, ParameterSetName = "Handle")]
    [ValidateNotNull]
    [AllowEmptyString]
    public int Width
    {
      // Width and Height are optional and follow Y in each set; left unbound they keep the -1
      // initializer.
      get { return this.width; }
      set { this.width = value; }
    }
    /// <summary>
    /// Gets or sets the Height parameter.
    /// <para type="description">This parameter is used with both available parameter
    /// sets (Handle and Text).  This parameter specifies the new Height for the control.  If
    /// this parameter is not supplied, the current height will be used.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 6, ParameterSetName = "Text")]
    [Parameter(Mandatory = false, Position = 5, ParameterSetName = "Handle")]
    [ValidateNotNull]
    [AllowEmptyString]
    public int Height
    {
      // Height is checked apart from Width, so either can be given on its own.
      get { return this.height; }
      set { this.height = value; }
    }
    private string title = String.Empty;
    private IntPtr winHandle;
    private string text = String.Empty;
    private IntPtr controlHandle;
    private string control = String.Empty;
    /// <summary>
    /// X and Y have no marker default because both are mandatory and always bound.
    /// </summary>
    private int x;
    private int y;
    /// <summary>
    /// -1 marks "not supplied", so the control keeps its current size, as the summary states; 0
    /// would be a real size and cannot serve as the marker.
    /// </summary>
    private int width = -1;
    private int height = -1;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(this.ParameterSetName == "Handle"
        ? AU3.ControlMove(this.winHandle, this.controlHandle, this.x, this.y, this.width, this.height)
        : AU3.ControlMove(this.title, this.text, this.control, this.x, this.y, this.width, this.height));
    }
  }
}

using System;
using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Sends keyboard input to a control.</para>
  /// <para type="description">Sends keyboard input to a control.</para>
  /// <para type="link">AutoItX's AU3_ControlSend function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Send-AU3ControlKey -Text calc -Control Edit1 -Key "3"</para>
  /// <para>Sends keystroke of "3" to the Calculator's text box by using the text of the window.</para>
  /// </example>
  [Cmdlet(VerbsCommunications.Send, "AU3ControlKey", DefaultParameterSetName="Text")]
  public class Send_AU3ControlKey : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the string title of the window to be used for sending the keystrokes.
    /// <para type="description">Gets or sets the string title of the window to be used for 
    /// sending the keystrokes. This version of the cmdlet uses text to match the specified
    /// string as a non-regex pattern based on whatever Title match mode options are set, and
    /// where lower ordinal values are assumed to have a higher Z order.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Title
    {
      // Title and WinHandle share position 0 and pipeline input; the bound argument's type picks
      // "Text" or "Handle", and DefaultParameterSetName settles "Text" when the choice is
      // ambiguous.
      get { return this.title; }
      set { this.title = value; }
    }
    /// <summary>
    /// Gets or sets the window handle to use for sending the keystrokes.
    /// <para type="description">Gets or sets the window handle to use for sending the 
    /// keystrokes. This version of the cmdlet uses the window handle for finer control over 
    /// which window handle is to be used.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName = "Handle")]
    [ValidateNotNull]
    public IntPtr WinHandle
    {
      // Bound only in the "Handle" set; in the "Text" set it stays IntPtr.Zero.
      get { return this.winHandle; }
      set { this.winHandle = value; }
    }
    /// <summary>
    /// Gets or sets the string text to be used for sending the keystrokes.
    /// <para type="description">Gets or sets the string text to be used for sending the 
    /// keystrokes. This version of the cmdlet allows additional control for windows that
    /// might specify more text in the window title.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Text
    {
      // Optional and may be empty, so the window can be matched on Title alone.
      get { return this.text; }
      set { this.text = value; }
    }
    /// <summary>
    /// Gets or sets the control handle to use for sending the keystrokes.
    /// <para type="description">Gets or sets the control handle to use for sending the 
    /// keystrokes. This version of the cmdlet uses the control handle for finer control over 
    /// which control handle is to be used.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Handle")]
    [ValidateNotNull]
    public IntPtr ControlHandle
    {
      // Mandatory in the "Handle" set, so a window handle is always paired with a control handle
      // there, unlike the optional Control string in "Text".
      get { return this.controlHandle; }
      set { this.controlHandle = value; }
    }

    /// <summary>
    /// Gets or sets the string name of the control for sending the keystrokes.
    /// <para type="description">Gets or sets the string name of the control for sending the 
    /// keystrokes. This version of the cmdlet uses text that matches the first control that
    /// shows up on the window.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 2, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Control
    {
      // Optional in the "Text" set; an unbound Control stays empty.
      get { return this.control; }
      set { this.control = value; }
    }
    
    /// <summary>
    /// Gets or sets the key identification.
    /// <para type="description">Gets or sets the key identification. Refer to the AutoIt3 set
    /// of Send function documentation, as identification, modifier and named key strings are
    /// embedded identically to the same syntax for sending keystrokes to a window control.</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 2, ParameterSetName = "Handle")]
    [Parameter(Mandatory = true, Position = 3, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Key
    {
      // Key shifts position by set: position 2 after WinHandle and ControlHandle, position 3 after
      // Title, Text and Control. "-Text calc -Control Edit1 -Key 3" is named, so positions do not
      // matter there.
      get { return this.key; }
      set { this.key = value; }
    }
    
    /// <summary>
    /// Gets or sets the Mode parameter.
    /// <para type="description">Gets or sets the Mode parameter.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 3, ParameterSetName = "Handle")]
    [Parameter(Mandatory = false, Position = 4, ParameterSetName = "Text")]
    [ValidateNotNull]
    public int Mode
    {
      // Mode likewise sits at position 3 for "Handle" and 4 for "Text", one past Key in each set.
      get { return this.mode; }
      set { this.mode = value; }
    }
    /// <summary>
    /// Empty-string defaults keep every string parameter non-null whichever set is chosen.
    /// </summary>
    private string title = string.Empty;
    private IntPtr winHandle;
    private string text = string.Empty;
    /// <summary>
    /// IntPtr fields default to IntPtr.Zero when the "Text" set is used.
    /// </summary>
    private IntPtr controlHandle;
    private string control = string.Empty;
    private string key = string.Empty;
    /// <summary>
    /// Kept at 0 when -Mode is not bound.
    /// </summary>
    private int mode;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(this.ParameterSetName == "Handle"
        ? AU3.ControlSend(this.winHandle, this.controlHandle, this.key, this.mode)
        : AU3.ControlSend(this.title, this.text, this.control, this.key, this.mode));
    }
  }
}

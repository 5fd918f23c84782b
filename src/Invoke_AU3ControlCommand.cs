using System;
using System.Management.Automation;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Sends notification code to a combobox control.</para>
  /// <para type="description">Sends notification code to a combobox control.</para>
  /// <para type="link">AutoItX's AU3_ControlCommand function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS>Invoke-AU3ControlCommand -Title "calc" -Control ComboBox1 -Command SelectString -Extra "*.dll"</para>
  /// <para>Returns the first instance of DLL that matches on the window.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3ControlCommand", DefaultParameterSetName="Text")]
  public class Invoke_AU3ControlCommand : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the Title parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName="Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Title
    {
      // Title and WinHandle share position 0 and pipeline input in separate sets; the argument
      // type picks the set, with "Text" as the default.
      get { return this.title; }
      set { this.title = value; }
    }
    /// <summary>
    /// Gets or sets the window handle parameter.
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
    /// Gets or sets the Text property.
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
    /// Gets or sets the ControlHandle parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 1, ParameterSetName="Handle")]
    [ValidateNotNull]
    public IntPtr ControlHandle
    {
      // Mandatory in the "Handle" set, so both handles are always supplied together there.
      get { return this.controlHandle; }
      set { this.controlHandle = value; }
    }
    /// <summary>
    /// Gets or sets the Control parameter.
    /// </summary>
    [Parameter(Mandatory = false, Position = 2, ParameterSetName="Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Control
    {
      // Optional in the "Text" set; unbound it stays empty.
      get { return this.control; }
      set { this.control = value; }
    }
    /// <summary>
    /// Gets or sets the Command parameter.
    /// <para type="description">Specifies the command to perform on the control.  See AU3_ControlCommand in the AutoIt3
    /// documentation for more information specific to using this function's command set.</para>
    /// <para type="link">AU3_ControlCommand</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 2, ParameterSetName="Handle")]
    [Parameter(Mandatory = true, Position = 3, ParameterSetName="Text")]
    [ValidateNotNull]
    public string Command
    {
      // Mandatory at position 2 ("Handle") or 3 ("Text"); an empty command is refused because
      // AllowEmptyString is absent.
      get { return this.command; }
      set { this.command = value; }
    }
    /// <summary>
    /// Gets or sets the Extra parameter.
    /// <para type="description">Specifies additional text based on the command provided in the
    /// Command parameter.  See AU3_ControlCommand in AutoIt3 documentation for more info specific
    /// to using the function's command set.</para>
    /// <para type="link">AU3_ControlCommand</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 3, ParameterSetName="Handle")]
    [Parameter(Mandatory = false, Position = 4, ParameterSetName="Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Extra
    {
      // Extra follows Command in each set and may be empty for commands that need no argument.
      get { return this.extra; }
      set { this.extra = value; }
    }
    /// <summary>
    /// Empty-string defaults keep every string non-null, so an unbound Extra is passed as "".
    /// </summary>
    private string title = String.Empty;
    private IntPtr winHandle;
    private string text = String.Empty;
    private IntPtr controlHandle;
    private string control = String.Empty;
    private string command = String.Empty;
    private string extra = String.Empty;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(this.ParameterSetName == "Handle"
        ? AU3.ControlCommand(this.winHandle, this.controlHandle, this.command, this.extra)
        : AU3.ControlCommand(this.title, this.text, this.control, this.command, this.extra));
    }
  }
}

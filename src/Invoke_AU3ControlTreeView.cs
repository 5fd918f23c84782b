using System;
using System.Management.Automation;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Manipulates a TreeView control.</para>
  /// <para type="description">Manipulates a TreeView control.</para>
  /// <para type="link">AutoItX's AU3_ControlTreeView function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Invoke-AU3ControlTreeView -Title Explorer -Control SysTreeView321 -Command FindItem -Extra1 "Item1"</para>
  /// <para>Finds the named item provided.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3ControlTreeView", DefaultParameterSetName="Text")]
  public class Invoke_AU3ControlTreeView : PSCmdlet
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
      // type picks "Text" or "Handle", with "Text" as the default set.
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
    /// Gets or sets the parent control handle.
    /// </summary>
    [Parameter(Mandatory = true, Position = 1, ParameterSetName="Handle")]
    [ValidateNotNull]
    public IntPtr ControlHandle
    {
      // Mandatory in the "Handle" set, so a window handle is never used here without a control
      // handle.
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
      // Optional in the "Text" set; an unbound Control stays empty.
      get { return this.control; }
      set { this.control = value; }
    }
    /// <summary>
    /// Gets or sets the Command parameter.
    /// <para type="description">Specifies the command to perform on the control.  See AU3_ControlTreeView in the AutoIt3
    /// documentation for more information specific to using this function's command set.</para>
    /// <para type="link">AU3_ControlTreeView</para>
    /// </summary>
    [Parameter(Mandatory = true, Position = 2, ParameterSetName="Handle")]
    [Parameter(Mandatory = true, Position = 3, ParameterSetName="Text")]
    [ValidateNotNull]
    public string Command
    {
      // Command is mandatory in both sets but at different positions: 2 after the two handles, 3
      // after Title, Text and Control. It is not AllowEmptyString, so an empty command is refused
      // at binding.
      get { return this.command; }
      set { this.command = value; }
    }
    /// <summary>
    /// Gets or sets the Extra1 parameter.
    /// <para type="description">Specifies additional text based on the command provided in the
    /// Command parameter.  See AU3_ControlTreeView in the AutoIt3 documentation for more info specific
    /// to using this functions command set.</para>
    /// <para type="link">AU3_ControlTreeView</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 3, ParameterSetName="Handle")]
    [Parameter(Mandatory = false, Position = 4, ParameterSetName="Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Extra1
    {
      // Extra1 and Extra2 follow Command in each set (3 and 4 for "Handle", 4 and 5 for "Text")
      // and may be empty, as not every command uses them.
      get { return this.extra1; }
      set { this.extra1 = value; }
    }
    /// <summary>
    /// Gets or sets the Extra2 parameter.
    /// <para type="description">Specifies additional text based on the command provided in the
    /// Command parameter.  See AU3_ControlTreeView in the AutoIt3 documentation for more info specific
    /// to using this functions command set.</para>
    /// <para type="link">AU3_ControlTreeView</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 4, ParameterSetName="Handle")]
    [Parameter(Mandatory = false, Position = 5, ParameterSetName="Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Extra2
    {
      get { return this.extra2; }
      set { this.extra2 = value; }
    }
    /// <summary>
    /// Empty-string defaults keep every string non-null whichever set is chosen, and unused Extra
    /// values reach the call as "".
    /// </summary>
    private string title = String.Empty;
    private IntPtr winHandle;
    private string text = String.Empty;
    /// <summary>
    /// IntPtr fields stay IntPtr.Zero in the "Text" set.
    /// </summary>
    private IntPtr controlHandle;
    private string control = String.Empty;
    private string command = String.Empty;
    private string extra1 = String.Empty;
    private string extra2 = String.Empty;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(this.ParameterSetName == "Handle"
        ? AU3.ControlTreeView(this.winHandle, this.controlHandle, this.command, this.extra1, this.extra2)
        : AU3.ControlTreeView(this.title, this.text, this.control, this.command, this.extra1, this.extra2));
    }
  }
}

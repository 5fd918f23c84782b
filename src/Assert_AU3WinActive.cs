using System;
using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Assert that a specified window is active.</para>
  /// <para type="description">Assert that a specified window is active.</para>
  /// <para type="link">AutoItX's AU3_WinActive function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Assert-AU3WinActive -Title calc</para>
  /// <para>Assert that the Calculator application is currently active.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Assert, "AU3WinActive")]
  public class Assert_AU3WinActive : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the Title parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Title
    {
      // Title and WinHandle both sit at position 0 with pipeline input, each in its own parameter
      // set, so PowerShell chooses the set by whether the argument binds as a string or an IntPtr.
      get { return this.title; }
      set { this.title = value; }
    }
    /// <summary>
    /// Gets or sets the window handle parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName = "Handle")]
    [ValidateNotNull]
    public IntPtr WinHandle
    {
      // Only reachable in the "Handle" set; when the "Text" set is chosen this stays IntPtr.Zero.
      get { return this.winHandle; }
      set { this.winHandle = value; }
    }
    /// <summary>
    /// Gets or sets the Text property.
    /// </summary>
    [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Text")]
    [AllowEmptyString]
    [ValidateNotNull]
    public string Text
    {
      // AllowEmptyString lets -Text "" through, which the empty initializer also gives when Text
      // is omitted.
      get { return this.text; }
      set { this.text = value; }
    }
    /// <summary>
    /// Empty-string defaults keep Title and Text non-null in every parameter set, so downstream
    /// calls never see null.
    /// </summary>
    private string title = string.Empty;
    private IntPtr winHandle;
    private string text = string.Empty;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      int result = this.ParameterSetName == "Handle"
        ? AU3.WinActive(this.winHandle)
        : AU3.WinActive(this.title, this.text);
      this.WriteObject(result == 1);
    }
  }
}

using System;
using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Returns true or false if a window exists.</para>
  /// <para type="description">Returns true or false if a window exists.</para>
  /// <para type="link">AutoItX's AU3_WinExists function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Assert-AU3WinExists Untitled</para>
  /// <para>Returns true if the Untitled notepad session is open, otherwise an exception will be thrown.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Assert, "AU3WinExists")]
  public class Assert_AU3WinExists : PSCmdlet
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
      // Title and WinHandle share position 0 and pipeline input in separate sets; a string
      // argument selects "Text", an IntPtr selects "Handle".
      get { return this.title; }
      set { this.title = value; }
    }
    /// <summary>
    /// Gets or sets the window handle.
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true, ParameterSetName = "Handle")]
    [ValidateNotNull]
    public IntPtr WinHandle
    {
      // Only bound in the "Handle" set; otherwise it stays IntPtr.Zero.
      get { return this.winHandle; }
      set { this.winHandle = value; }
    }
    /// <summary>
    /// Gets or sets the Text parameter.
    /// </summary>
    [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Text")]
    [ValidateNotNull]
    [AllowEmptyString]
    public string Text
    {
      // Optional and may be empty; an unbound Text stays the empty initializer.
      get { return this.text; }
      set { this.text = value; }
    }
    /// <summary>
    /// Empty-string defaults keep Title and Text non-null whichever set is chosen.
    /// </summary>
    private string title = string.Empty;
    private IntPtr winHandle;
    private string text = string.Empty;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      int result = this.ParameterSetName == "Handle"
        ? AU3.WinExists(this.winHandle)
        : AU3.WinExists(this.title, this.text);
      this.WriteObject(result == 1);
    }
  }
}

using System.Management.Automation;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Causes a system shutdown operation.</para>
  /// <para type="description">Causes a system shutdown operation.</para>
  /// <para type="link">AutoIt ShutDown function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Invoke-AU3Shutdown 0</para>
  /// <para>Performs a shutdown with no options specified.</para>
  /// </example>
  /// <example>
  /// <para>C:\PS> Invoke-AU3Shutdown 1</para>
  /// <para>Shuts down the system (logs off current user), with the option to save all run away 
  /// applications first.</para>
  /// </example>
  /// <example>
  /// <para>C:\PS> Invoke-AU3Shutdown 5</para>
  /// <para>Shuts down the system (logs off current user) and forces running processes to close, without 
  /// reporting a 'force' error (code 20).</para>
  /// </example>
  /// <example>
  /// <para>C:\PS> Invoke-AU3Shutdown 9</para>
  /// <para>Reboots the system (restart), with the option to save all running applications first.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3Shutdown")]
  public class Invoke_AU3Shutdown : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the Flag parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
    [ValidateNotNull]
    public int Flag
    {
      // Mandatory and pipeline-bound, so each piped integer is bound to Flag in turn.
      get { return this.flag; }
      set { this.flag = value; }
    }
    /// <summary>
    /// The example values 0, 1, 5 and 9 are passed through unchanged; no range check is made here.
    /// </summary>
    private int flag;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(AU3.Shutdown(this.flag));
    }
  }
}

using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Causes the mouse scroll wheel to scroll up or down.</para>
  /// <para type="description">Causes the mouse scroll wheel to scroll up or down.</para>
  /// <para type="link">AutoItX's AU3_MouseWheel function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Invoke-AU3MouseWheel -Direction up</para>
  /// <para>Scrolls the mouse wheel up one click.</para>
  /// </example>
  /// <example>
  /// <para>C:\PS> Invoke-AU3MouseWheel -Direction down -NumClicks 5</para>
  /// <para>Scrolls the mouse wheel down five clicks.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3MouseWheel")]
  public class Invoke_AU3MouseWheel : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the Direction parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 0)]
    [ValidateNotNull]
    public string Direction
    {
      // Direction is mandatory, so this getter never returns the empty-string initializer once the
      // cmdlet runs; ValidateNotNull rejects a null value at binding.
      get { return this.direction; }
      set { this.direction = value; }
    }
    /// <summary>
    /// Gets or sets the NumClicks property.
    /// </summary>
    [Parameter(Mandatory = false, Position = 1)]
    [ValidateNotNull]
    public int NumClicks
    {
      get { return this.numClicks; }
      set { this.numClicks = value; }
    }
    #endregion Parameters

    #region privates
    /// <summary>
    /// Placeholder only; the Mandatory binding always overwrites it before processing.
    /// </summary>
    private string direction = string.Empty;
    /// <summary>
    /// Kept when -NumClicks is not bound, so a bare "Invoke-AU3MouseWheel up" scrolls one click.
    /// </summary>
    private int numClicks = 1;
    #endregion privates

    protected override void ProcessRecord()
    {
      AU3.MouseWheel(this.direction, this.numClicks);
    }
  }
}

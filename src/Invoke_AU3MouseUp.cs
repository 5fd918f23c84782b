using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Performs a mouse up event at the current mouse location.</para>
  /// <para type="description">Performs a mouse up event at the current mouse location.</para>
  /// <para type="link">AutoItX's AU3_MouseUp AutoItX function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Invoke-AU3MouseUp</para>
  /// <para>Simulates the release of the left mouse button.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3MouseUp")]
  public class Invoke_AU3MouseUp : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the Button parameter.
    /// </summary>
    [Parameter(Mandatory = false, Position = 0)]
    [ValidateNotNull]
    public string Button
    {
      // Optional at position 0, so a bare "Invoke-AU3MouseUp" uses the "left" initializer.
      get { return this.button; }
      set { this.button = value; }
    }
    /// <summary>
    /// Default when -Button is not bound; must stay a button name the down and up cmdlets agree on
    /// so pairs release what they pressed.
    /// </summary>
    private string button = "left";
    #endregion Parameters

    protected override void ProcessRecord()
    {
      AU3.MouseUp(this.button);
    }
  }
}

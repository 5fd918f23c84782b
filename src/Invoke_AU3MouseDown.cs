using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Performs a mouse down event at the current mouse location.</para>
  /// <para type="description">Performs a mouse down event at the current mouse location.</para>
  /// <para type="link">AutoItX's AU3_MouseDown AutoItX function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Invoke-AU3MouseDown</para>
  /// <para>Simulates the left mouse button being pressed at the current cursor location.</para>
  /// </example>
  /// <example>
  /// <para>C:\PS> Move-AU3Mouse 200 150; Invoke-AU3MouseDown</para>
  /// <para>Moves the mouse cursor to 200,150 and simulates the left mouse button being pressed.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3MouseDown")]
  public class Invoke_AU3MouseDown : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the Button parameter.
    /// </summary>
    [Parameter(Mandatory = false, Position = 0)]
    [ValidateNotNull]
    public string Button
    {
      // Optional at position 0, so "Move-AU3Mouse 200 150; Invoke-AU3MouseDown" presses the left
      // button at the moved position.
      get { return this.button; }
      set { this.button = value; }
    }
    /// <summary>
    /// Default when -Button is not bound; it matches the up cmdlet's default so a bare down/up pair
    /// presses and releases the same button.
    /// </summary>
    private string button = "left";
    #endregion Parameters

    protected override void ProcessRecord()
    {
      AU3.MouseDown(this.button);
    }
  }
}

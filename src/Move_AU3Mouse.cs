using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Moves the mouse to specified coordinates.</para>
  /// <para type="description">Moves the mouse to specified coordinates.</para>
  /// <para type="link">AU3_MouseMove AutoItX function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Move-AU3Mouse -X 100 -Y 50</para>
  /// <para>Moves the mouse to the 100, 50 coordinate.</para>
  /// </example>
  [Cmdlet(VerbsCommon.Move, "AU3Mouse")]
  public class Move_AU3Mouse : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// Gets or sets the X parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 0)]
    [ValidateNotNull]
    public int X
    {
      // X and Y are both mandatory and positional, so "Move-AU3Mouse 100 50" binds X=100 and Y=50
      // in that order.
      get { return this.x; }
      set { this.x = value; }
    }
    private int x;
    /// <summary>
    /// Gets or sets the Y parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 1)]
    [ValidateNotNull]
    public int Y
    {
      get { return this.y; }
      set { this.y = value; }
    }
    private int y;
    /// <summary>
    /// Gets or sets the Speed parameter.
    /// </summary>
    [Parameter(Mandatory = false, Position = 2)]
    [ValidateNotNull]
    public int Speed
    {
      get { return this.speed; }
      set { this.speed = value; }
    }
    /// <summary>
    /// Kept when -Speed is not bound; -1 sits outside any speed a caller would pass and marks "not
    /// supplied".
    /// </summary>
    private int speed = -1;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(AU3.MouseMove(this.x, this.y, this.speed));
    }
  }
}

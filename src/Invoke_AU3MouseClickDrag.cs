using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Performs a mouse click and drag operation.</para>
  /// <para type="description">Performs a mouse click and drag operation.</para>
  /// <para type="link">AutoItX's AU3_MouseClickDrag function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Invoke-AU3MouseClickDrag left 100 100 200 200</para>
  /// <para>Drags the mouse with the left button held from coordinate 100, 100 to 200, 200.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3MouseClickDrag")]
  public class Invoke_AU3MouseClickDrag : PSCmdlet
  {
    #region Parameters

    /// <summary>
    /// Gets or sets the Button parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 0)]
    [ValidateNotNull]
    public string Button
    {
      // Button is mandatory at position 0, so the "left" initializer is always replaced by the
      // caller's value.
      get { return this.button; }
      set { this.button = value; }
    }
    private string button = "left";
    /// <summary>
    /// Gets or sets the X1 parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 1)]
    [ValidateNotNull]
    public int X1
    {
      // Positions 1 to 4 are X1, Y1, X2, Y2, so "left 100 100 200 200" drags from 100,100 to
      // 200,200.
      get { return this.x1; }
      set { this.x1 = value; }
    }
    private int x1;
    /// <summary>
    /// Gets or sets the Y1 parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 2)]
    [ValidateNotNull]
    public int Y1
    {
      get { return this.y1; }
      set { this.y1 = value; }
    }
    private int y1;
    /// <summary>
    /// Gets or sets the X2 parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 3)]
    [ValidateNotNull]
    public int X2
    {
      get { return this.x2; }
      set { this.x2 = value; }
    }
    private int x2;
    /// <summary>
    /// Gets or sets the Y2 parameter.
    /// </summary>
    [Parameter(Mandatory = true, Position = 4)]
    [ValidateNotNull]
    public int Y2
    {
      get { return this.y2; }
      set { this.y2 = value; }
    }
    /// <summary>
    /// Start and end points are independent; equal points give a drag of zero length.
    /// </summary>
    private int y2;
    /// <summary>
    /// Speed of mouse movement (1-100, 1=fastest, default = 10).
    /// </summary>
    [Parameter(Mandatory = false, Position = 5)]
    [ValidateNotNull]
    public int Speed
    {
      get { return this.speed; }
      set { this.speed = value; }
    }
    /// <summary>
    /// Kept when -Speed is not bound; -1 is outside the 1-100 range in the summary and marks "not
    /// supplied", not the default of 10 itself.
    /// </summary>
    private int speed = -1;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(AU3.MouseClickDrag(this.button, this.x1, this.y1, this.x2, this.y2, this.speed));
    }
  }
}

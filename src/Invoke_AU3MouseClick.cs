using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Performs a mouse click at the specified x and y coordinates.</para>
  /// <para type="description">Performs a mouse click at the specified x and y coordinates.</para>
  /// <para type="link">AutoItX's AU3_MouseClick function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Invoke-AU3MouseClick -x 100 -y 100</para>
  /// <para>Clicks the mouse once at coordinate 100, 100.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Invoke, "AU3MouseClick")]
  public class Invoke_AU3MouseClick : PSCmdlet
  {
    #region Parameters
    /// <summary>
    /// <para type="description">Gets or sets the mouse button to be used for the mouse click.</para>
    /// <para type="description">The default for this parameter is 'left'.  'left' for the left
    /// mouse button, 'right' for the right mouse button and 'middle' for the middle button.</para>
    /// <para type="non-localizable">true, left, right, middle</para> 
    /// </summary>
    [Parameter(Mandatory = false, Position = 0)]
    [ValidateNotNull]
    public string Button
    {
      // Button is position 0, X and Y are 1 and 2, and NumClicks is 3, so "right 100 100 2"
      // double-clicks the right button at 100,100.
      get { return this.button; }
      set { this.button = value; }
    }
    /// <summary>
    /// Gets or sets the NumClicks property.
    /// <para type="description">Gets or sets the NumClicks property.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 3)]
    [ValidateNotNull]
    public int NumClicks
    {
      // Kept at 1 when not bound, giving a single click.
      get { return this.numClicks; }
      set { this.numClicks = value; }
    }
    /// <summary>
    /// Gets or sets the X parameter.
    /// <para type="description">Gets or sets the X (horizontal) position to be used for the 
    /// mouse click.  The default for this parameter is the horizontal center of the current 
    /// window.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 1)]
    [ValidateNotNull]
    public int X
    {
      // Defaults to int.MinValue + 1 when not bound, a value outside any real screen coordinate
      // that marks "not supplied" instead of 0, which is a valid position.
      get { return this.x; }
      set { this.x = value; }
    }
    /// <summary>
    /// Gets or sets the Y parameter.
    /// <para type="description">Gets or sets the Y (vertical) position to be used for the 
    /// mouse click. The default for this value is the vertical center of the current 
    /// window.</para>
    /// </summary>
    [Parameter(Mandatory = false, Position = 2)]
    [ValidateNotNull]
    public int Y
    {
      get { return this.y; }
      set { this.y = value; }
    }
    /// <summary>
    /// Speed of mouse movement (1=fastest, 0=instant move), default is 10 - Speed does not
    /// apply when specifying coordinates outside the current window.
    /// </summary>
    [Parameter(Mandatory = false, Position = 4)]
    [ValidateNotNull]
    public int Speed
    {
      get { return this.speed; }
      set { this.speed = value; }
    }
    private string button = "left";
    private int numClicks = 1;
    /// <summary>
    /// X and Y use the same marker value so either axis can be left unset independently.
    /// </summary>
    private int x = int.MinValue + 1;
    private int y = int.MinValue + 1;
    /// <summary>
    /// -1 marks an unbound speed; 0 is a real value (instant move) and so cannot serve as the
    /// marker.
    /// </summary>
    private int speed = -1;
    #endregion Parameters

    protected override void ProcessRecord()
    {
      this.WriteObject(AU3.MouseClick(this.button, this.x, this.y, this.numClicks, this.speed));
    }
  }
}

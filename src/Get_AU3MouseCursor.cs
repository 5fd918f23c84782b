using System.Management.Automation;
using AutoIt;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Gets the mouse cursor ID number.</para>
  /// <para type="description">Gets the mouse cursor ID number.</para>
  /// <para type="link">AutoItX's AU3_MouseGetCursor function</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Get-AU3MouseCursor</para>
  /// </example>
  [Cmdlet(VerbsCommon.Get, "AU3MouseCursor")]
  public class Get_AU3MouseCursor : PSCmdlet
  {
    protected override void ProcessRecord()
    {
      this.WriteObject(AU3.MouseGetCursor());
    }
  }
}

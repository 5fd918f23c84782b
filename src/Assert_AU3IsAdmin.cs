using System.Management.Automation;
using AutoIt.Com;

namespace AutoIt.AutoItX.PowerShell
{
  /// <summary>
  /// <para type="synopsis">Checks to determine whether the active user has admin rights.</para>
  /// <para type="description">Checks to determine whether the active user has admin rights.</para>
  /// </summary>
  /// <example>
  /// <para>C:\PS> Assert-AU3IsAdmin</para>
  /// <para>This command will throw an exception if the user context is being impersonated using the 
  /// Invoke-AU3RunAsSet cmdlet with an account that does not have Admin access, or if the process is 
  /// being executed from a non Admin account without using the RunAs option (or AutoIt's RunAsSet 
  /// function).</para>
  /// <para>A return value of false indicates one of the two assumptions are true.  A true value indicates
  /// that the process is being executed under an account with admin rights, or it is currently set to 
  /// impersonate a user that has admin rights.</para>
  /// </example>
  [Cmdlet(VerbsLifecycle.Assert, "AU3IsAdmin")]
  public class Assert_AU3IsAdmin : PSCmdlet
  {
    protected override void ProcessRecord()
    {
      this.WriteObject(AU3.IsAdmin() == 1);
    }
  }
}

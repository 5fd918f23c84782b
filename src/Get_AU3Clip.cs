namespace AutoIt.AutoItX.PowerShell
{
    using System.Management.Automation;

    /// <summary>
    /// Takes no parameters.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AU3Clip")]
    public class Get_AU3Clip : PSCmdlet
    {
    }
}

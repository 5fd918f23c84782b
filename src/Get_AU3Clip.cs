/*
 * Cmdlet that takes no parameters and writes the result of AU3.ClipGet to the pipeline.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsCommon.Get, "AU3Clip")]
    public class Get_AU3Clip : PSCmdlet
    {
        protected override void ProcessRecord()
        {
            this.WriteObject(AU3.ClipGet());
        }
    }
}

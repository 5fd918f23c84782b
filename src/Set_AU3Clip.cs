/*
 * Cmdlet that passes Text to AU3.ClipPut and writes the result. Each piped string causes a
 * separate call.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsCommon.Set, "AU3Clip")]
    public class Set_AU3Clip : PSCmdlet
    {
        private string text = String.Empty;
        /// <summary>
        /// AllowEmptyString lets "" through this mandatory parameter, so an empty string can be
        /// sent.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [ValidateNotNull]
        [AllowEmptyString]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        protected override void ProcessRecord()
        {
            this.WriteObject(AU3.ClipPut(this.text));
        }
    }
}

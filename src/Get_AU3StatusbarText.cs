/*
 * Cmdlet that writes the result of AU3.StatusbarGetText for a window given by Title and optional
 * Text or by WinHandle. The optional Part value is passed in both forms. No default parameter set
 * is declared, so the arguments supplied must make the set clear.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsCommon.Get, "AU3StatusbarText")]
    public class Get_AU3StatusbarText : PSCmdlet
    {
        private string title = String.Empty;
        /// <summary>
        /// AllowEmptyString is what lets this mandatory parameter take "".
        /// </summary>
        [AllowEmptyString]
        [ValidateNotNull]
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Text", ValueFromPipeline = true)]
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        private IntPtr winHandle;
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Handle", ValueFromPipeline = true)]
        [ValidateNotNull]
        public IntPtr WinHandle
        {
            get { return this.winHandle; }
            set { this.winHandle = value; }
        }

        private string text = String.Empty;
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Text")]
        [ValidateNotNull]
		[AllowEmptyString]
		public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }
        
        /// <summary>
        /// Defaults to 1 when omitted. Its position depends on the set: "Get-AU3StatusbarText $h 2"
        /// binds Part=2 at position 1 in Handle, while "Get-AU3StatusbarText 'win' '' 2" binds it
        /// at position 2 after Text.
        /// </summary>
        private int part = 1;
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Handle")]
        [Parameter(Mandatory = false, Position = 2, ParameterSetName = "Text")]
        [ValidateNotNull]
        public int Part
        {
            get { return this.part; }
            set { this.part = value; }
        }

        protected override void ProcessRecord()
        {
            // Handle passes the handle and part, and any other set passes title, text and part.
            this.WriteObject(this.ParameterSetName == "Handle"
                ? AU3.StatusbarGetText(this.winHandle, this.part)
                : AU3.StatusbarGetText(this.title, this.text, this.part));
        }
    }
}

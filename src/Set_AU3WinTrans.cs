/*
 * Cmdlet that passes a window, chosen by Title and optional Text or by WinHandle, together with
 * the Flags value to AU3.WinSetTrans, and writes the result. No default parameter set is declared,
 * so the arguments must make the set clear. Piped titles or handles each produce one call.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsCommon.Set, "AU3WinTrans")]
    public class Set_AU3WinTrans : PSCmdlet
    {
        private string title = String.Empty;
        /// <summary>
        /// The mandatory Title accepts "" only because of AllowEmptyString.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Text", ValueFromPipeline = true)]
        [AllowEmptyString]
        [ValidateNotNull]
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
        [ValidateNotNull] [AllowEmptyString]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// The public Flags property reads and writes this trans field, and ProcessRecord passes
        /// trans to AU3.WinSetTrans.
        /// </summary>
        private int trans;
        /// <summary>
        /// Mandatory at position 1 in the Handle set and position 2 in the Text set. For example,
        /// "Set-AU3WinTrans $h 5" gives trans=5.
        /// </summary>
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Handle")]
        [Parameter(Mandatory = true, Position = 2, ParameterSetName = "Text")]
        [ValidateNotNull]
        public int Flags
        {
            get { return this.trans; }
            set { this.trans = value; }
        }

        protected override void ProcessRecord()
        {
            // The set name must be exactly Handle for the handle overload to run.
            this.WriteObject(this.ParameterSetName == "Handle"
                ? AU3.WinSetTrans(this.winHandle, this.trans)
                : AU3.WinSetTrans(this.title, this.text, this.trans));
        }
    }
}

/*
 * Cmdlet that passes a window, given by Title and optional Text or by WinHandle, together with
 * Flag to AU3.WinSetOnTop, and writes the result. No default parameter set is declared, so the
 * arguments must make the set clear. Each piped title or handle produces one call with the same
 * Flag.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsCommon.Set, "AU3WinOnTop")]
    public class Set_AU3WinOnTop : PSCmdlet
    {
        private string title = String.Empty;
        /// <summary>
        /// AllowEmptyString allows "" on this mandatory parameter.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Text", ValueFromPipeline = true)]
        [ValidateNotNull]
        [AllowEmptyString]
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
        [AllowEmptyString]
        [ValidateNotNull]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }
        
        /// <summary>
        /// Mandatory in both sets: position 1 after WinHandle and position 2 after Title and Text.
        /// For example, "Set-AU3WinOnTop $h 1" binds Flag=1 in the Handle set.
        /// </summary>
        private int flag;
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Handle")]
        [Parameter(Mandatory = true, Position = 2, ParameterSetName = "Text")]
        [ValidateNotNull]
        public int Flag
        {
            get { return this.flag; }
            set { this.flag = value; }
        }

        protected override void ProcessRecord()
        {
            // The Handle branch passes handle and flag, and the string branch passes title, text
            // and flag.
            this.WriteObject(this.ParameterSetName == "Handle"
                ? AU3.WinSetOnTop(this.winHandle, this.flag)
                : AU3.WinSetOnTop(this.title, this.text, this.flag));
        }
    }
}

/*
 * Cmdlet that passes a window, identified by Title and optional Text or by WinHandle, together
 * with Flags to AU3.WinSetState, and writes the return value. Because there is no default
 * parameter set, binding relies on the supplied arguments to pick the set. Pipeline input binds to
 * Title or WinHandle, giving one call per item.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsCommon.Set, "AU3WinState")]
    public class Set_AU3WinState : PSCmdlet
    {
        private string title = String.Empty; 
        /// <summary>
        /// A mandatory string refuses "" unless AllowEmptyString is present, as it is here.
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
        [ValidateNotNull]
        [AllowEmptyString]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// Required in both sets, at position 1 with a handle and at position 2 after Title and
        /// Text. The value is passed through unchanged.
        /// </summary>
        private int flags;
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Handle")]
        [Parameter(Mandatory = true, Position = 2, ParameterSetName = "Text")]
        [ValidateNotNull]
        public int Flags
        {
            get { return this.flags; }
            set { this.flags = value; }
        }

        protected override void ProcessRecord()
        {
            // Only the exact name Handle selects the handle overload.
            this.WriteObject(this.ParameterSetName == "Handle"
                ? AU3.WinSetState(this.winHandle, this.flags)
                : AU3.WinSetState(this.title, this.text, this.flags));
        }
    }
}

/*
 * Cmdlet that emits the result of AU3.ControlGetFocus for a window given either by Title and
 * optional Text or by WinHandle. Unlike the control cmdlets, it takes no control argument in
 * either set. Piped input binds to Title or WinHandle and triggers one call per item.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsCommon.Get, "AU3ControlFocus", DefaultParameterSetName = "Text")]
    public class Get_AU3ControlFocus : PSCmdlet
    {
        private string title = String.Empty;
        /// <summary>
        /// AllowEmptyString is what permits "" on this mandatory parameter.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Text", ValueFromPipeline = true)]
        [AllowEmptyString]
        [ValidateNotNull]
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// When omitted, Text stays String.Empty, and that value is passed on.
        /// </summary>
        private string text = String.Empty;
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Text")]
        [AllowEmptyString]
        [ValidateNotNull]
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        private IntPtr winHandle;
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Handle", ValueFromPipeline = true)]
        [ValidateNotNull]
        public IntPtr WinHandle
        {
            get { return this.winHandle; }
            set { this.winHandle = value; }
        }

        protected override void ProcessRecord()
        {
            // The Handle set passes only the window handle, and the Text set passes the two
            // strings.
            this.WriteObject(this.ParameterSetName == "Handle"
                ? AU3.ControlGetFocus(this.winHandle)
                : AU3.ControlGetFocus(this.title, this.text));
        }
    }
}

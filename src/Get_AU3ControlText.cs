/*
 * Cmdlet that writes the result of AU3.ControlGetText to the pipeline. It reads from a control
 * named either by Title, Text and Control strings or by WinHandle and ControlHandle. The bound
 * parameter set picks which overload is called. Each piped title or handle produces one call and
 * one output object, with the remaining arguments bound once and shared across items.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    /// <summary>
    /// With Text as the default set, a binding that fits both sets resolves to the string overload.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "AU3ControlText", DefaultParameterSetName = "Text")]
    public class Get_AU3ControlText : PSCmdlet
    {
        private string title = String.Empty;
        /// <summary>
        /// The AllowEmptyString attribute is needed for this mandatory parameter to accept "".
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

        private IntPtr controlHandle;
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Handle")]
        [ValidateNotNull]
        public IntPtr ControlHandle
        {
            get { return this.controlHandle; }
            set { this.controlHandle = value; }
        }

        /// <summary>
        /// Starts as String.Empty, so an omitted Control reaches AU3 as an empty string, not null.
        /// </summary>
        private string control = String.Empty;
        [Parameter(Mandatory = false, Position = 2, ParameterSetName = "Text")]
        [AllowEmptyString]
        [ValidateNotNull]
        public string Control
        {
            get { return this.control; }
            set { this.control = value; }
        }

        protected override void ProcessRecord()
        {
            // The set name is compared exactly, so renaming Handle on the attributes without
            // changing it here routes every call to the string overload.
            this.WriteObject(this.ParameterSetName == "Handle"
                ? AU3.ControlGetText(this.winHandle, this.controlHandle)
                : AU3.ControlGetText(this.title, this.text, this.control));
        }
    }
}

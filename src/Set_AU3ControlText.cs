/*
 * Cmdlet that passes a target control and NewText to AU3.ControlSetText and writes the result. The
 * control is identified either by Title, Text and Control strings or by WinHandle and
 * ControlHandle. The bound parameter set decides the overload. NewText is mandatory in both sets
 * but sits at a different position in each. Piped titles or handles each cause one call with the
 * same NewText.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    /// <summary>
    /// As the default set, Text resolves bindings that could match either set.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "AU3ControlText", DefaultParameterSetName = "Text")]
    public class Set_AU3ControlText : PSCmdlet
    {
        private string title = String.Empty;
        /// <summary>
        /// AllowEmptyString is needed for this mandatory parameter to accept "".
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

        private IntPtr controlHandle;
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Handle")]
        [ValidateNotNull]
        public IntPtr ControlHandle
        {
            get { return this.controlHandle; }
            set { this.controlHandle = value; }
        }

        /// <summary>
        /// Defaults to String.Empty, so omitting Control passes an empty string.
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

        /// <summary>
        /// Unlike the other strings, this field has no initializer. Being mandatory in both sets,
        /// it is always bound before ProcessRecord runs. AllowEmptyString permits "", while
        /// ValidateNotNull rejects $null.
        /// </summary>
        private string newText;
        /// <summary>
        /// Position example: "Set-AU3ControlText $w $c 'hi'" fills WinHandle, ControlHandle and
        /// NewText in the Handle set. The string form needs Title, Text, Control and then NewText
        /// at position 3.
        /// </summary>
        [Parameter(Mandatory = true, Position = 3, ParameterSetName = "Text")]
        [Parameter(Mandatory = true, Position = 2, ParameterSetName = "Handle")]
        [AllowEmptyString]
        [ValidateNotNull]
        public string NewText
        {
            get { return this.newText; }
            set { this.newText = value; }
        }

        protected override void ProcessRecord()
        {
            // The Handle overload takes three arguments and the string overload takes four, with
            // NewText last in both.
            this.WriteObject(this.ParameterSetName == "Handle"
                ? AU3.ControlSetText(this.winHandle, this.controlHandle, this.newText)
                : AU3.ControlSetText(this.title, this.text, this.control, this.newText));
        }
    }
}

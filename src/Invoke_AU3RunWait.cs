/*
 * Cmdlet that passes Program, Dir and ShowFlag to AU3.RunWait and writes its return value. Program
 * accepts pipeline input, so each piped string produces one call with the same Dir and ShowFlag.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsLifecycle.Invoke, "AU3RunWait")]
    public class Invoke_AU3RunWait : PSCmdlet
    {
        private string program = String.Empty;
        /// <summary>
        /// There is no AllowEmptyString, so this mandatory parameter refuses an empty string at
        /// binding.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [ValidateNotNull]
        public string Program
        {
            get { return this.program; }
            set { this.program = value; }
        }

        private string dir = String.Empty;
        [Parameter(Mandatory = false, Position = 1)]
        [AllowEmptyString]
        [ValidateNotNull]
        public string Dir
        {
            get { return this.dir; }
            set { this.dir = value; }
        }

        /// <summary>
        /// An omitted ShowFlag is passed to AU3.RunWait as 1.
        /// </summary>
        private int showFlag = 1;
        [Parameter(Mandatory = false, Position = 2)]
        [ValidateNotNull]
        public int ShowFlag
        {
            get { return this.showFlag; }
            set { this.showFlag = value; }
        }

        protected override void ProcessRecord()
        {
            this.WriteObject(AU3.RunWait(this.program, this.dir, this.showFlag));
        }
    }
}

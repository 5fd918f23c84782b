/*
 * Cmdlet that forwards user, domain, password, logon flag, program, directory and show flag, in
 * that order, to AU3.RunAsWait and writes the value returned. It takes no pipeline input, so one
 * invocation makes one call. Its parameters mirror the RunAs cmdlet position for position.
 */
namespace AutoIt.AutoItX.PowerShell
{
    using System;
    using System.Management.Automation;
    using AutoIt.Com;

    [Cmdlet(VerbsLifecycle.Invoke, "AU3RunAsWait")]
    public class Invoke_AU3RunAsWait : PSCmdlet
    {
        /// <summary>
        /// Mandatory without AllowEmptyString, so PowerShell rejects "" for User, and likewise for
        /// Domain and Program.
        /// </summary>
        private string user = String.Empty;
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateNotNull]
        public string User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        private string domain = String.Empty;
        [Parameter(Mandatory = true, Position = 1)]
        [ValidateNotNull]
        public string Domain
        {
            get { return this.domain; }
            set { this.domain = value; }
        }

        /// <summary>
        /// AllowEmptyString lets an empty password pass mandatory-parameter validation.
        /// </summary>
        private string password = String.Empty;
        [Parameter(Mandatory = true, Position = 2)]
        [ValidateNotNull] [AllowEmptyString]
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// LogonFlag and ShowFlag both start at 1 and keep it unless supplied.
        /// </summary>
        private int logonFlag = 1;
        [Parameter(Mandatory = false, Position = 3)]
        [ValidateNotNull]
        public int LogonFlag
        {
            get { return this.logonFlag; }
            set { this.logonFlag = value; }
        }

        private string program = String.Empty;
        [Parameter(Mandatory = true, Position = 4)]
        [ValidateNotNull]
        public string Program
        {
            get { return this.program; }
            set { this.program = value; }
        }

        private string dir = String.Empty;
        [Parameter(Mandatory = false, Position = 5)]
        [AllowEmptyString]
        [ValidateNotNull]
        public string Dir
        {
            get { return this.dir; }
            set { this.dir = value; }
        }

        private int showFlag = 1;
        [Parameter(Mandatory = false, Position = 6)]
        [ValidateNotNull]
        public int ShowFlag
        {
            get { return this.showFlag; }
            set { this.showFlag = value; }
        }

        protected override void ProcessRecord()
        {
            // The argument order here must match AU3.RunAsWait's parameter order, since all the
            // values are plain strings and ints.
            this.WriteObject(AU3.RunAsWait(
                this.user, this.domain, this.password, this.logonFlag, this.program, this.dir, this.showFlag));
        }
    }
}

using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Xunit;

// The stand-in's desktop is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AU3.PowerShell.Tests;

/// <summary>
/// Runs the cmdlets in a runspace that imported the built module, each test on the sample desktop
/// as loaded afresh by Initialize-AU3.
/// </summary>
public abstract class HostedTest
{
    private static readonly Runspace Shell = Open();

    protected HostedTest() => Run("Initialize-AU3");

    protected static Runspace Open()
    {
        var state = InitialSessionState.CreateDefault2();
        state.ImportPSModule(Path.Combine(AppContext.BaseDirectory, "AU3.PowerShell.dll"));
        var runspace = RunspaceFactory.CreateRunspace(state);
        runspace.Open();
        return runspace;
    }

    /// <summary>Runs a script; the first error it writes fails the test.</summary>
    protected static Collection<PSObject> Run(string script, Runspace runspace = null)
    {
        using var shell = System.Management.Automation.PowerShell.Create();
        shell.Runspace = runspace ?? Shell;
        var output = shell.AddScript(script).Invoke();
        if (shell.Streams.Error.Count > 0)
        {
            throw new RuntimeException(shell.Streams.Error[0].ToString());
        }
        return output;
    }

    protected static object[] Values(string script) => Run(script).Select(o => o.BaseObject).ToArray();
}

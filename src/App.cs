/*
 * Starts the application in a mode chosen from the command line. It either runs a self-test whose
 * result becomes the process exit code, or opens the main window. The window can then run a UI
 * check, or, if no UI check is asked for, capture a screenshot.
 */
using System.Windows;

namespace TorbeVo;

public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        if (CommandLine.HasFlag(e.Args, "--self-test"))
        {
            // No window is opened here, so the process ends only when Shutdown is called with the
            // self-test's code.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
            var code = SelfTest.Run(CommandLine.Value(e.Args, "--self-test-root"));
            Shutdown(code);
            return;
        }

        var window = new MainWindow(e.Args);
        MainWindow = window;
        window.Show();
        var uiReport = CommandLine.Value(e.Args, "--verify-ui");
        if (!string.IsNullOrWhiteSpace(uiReport))
        {
            window.VerifyUiAndCapture(uiReport);
            return;
        }
        var screenshot = CommandLine.Value(e.Args, "--screenshot");
        if (!string.IsNullOrWhiteSpace(screenshot))
            window.CaptureWhenReady(screenshot);
    }
}

static class CommandLine
{
    public static bool HasFlag(string[] args, string name)
        => args.Any(x => string.Equals(x, name, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Accepts both "name=value" and "name value", ignoring case, and strips surrounding quotes.
    /// The first match wins, and a bare name given as the last argument yields null.
    /// </summary>
    public static string? Value(string[] args, string name)
    {
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i].StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
                return args[i][(name.Length + 1)..].Trim('"');
            if (string.Equals(args[i], name, StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                return args[i + 1].Trim('"');
        }

        return null;
    }
}

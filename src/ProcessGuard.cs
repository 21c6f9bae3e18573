using System.Diagnostics;

namespace TorbeVo;

internal static class ProcessGuard
{
    /// <summary>
    /// Any error while enumerating processes is reported as not running, so callers never see an
    /// exception.
    /// </summary>
    public static bool IsGameRunning()
    {
        try
        {
            return Process.GetProcessesByName("metin2client").Any(x => !x.HasExited);
        }
        catch
        {
            return false;
        }
    }
}

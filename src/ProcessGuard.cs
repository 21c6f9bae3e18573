/*
 * Reports whether a metin2client process is still alive. It disposes every process handle it
 * obtained and answers false if the query throws.
 */
using System.Diagnostics;

namespace TorbeVo;

internal static class ProcessGuard
{
    public static bool IsGameRunning()
    {
        try
        {
            var processes = Process.GetProcessesByName("metin2client");
            try
            {
                return processes.Any(x => !x.HasExited);
            }
            finally
            {
                foreach (var process in processes)
                    process.Dispose();
            }
        }
        catch
        {
            return false;
        }
    }
}

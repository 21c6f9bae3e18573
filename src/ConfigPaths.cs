/*
 * Finds the game client folder, either from --client-root or by searching upward from the
 * application folder. It then builds the paths of the three config files under UserData/config.
 */
using System.IO;

namespace TorbeVo;

internal sealed record ConfigPaths(
    string ClientRoot,
    string UserConfigDirectory,
    string MainConfig,
    string RendererConfig,
    string LocaleConfig)
{
    public static ConfigPaths Resolve(string[] args)
    {
        var explicitRoot = CommandLine.Value(args, "--client-root");
        var root = !string.IsNullOrWhiteSpace(explicitRoot)
            ? Path.GetFullPath(explicitRoot)
            : DiscoverClientRoot(AppContext.BaseDirectory);
        var userConfig = Path.Combine(root, "UserData", "config");
        return new ConfigPaths(
            root,
            userConfig,
            Path.Combine(userConfig, "metin2.cfg"),
            Path.Combine(userConfig, "renderer_backend.cfg"),
            Path.Combine(userConfig, "loca.cfg"));
    }

    private static string DiscoverClientRoot(string start)
    {
        var directory = new DirectoryInfo(Path.GetFullPath(start));
        // Checks the start folder and at most five parents, six in all. The first folder holding a
        // UserData folder or metin2client.exe wins; if none does, the start folder itself is used.
        for (int depth = 0; directory is not null && depth < 6; depth++, directory = directory.Parent)
        {
            if (Directory.Exists(Path.Combine(directory.FullName, "UserData")) ||
                File.Exists(Path.Combine(directory.FullName, "metin2client.exe")))
                return directory.FullName;
        }

        return Path.GetFullPath(start);
    }
}

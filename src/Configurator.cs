/*
 * Probes the machine for the configurator and self-tests its settings handling. One part checks
 * whether Direct3D 12 can create a device on the default adapter. Another lists the primary
 * display's modes, filtered and grouped by size. The self-test writes sample config files under a
 * given root and runs them through ConfigPaths, SettingsRepository, GameSettings and Localization,
 * asserting each expected result in turn. The outcome is reported as console text and an exit code
 * of 0 or 1.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace TorbeVo
{
    /// <summary>
    /// One screen size with its refresh rates; DisplayModes.Read fills RefreshRates with distinct
    /// values in ascending order.
    /// </summary>
    internal sealed record DisplayResolution(
        int Width,
        int Height,
        IReadOnlyList<int> RefreshRates)
    {
        /// <summary>
        /// Uses a multiplication sign, so 1920 by 1080 gives "1920 × 1080".
        /// </summary>
        public string Label => $"{Width} × {Height}";
    }

    internal static class HardwareProbe
    {
        /// <summary>
        /// Returns an HRESULT, where any non-negative value means success.
        /// </summary>
        [DllImport("d3d12.dll", ExactSpelling = true, SetLastError = false)]
        private static extern int D3D12CreateDevice(
            IntPtr adapter,
            int minimumFeatureLevel,
            ref Guid riid,
            out IntPtr device);

        /// <summary>
        /// Returns true when the device call's HRESULT is non-negative. A missing DLL or entry
        /// point gives false, and any other exception reaches the caller.
        /// </summary>
        public static bool IsDirectX12Available()
        {
            try
            {
                var direct3D12Device = new Guid("189819F1-1DB6-4B57-BE54-1821339B85F7");
                int result = D3D12CreateDevice(
                    IntPtr.Zero,
                    0xB000,
                    ref direct3D12Device,
                    out var device);

                // The returned pointer is a COM reference, so it is released here to keep the
                // probe from holding a device open.
                if (device != IntPtr.Zero)
                    Marshal.Release(device);
                return result >= 0;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }

    internal static class DisplayModes
    {
        // DEVMODEW is read as raw bytes: 220 long, dmSize at offset 68, and dmPelsWidth,
        // dmPelsHeight and dmDisplayFrequency at 172, 176 and 184.
        private const int DevModeSize = 220;

        [DllImport("user32.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = false)]
        private static extern bool EnumDisplaySettingsW(string? deviceName, int modeNumber, byte[] devMode);

        /// <summary>
        /// The primary display's modes within the range GameSettings.Normalize keeps, grouped by
        /// size with their refresh rates in ascending order. The given mode is always among them,
        /// so a machine without it still shows and keeps it.
        /// </summary>
        public static IReadOnlyList<DisplayResolution> Read(int width, int height, int frequency)
        {
            // The given mode is seeded first, so it is still listed when enumeration fails or
            // never reports it. It must still pass the range filter below, so a 640 × 480 mode is
            // dropped like any other.
            var modes = new List<(int Width, int Height, int Frequency)> { (width, height, frequency) };
            try
            {
                var devMode = new byte[DevModeSize];
                // dmSize must hold the buffer length before the call. It is written as a
                // little-endian 16-bit value at offset 68.
                BinaryPrimitives.WriteInt16LittleEndian(devMode.AsSpan(68), DevModeSize);
                // A null device name selects the primary display; the mode numbers run from 0
                // until the call fails.
                for (int mode = 0; EnumDisplaySettingsW(null, mode, devMode); mode++)
                    modes.Add((
                        BinaryPrimitives.ReadInt32LittleEndian(devMode.AsSpan(172)),
                        BinaryPrimitives.ReadInt32LittleEndian(devMode.AsSpan(176)),
                        BinaryPrimitives.ReadInt32LittleEndian(devMode.AsSpan(184))));
            }
            catch (DllNotFoundException)
            {
                // Without user32 only the given mode is listed.
            }
            catch (EntryPointNotFoundException)
            {
            }

            // Keeps widths 800–7680, heights 600–4320 and rates 30–1000 Hz. It then groups modes
            // by size and merges repeated rates. For example, (1920,1080,60), (1920,1080,144) and
            // (1920,1080,60) become one 1920 × 1080 entry with rates [60, 144], while a rate of 0
            // is filtered out.
            return modes
                .Where(x => x.Width is >= 800 and <= 7680 && x.Height is >= 600 and <= 4320 && x.Frequency is >= 30 and <= 1000)
                .GroupBy(x => (x.Width, x.Height))
                .OrderBy(x => x.Key.Width)
                .ThenBy(x => x.Key.Height)
                .Select(x => new DisplayResolution(x.Key.Width, x.Key.Height, x.Select(m => m.Frequency).Distinct().Order().ToArray()))
                .ToList();
        }
    }

    internal static class SelfTest
    {
        /// <summary>
        /// Overwrites the sample files under root, then checks load, save, normalization and
        /// localization in order. Each step relies on the files the earlier steps left behind.
        /// Returns 0 on success, or 1 with the exception on standard error.
        /// </summary>
        public static int Run(string root)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(root))
                    throw new InvalidOperationException("--self-test-root is required");
                // A relative root is resolved against the current directory.
                string absoluteRoot = Path.GetFullPath(root);
                var userConfig = Path.Combine(absoluteRoot, "UserData", "config");
                Directory.CreateDirectory(userConfig);
                // Writes UTF-8 without a byte order mark, with tab-separated keys and CRLF line
                // ends. The unknown key is there to show that saving keeps lines it does not
                // recognize.
                File.WriteAllText(Path.Combine(userConfig, "metin2.cfg"),
                    "WIDTH\t1280\r\nHEIGHT\t720\r\nFREQUENCY\t60\r\nGFX_PRESET_BASE\t3\r\nGFX_PRESET\t3\r\nUNKNOWN_JALBERA_KEY\tkeep-me\r\n",
                    new UTF8Encoding(false));
                File.WriteAllText(Path.Combine(userConfig, "renderer_backend.cfg"), "auto\r\n");
                // The locale file holds a code page and a language code separated by a space.
                File.WriteAllText(Path.Combine(userConfig, "loca.cfg"), "1252 it\r\n");
                var paths = ConfigPaths.Resolve(new[] { "--client-root", absoluteRoot });
                var repository = new SettingsRepository(paths);
                var loaded = repository.Load();
                Assert(loaded.Width == 1280 && loaded.Height == 720, "resolution load");
                Assert(loaded.Preset == 3, "preset load");
                loaded.Renderer = "dx12";
                loaded.LanguageCode = "pl";
                loaded.Preset = 1;
                loaded.FpsLimit = 144;
                loaded.InterfaceFont = "NotoSans";
                repository.Save(loaded);
                string result = File.ReadAllText(paths.MainConfig);
                Assert(result.Contains("UNKNOWN_JALBERA_KEY\tkeep-me", StringComparison.Ordinal), "unknown key preservation");
                // Saved lines use two tabs between key and value, which these exact-text checks
                // depend on.
                Assert(result.Contains("GFX_SETUP_VERSION\t\t7", StringComparison.Ordinal), "preset contract version");
                Assert(result.Contains("GFX_PRESET\t\t1", StringComparison.Ordinal), "named preset policy");
                // A named preset is saved as its number alone, not expanded into per-option keys.
                Assert(!result.Contains("JTX_ANISOTROPIC", StringComparison.Ordinal), "native descriptor owns preset expansion");
                Assert(File.ReadAllText(paths.RendererConfig).Trim() == "dx12", "renderer save");
                Assert(File.ReadAllText(paths.LocaleConfig).Trim() == "1250 pl", "locale save");
                // Normalize maps an FPS cap of 240 to 144 and 30 to 60, and leaves 0, meaning
                // unlimited, as it is.
                var legacy = GameSettings.Defaults("it");
                legacy.FpsLimit = 240;
                legacy.Normalize();
                Assert(legacy.FpsLimit == 144, "legacy FPS cap canonicalization");
                legacy.FpsLimit = 30;
                legacy.Normalize();
                Assert(legacy.FpsLimit == 60, "retired 30 FPS cap migrates to 60");
                legacy.FpsLimit = 0;
                legacy.Normalize();
                Assert(legacy.FpsLimit == 0, "unlimited FPS sentinel");
                Assert(AdvancedGameOptionsContract.FpsLimits.SequenceEqual(new[] { 60, 90, 120, 144, 0 }), "advanced options FPS choices");
                loaded.FpsLimit = 0;
                repository.Save(loaded);
                Assert(new SettingsRepository(paths).Load().FpsLimit == 0, "unlimited FPS persistence");
                result = File.ReadAllText(paths.MainConfig);
                // The unlimited cap is stored as MAX_FPS with two decimals.
                Assert(result.Contains("MAX_FPS\t\t0.00", StringComparison.Ordinal), "unlimited FPS config sentinel");
                var automatic = new SettingsRepository(paths).Load();
                Assert(automatic.LanguageCode == "pl", "automatic locale load");
                Localization.SetLanguage(automatic.LanguageCode);
                Assert(Localization.Get("Display") == "Ogólne", "automatic configurator localization");
                // Appends an advanced key by hand, then saves with the preset unchanged to show
                // that such keys survive a save.
                result = result.TrimEnd('\r', '\n') + "\r\nJTX_SSR\t\t9\r\n";
                File.WriteAllText(paths.MainConfig, result, new UTF8Encoding(false));
                var customizedRepository = new SettingsRepository(paths);
                var customized = customizedRepository.Load();
                customized.MusicVolume = 0.321;
                customizedRepository.Save(customized);
                result = File.ReadAllText(paths.MainConfig);
                Assert(result.Contains("JTX_SSR\t\t9", StringComparison.Ordinal), "unchanged preset preserves advanced settings");
                Assert(Localization.ValidateCoverage(out string coverageError), coverageError);
                // For each catalog language, writes its code page and code and reloads the
                // settings. It then checks that the language is detected and that the title and
                // selector text are localized.
                foreach (var language in LanguageCatalog.All)
                {
                    File.WriteAllText(paths.LocaleConfig, $"{language.CodePage} {language.Code}\r\n");
                    var loadedLanguage = new SettingsRepository(paths).Load();
                    Assert(loadedLanguage.LanguageCode == language.Code, "automatic locale load: " + language.Code);
                    Localization.SetLanguage(loadedLanguage.LanguageCode);
                    Assert(Localization.Get("AppTitle").StartsWith("JALBERA", StringComparison.Ordinal), "localized title: " + language.Code);
                    Assert(!string.IsNullOrWhiteSpace(Localization.Get("Language")), "localized language selector: " + language.Code);
                }
                // Restores the Polish locale file and language after the loop, so the test ends in
                // the same state the earlier Polish checks set up.
                File.WriteAllText(paths.LocaleConfig, "1250 pl\r\n");
                Localization.SetLanguage("pl");
                Console.WriteLine("SELFTEST PASS");
                return 0;
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine("SELFTEST FAIL: " + exception);
                return 1;
            }
        }

        /// <summary>
        /// Throws on failure, so the first failed check ends Run through its catch with this
        /// message.
        /// </summary>
        private static void Assert(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }
    }
}

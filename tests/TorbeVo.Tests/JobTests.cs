/*
 * Runs whole jobs against new temporary client folders: the self-test's exit codes and console
 * markers, a load, edit and save round trip through SettingsRepository in four preset cases, and
 * the display-mode list. Each test gets its own folder from NewFolder, which RuleTests also uses,
 * so no test reads another's files.
 */
using System.IO;

// Localization's language and the console are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorbeVo.Tests;

public sealed class JobTests
{
    internal static string NewFolder()
    {
        // The "N" format writes the Guid as 32 hex digits with no hyphens, so each call yields a
        // new folder name under the temp path.
        var path = Path.Combine(Path.GetTempPath(), "torbevo-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }

    [Fact]
    public void SelfTestPassesOnANewFolderAndFailsWithoutARoot()
    {
        var output = new StringWriter();
        var error = new StringWriter();
        // Console.Out and Console.Error belong to the whole process, so the originals are kept
        // here and put back in finally, even when an assertion throws.
        var (oldOutput, oldError) = (Console.Out, Console.Error);
        Console.SetOut(output);
        Console.SetError(error);
        try
        {
            Assert.Equal(0, SelfTest.Run(NewFolder()));
            Assert.Contains("SELFTEST PASS", output.ToString());
            // An empty root is the failing case: it returns 1 and writes its marker to the error
            // writer, not to output.
            Assert.Equal(1, SelfTest.Run(""));
            Assert.Contains("SELFTEST FAIL", error.ToString());
        }
        finally
        {
            Console.SetOut(oldOutput);
            Console.SetError(oldError);
        }
    }

    /// <summary>
    /// "unchanged" keeps the loaded preset 2, "changed" sets 3, "reset" follows the window's reset
    /// with ForcePresetPolicy, and "missing" writes no main config at all; the last three must
    /// rewrite the preset keys.
    /// </summary>
    [Theory]
    [InlineData("unchanged", false)]
    [InlineData("changed", true)]
    [InlineData("reset", true)]
    [InlineData("missing", true)]
    public void ApplySavesTheThreeFilesAndRewritesPresetKeysOnlyWhenItMust(string edit, bool presetWritten)
    {
        var paths = ConfigPaths.Resolve(["--client-root", NewFolder()]);
        Directory.CreateDirectory(paths.UserConfigDirectory);
        // The comment line and UNKNOWN_KEY must survive a save; JTX_FOG_QUALITY 1 stays only while
        // the preset keys are left alone, and GFX_SETUP_VERSION appears only once they are
        // rewritten.
        var original = "# kept comment\r\nWIDTH\t1920\r\nHEIGHT\t1080\r\nGFX_PRESET_BASE\t2\r\nGFX_PRESET\t2\r\nJTX_FOG_QUALITY\t1\r\nUNKNOWN_KEY\tkeep-me\r\n";
        if (edit != "missing")
            File.WriteAllText(paths.MainConfig, original);
        var repository = new SettingsRepository(paths);

        var settings = repository.Load();
        settings.MusicVolume = 0.5;
        settings.Renderer = "dx12";
        settings.LanguageCode = "de";
        if (edit == "changed")
            settings.Preset = 3;
        if (edit == "reset")
        {
            // As the window's RESET does it: the defaults keep preset 0 as their baseline.
            settings = GameSettings.Defaults("de");
            settings.Renderer = "dx12";
            settings.MusicVolume = 0.5;
            settings.ForcePresetPolicy = true;
        }
        repository.Save(settings);

        var saved = File.ReadAllText(paths.MainConfig);
        var reloaded = new SettingsRepository(paths).Load();
        Assert.Equal(0.5, reloaded.MusicVolume);
        Assert.Equal("dx12", File.ReadAllText(paths.RendererConfig).Trim());
        // The locale file holds a code page, then the language code.
        Assert.Equal("1252 de", File.ReadAllText(paths.LocaleConfig).Trim());
        Assert.Equal("de", reloaded.LanguageCode);
        if (edit != "missing")
        {
            Assert.StartsWith("# kept comment\r\n", saved);
            Assert.Contains("UNKNOWN_KEY\tkeep-me\r\n", saved);
            Assert.Equal(!presetWritten, saved.Contains("JTX_FOG_QUALITY\t1"));
        }
        Assert.Equal(presetWritten, saved.Contains("GFX_SETUP_VERSION\t\t7"));
        // Expected preset: 3 after the edit, 2 as read from GFX_PRESET when unchanged, and 0 for
        // reset and missing, the defaults' preset.
        Assert.Equal(edit switch { "changed" => 3, "unchanged" => 2, _ => 0 }, reloaded.Preset);
        // After Save the instance it was given has ForcePresetPolicy false, also in the reset
        // case, where it was set true.
        Assert.False(settings.ForcePresetPolicy);
    }

    [Fact]
    public void DisplayModesAlwaysHoldTheLoadedMode()
    {
        // No user32 here, so the list is the loaded mode alone.
        var resolution = Assert.Single(DisplayModes.Read(1366, 768, 75));
        // The label puts a multiplication sign between width and height.
        Assert.Equal("1366 × 768", resolution.Label);
        Assert.Equal([75], resolution.RefreshRates);
    }
}

/*
 * Checks single rules one at a time: command-line parsing, GameSettings.Normalize, the fallbacks
 * for the renderer and locale files, the line-based config file, and localization lookups. Folders
 * come from JobTests.NewFolder, and one theory swaps CurrentUICulture and restores it. These tests
 * set Localization's language, which the whole process shares, the reason the assembly turns off
 * parallel test runs.
 */
using System.Globalization;
using System.IO;

namespace TorbeVo.Tests;

public sealed class RuleTests
{
    [Fact]
    public void CommandLineValueTakesBothFormsStripsQuotesAndIgnoresATrailingFlag()
    {
        // In the "--name=value" form the name matches regardless of case, and the quotes around
        // the value are stripped.
        Assert.Equal("C:\\Game", CommandLine.Value(["--CLIENT-ROOT=\"C:\\Game\""], "--client-root"));
        // With the separate form and the flag given twice, the first value wins: "D:\My Game", not
        // "E".
        Assert.Equal("D:\\My Game", CommandLine.Value(["--x", "--client-root", "\"D:\\My Game\"", "--client-root", "E"], "--client-root"));
        // A flag with nothing after it yields null.
        Assert.Null(CommandLine.Value(["--verify-ui"], "--verify-ui"));
    }

    [Fact]
    public void NormalizeSnapsFpsDropsFrameGenerationAndReplacesUnknownNames()
    {
        // Expected results: FpsLimit 105 becomes 90, the unknown language "xx" becomes "it",
        // "notosans" takes the casing "NotoSans", and the unknown damage font becomes
        // "RajdhaniBold".
        var settings = new GameSettings { FpsLimit = 105, LanguageCode = "xx", InterfaceFont = "notosans", DamageFont = "Comic" };
        settings.Normalize();
        Assert.Equal(90, settings.FpsLimit);
        Assert.Equal("it", settings.LanguageCode);
        Assert.Equal("NotoSans", settings.InterfaceFont);
        Assert.Equal("RajdhaniBold", settings.DamageFont);

        // Frame generation stays on only with technology 2 and a renderer other than dx11.
        foreach (var (technology, renderer, kept) in new[] { (2, "dx12", true), (2, "dx11", false), (1, "dx12", false) })
        {
            var frameGeneration = new GameSettings { ReconstructionTechnology = technology, Renderer = renderer, FrameGeneration = true };
            frameGeneration.Normalize();
            Assert.Equal(kept, frameGeneration.FrameGeneration);
        }
    }

    /// <summary>
    /// Renderer names match regardless of case and "vulkan" falls back to auto; "tr" without a code
    /// page, "xx", and no file at all all fall back to the UI culture's language, which for ja-JP
    /// is "it".
    /// </summary>
    [Theory]
    [InlineData("D3D11", "1254 tr", "en-US", "dx11", "tr")]
    [InlineData("d3d12", "tr", "de-DE", "dx12", "de")]
    [InlineData("vulkan", "1250 xx", "ja-JP", "auto", "it")]
    [InlineData(null, null, "fr-FR", "auto", "fr")]
    public void RendererAndLocaleFilesReadWithTheirFallbacks(string? renderer, string? locale, string culture, string expectedRenderer, string expectedLanguage)
    {
        var paths = ConfigPaths.Resolve(["--client-root", JobTests.NewFolder()]);
        Directory.CreateDirectory(paths.UserConfigDirectory);
        if (renderer is not null)
            File.WriteAllText(paths.RendererConfig, renderer + "\r\n");
        if (locale is not null)
            File.WriteAllText(paths.LocaleConfig, locale + "\r\n");
        // Load reads the UI culture for its fallback, so it is set per case and restored in
        // finally.
        var oldCulture = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        try
        {
            var settings = new SettingsRepository(paths).Load();
            Assert.Equal(expectedRenderer, settings.Renderer);
            Assert.Equal(expectedLanguage, settings.LanguageCode);
        }
        finally
        {
            CultureInfo.CurrentUICulture = oldCulture;
        }
    }

    [Fact]
    public void ConfigTextFileReadsTheLastDuplicateAndRewritesEveryOne()
    {
        var path = Path.Combine(JobTests.NewFolder(), "main.cfg");
        // The key appears twice in different case, once more behind ";" as a comment, and SOLO has
        // no value.
        File.WriteAllText(path, "MAX_FPS 60\r\n; MAX_FPS 1\r\nmax_fps\t90\r\nSOLO\r\n");
        var file = ConfigTextFile.Load(path);
        // The last uncommented duplicate wins, so 90; SOLO has no value and gives the default 7.
        Assert.Equal(90, file.GetInt("MAX_FPS", 0));
        Assert.Equal(7, file.GetInt("SOLO", 7));
        file.Set("MAX_FPS", "120");
        file.Set("NEW_KEY", "1");
        file.SaveAtomic(path);
        // Each uncommented occurrence is rewritten as the key given, two tabs and the value; the
        // comment and SOLO stay as they were, and the new key is appended at the end.
        Assert.Equal("MAX_FPS\t\t120\r\n; MAX_FPS 1\r\nMAX_FPS\t\t120\r\nSOLO\r\nNEW_KEY\t\t1\r\n", File.ReadAllText(path));
        // Remove matches the key regardless of case.
        file.Remove("max_fps");
        Assert.Null(file.Get("MAX_FPS"));
    }

    [Fact]
    public void LocalizationFallsBackToEnglishAndToTheKey()
    {
        // "DE" matches the German texts despite its case.
        Localization.SetLanguage("DE");
        Assert.Equal("Allgemein", Localization.Get("Display"));
        // An unknown language falls back to English, an unknown key returns the key itself, and
        // arguments fill the text's placeholder.
        Localization.SetLanguage("xx");
        Assert.Equal("General", Localization.Get("Display"));
        Assert.Equal("NoSuchKey", Localization.Get("NoSuchKey"));
        Assert.Equal("Unable to read the configuration: denied", Localization.Get("LoadError", "denied"));
        Assert.True(Localization.ValidateCoverage(out _));
    }
}

/*
 * Moves settings between the game's config files and a GameSettings object. Load reads metin2.cfg
 * into _config and reads the renderer and locale files, then normalizes. Save normalizes, writes
 * values back into that same _config so unmanaged keys survive, and replaces all three files. Save
 * edits whatever Load last read, so without a Load it starts from an empty file.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace TorbeVo;

internal sealed class SettingsRepository
{
    private readonly ConfigPaths _paths;
    /// <summary>
    /// Replaced by each Load. Save edits and writes this instance, so lines it does not manage are
    /// carried over.
    /// </summary>
    private ConfigTextFile _config = new();
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    public SettingsRepository(ConfigPaths paths) => _paths = paths;
    public bool MainConfigExists => File.Exists(_paths.MainConfig);

    public GameSettings Load()
    {
        _config = ConfigTextFile.Load(_paths.MainConfig);
        var language = LoadLanguage();
        var defaults = GameSettings.Defaults(language);
        // A missing or unparsable key takes the default. MAX_FPS is stored with decimals, so
        // "143.60" is read as a double and rounds to 144. GFX_PRESET is used only when
        // GFX_PRESET_BASE is absent or invalid.
        var s = new GameSettings
        {
            Width = _config.GetInt("WIDTH", defaults.Width),
            Height = _config.GetInt("HEIGHT", defaults.Height),
            Frequency = _config.GetInt("FREQUENCY", defaults.Frequency),
            FpsLimit = (int)Math.Round(_config.GetDouble("MAX_FPS", defaults.FpsLimit)),
            Windowed = _config.GetBool("WINDOWED", defaults.Windowed),
            SoftwareCursor = _config.GetBool("SOFTWARE_CURSOR", defaults.SoftwareCursor),
            Gamma = _config.GetInt("GAMMA", defaults.Gamma),
            CameraSpeed = _config.GetInt("CAMERA_SPEED", defaults.CameraSpeed),
            Fov = _config.GetDouble("FOV", defaults.Fov),
            Renderer = LoadRenderer(),
            Preset = _config.GetInt("GFX_PRESET_BASE", _config.GetInt("GFX_PRESET", defaults.Preset)),
            ReconstructionTechnology = _config.GetInt("IMAGE_RECONSTRUCTION_TECHNOLOGY", defaults.ReconstructionTechnology),
            ReconstructionQuality = _config.GetInt("IMAGE_RECONSTRUCTION_QUALITY", defaults.ReconstructionQuality),
            FrameGeneration = _config.GetBool("FRAME_GENERATION", defaults.FrameGeneration),
            MusicVolume = _config.GetDouble("MUSIC_VOLUME", defaults.MusicVolume),
            EffectsVolume = _config.GetDouble("VOICE_VOLUME", defaults.EffectsVolume),
            AmbienceVolume = _config.GetDouble("AMBIENCE_VOLUME", defaults.AmbienceVolume),
            LanguageCode = language
        };
        // Font names are taken as written and matched against the catalog by Normalize.
        s.InterfaceFont = _config.Get("SDF_FONT_FAMILY") ?? defaults.InterfaceFont;
        s.DamageFont = _config.Get("DAMAGE_FONT") ?? defaults.DamageFont;
        s.FontScale = _config.GetDouble("SDF_FONT_SCALE", defaults.FontScale);
        s.DamageTextScale = _config.GetDouble("DAMAGE_TEXT_SCALE", defaults.DamageTextScale);
        s.UseSdfFont = _config.GetBool("USE_SDF_FONT", defaults.UseSdfFont);
        s.ShowShopNames = _config.GetBool("SHOW_SHOP_NAMES", defaults.ShowShopNames);
        s.ShowMobInfo = _config.GetBool("SHOW_MOB_INFO", defaults.ShowMobInfo);
        s.Normalize();
        // Recorded after Normalize, so a clamped preset (7 becomes 3) counts as unchanged, and
        // Save does not rewrite the preset keys for that alone.
        s.OriginalPreset = s.Preset;
        return s;
    }

    public void Save(GameSettings settings)
    {
        settings.Normalize();
        SetInt("WIDTH", settings.Width);
        SetInt("HEIGHT", settings.Height);
        SetInt("BPP", 32);
        SetInt("FREQUENCY", settings.Frequency);
        SetDouble("MAX_FPS", settings.FpsLimit, "0.00");
        SetBool("WINDOWED", settings.Windowed);
        SetBool("SOFTWARE_CURSOR", settings.SoftwareCursor);
        SetInt("GAMMA", settings.Gamma);
        SetInt("CAMERA_SPEED", settings.CameraSpeed);
        SetDouble("FOV", settings.Fov, "0.00");
        // Preset keys are rewritten only when forced, when the preset changed since the last load
        // or save, or when metin2.cfg does not exist yet. This check runs before SaveAtomic
        // creates the file.
        if (settings.ForcePresetPolicy || settings.Preset != settings.OriginalPreset || !MainConfigExists)
            PresetPolicy.Apply(_config, settings.Preset);
        SetInt("IMAGE_RECONSTRUCTION_TECHNOLOGY", settings.ReconstructionTechnology);
        SetInt("IMAGE_RECONSTRUCTION_QUALITY", settings.ReconstructionQuality);
        SetBool("FRAME_GENERATION", settings.FrameGeneration);
        SetDouble("MUSIC_VOLUME", settings.MusicVolume, "0.000");
        SetDouble("VOICE_VOLUME", settings.EffectsVolume, "0.000");
        SetDouble("AMBIENCE_VOLUME", settings.AmbienceVolume, "0.000");
        _config.Set("SDF_FONT_FAMILY", settings.InterfaceFont);
        _config.Set("DAMAGE_FONT", settings.DamageFont);
        SetDouble("SDF_FONT_SCALE", settings.FontScale, "0.00");
        SetDouble("DAMAGE_TEXT_SCALE", settings.DamageTextScale, "0.000");
        SetBool("USE_SDF_FONT", settings.UseSdfFont);
        SetBool("SHOW_SHOP_NAMES", settings.ShowShopNames);
        SetBool("SHOW_MOB_INFO", settings.ShowMobInfo);
        // The files are written one after another, each through its own temp file, so a failure
        // part way leaves the earlier files already replaced.
        _config.SaveAtomic(_paths.MainConfig);
        WriteAtomic(_paths.RendererConfig, settings.Renderer + "\r\n");
        // Normalize has already replaced any unsupported code with "it", so Find matches. The line
        // written is the code page and code, such as "1250 ro".
        var language = LanguageCatalog.Find(settings.LanguageCode);
        WriteAtomic(_paths.LocaleConfig, $"{language.CodePage} {language.Code}\r\n");
        // Reached only after every write succeeds, so a failed save keeps the pending preset
        // change for the next attempt.
        settings.OriginalPreset = settings.Preset;
        settings.ForcePresetPolicy = false;
    }

    /// <summary>
    /// Accepts the d3d11 and d3d12 spellings in any case. Everything else, including an empty or
    /// missing file, becomes "auto".
    /// </summary>
    private string LoadRenderer()
    {
        if (!File.Exists(_paths.RendererConfig))
            return "auto";
        var value = File.ReadAllText(_paths.RendererConfig).Trim().ToLowerInvariant();
        return value is "dx11" or "d3d11" ? "dx11" : value is "dx12" or "d3d12" ? "dx12" : "auto";
    }

    /// <summary>
    /// Takes the second token of loca.cfg when it is supported, so "1250 ro" gives "ro". Otherwise
    /// it uses the UI culture's two-letter language, and failing that "it".
    /// </summary>
    private string LoadLanguage()
    {
        if (File.Exists(_paths.LocaleConfig))
        {
            var parts = File.ReadAllText(_paths.LocaleConfig).Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 2 && LanguageCatalog.IsSupported(parts[1]))
                return parts[1].ToLowerInvariant();
        }
        var culture = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToLowerInvariant();
        return LanguageCatalog.IsSupported(culture) ? culture : "it";
    }

    private void SetInt(string key, int value) => _config.Set(key, value.ToString(Inv));
    private void SetBool(string key, bool value) => SetInt(key, value ? 1 : 0);
    private void SetDouble(string key, double value, string format) => _config.Set(key, value.ToString(format, Inv));

    /// <summary>
    /// Uses the same temp-then-move replacement as ConfigTextFile.SaveAtomic, writing UTF-8 without
    /// a byte-order mark.
    /// </summary>
    private static void WriteAtomic(string path, string content)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        var temp = path + ".tmp-" + Guid.NewGuid().ToString("N");
        try
        {
            File.WriteAllText(temp, content, new UTF8Encoding(false));
            File.Move(temp, path, overwrite: true);
        }
        finally
        {
            if (File.Exists(temp))
                File.Delete(temp);
        }
    }
}

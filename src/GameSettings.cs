/*
 * Holds every value the launcher edits, each with a default. Normalize forces each value into the
 * range or set the game accepts, and SettingsRepository calls it after loading and before saving.
 */
namespace TorbeVo;

internal sealed class GameSettings
{
    public int Width { get; set; } = 1280;
    public int Height { get; set; } = 720;
    public int Frequency { get; set; } = 60;
    public int FpsLimit { get; set; } = 60;
    public bool Windowed { get; set; } = true;
    public bool SoftwareCursor { get; set; }
    public int Gamma { get; set; } = 2;
    public int CameraSpeed { get; set; } = 100;
    public double Fov { get; set; } = 70.0;
    public string Renderer { get; set; } = "auto";
    public int Preset { get; set; }
    /// <summary>
    /// The preset as last loaded or saved. Save compares against it, together with
    /// ForcePresetPolicy, to decide whether to rewrite the preset keys.
    /// </summary>
    public int OriginalPreset { get; set; }
    public bool ForcePresetPolicy { get; set; }
    public int ReconstructionTechnology { get; set; } = 1;
    public int ReconstructionQuality { get; set; } = 2;
    public bool FrameGeneration { get; set; }
    public double MusicVolume { get; set; } = 0.20;
    public double EffectsVolume { get; set; } = 1.0;
    public double AmbienceVolume { get; set; } = 0.20;
    public string LanguageCode { get; set; } = "it";
    public string InterfaceFont { get; set; } = "Inter";
    public string DamageFont { get; set; } = "RajdhaniBold";
    public double FontScale { get; set; } = 1.0;
    public double DamageTextScale { get; set; } = 1.0;
    public bool UseSdfFont { get; set; } = true;
    public bool ShowShopNames { get; set; } = true;
    public bool ShowMobInfo { get; set; } = true;

    /// <summary>
    /// Only the language can be chosen here, and an unsupported code falls back to "it".
    /// </summary>
    public static GameSettings Defaults(string languageCode = "it")
        => new()
        {
            LanguageCode = LanguageCatalog.IsSupported(languageCode) ? languageCode : "it"
        };

    /// <summary>
    /// A shallow copy suffices because every property is a value type or an immutable string.
    /// </summary>
    public GameSettings Clone() => (GameSettings)MemberwiseClone();

    public void Normalize()
    {
        Width = Math.Clamp(Width, 800, 7680);
        Height = Math.Clamp(Height, 600, 4320);
        Frequency = Math.Clamp(Frequency, 30, 1000);
        FpsLimit = AdvancedGameOptionsContract.NormalizeFpsLimit(FpsLimit);
        Gamma = Math.Clamp(Gamma, 0, 4);
        CameraSpeed = Math.Clamp(CameraSpeed, 10, 300);
        Fov = Math.Clamp(Fov, 10, 100);
        Preset = Math.Clamp(Preset, 0, 3);
        // Any value other than 2 becomes 1; for example, 0 or 3 becomes 1.
        ReconstructionTechnology = ReconstructionTechnology == 2 ? 2 : 1;
        ReconstructionQuality = Math.Clamp(ReconstructionQuality, 1, 4);
        // Frame generation is kept only when the technology is 2 and the renderer is not "dx11".
        // This runs before Renderer is normalized, so a string like "DX11" still allows it, and
        // Renderer then becomes "auto".
        FrameGeneration = FrameGeneration && ReconstructionTechnology == 2 && Renderer != "dx11";
        MusicVolume = Math.Clamp(MusicVolume, 0, 1);
        EffectsVolume = Math.Clamp(EffectsVolume, 0, 1);
        AmbienceVolume = Math.Clamp(AmbienceVolume, 0, 1);
        FontScale = Math.Clamp(FontScale, 0.5, 2.0);
        DamageTextScale = Math.Clamp(DamageTextScale, 0.5, 2.0);
        Renderer = Renderer is "dx11" or "dx12" ? Renderer : "auto";
        if (!LanguageCatalog.IsSupported(LanguageCode))
            LanguageCode = "it";
        InterfaceFont = FontCatalog.Canonicalize(InterfaceFont, "Inter");
        DamageFont = FontCatalog.Canonicalize(DamageFont, "RajdhaniBold");
    }
}

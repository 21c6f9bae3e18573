/*
 * Writes a graphics preset into the main config. The preset goes into three keys alongside fixed
 * setup-state values, and two fog keys are removed.
 */
using System.Globalization;

namespace TorbeVo;

internal static class PresetPolicy
{
    public static void Apply(ConfigTextFile config, int preset)
    {
        // Clamped before any key is written, so 5 becomes 3. All values are formatted with the
        // invariant culture.
        preset = Math.Clamp(preset, 0, 3);
        Set(config, "GFX_PRESET_BASE", preset);
        Set(config, "GFX_PRESET", preset);
        Set(config, "GFX_SETUP_VERSION", 7);
        Set(config, "GFX_SETUP_STATE", 3);
        Set(config, "GFX_CLASSIC_RECOVERY_PRESET", preset);
        Set(config, "LUDICROUS_RECOVERY_NOTICE", 0);
        config.Remove("JTX_FOG_QUALITY");
        config.Remove("FOG_MODE");
    }

    private static void Set(ConfigTextFile config, string key, bool value) => Set(config, key, value ? 1 : 0);
    private static void Set(ConfigTextFile config, string key, int value) => config.Set(key, value.ToString(Inv));
    private static void Set(ConfigTextFile config, string key, double value, string format) => config.Set(key, value.ToString(format, Inv));
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
}

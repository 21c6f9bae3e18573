/*
 * Lists the supported languages together with the Windows code page that is written beside each
 * code in loca.cfg.
 */
namespace TorbeVo;

internal static class LanguageCatalog
{
    public sealed record Language(string Code, int CodePage, string NativeName);

    public static readonly Language[] All =
    [
        new("it", 1252, "Italiano"), new("ro", 1250, "Română"), new("en", 1252, "English"),
        new("de", 1252, "Deutsch"), new("es", 1252, "Español"), new("tr", 1254, "Türkçe"),
        new("pt", 1252, "Português"), new("pl", 1250, "Polski"), new("fr", 1252, "Français"),
        new("hu", 1250, "Magyar")
    ];

    public static bool IsSupported(string code) => All.Any(x => string.Equals(x.Code, code, StringComparison.OrdinalIgnoreCase));
    /// <summary>
    /// First throws when no code matches, so callers pass only codes that IsSupported accepts.
    /// Matching ignores case.
    /// </summary>
    public static Language Find(string code) => All.First(x => string.Equals(x.Code, code, StringComparison.OrdinalIgnoreCase));
}

/*
 * Lists the font family names accepted for interface and damage text, and maps user input onto
 * them.
 */
namespace TorbeVo;

internal static class FontCatalog
{
    public static readonly string[] Families =
    [
        "Inter", "InterBold", "Roboto", "RobotoBold", "NotoSans", "NotoSansBold",
        "SourceSans3", "SourceSans3Bold", "Arial", "ArialBold", "Tahoma", "TahomaBold",
        "Georgia", "GeorgiaBold", "PiecesOfEight", "Komigo", "ActionComics", "RajdhaniBold",
        "TimesNewRoman", "TimesNewRomanBold", "Verdana", "VerdanaBold"
    ];

    /// <summary>
    /// Matches ignoring case and returns the catalog's spelling, so "inter" becomes "Inter".
    /// Anything unlisted yields the fallback.
    /// </summary>
    public static string Canonicalize(string value, string fallback)
        => Families.FirstOrDefault(x => string.Equals(x, value, StringComparison.OrdinalIgnoreCase))
           ?? fallback;
}

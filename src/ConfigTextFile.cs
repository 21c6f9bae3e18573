/*
 * Keeps a whitespace-separated key/value file as its list of lines, so comments, blank lines and
 * unknown keys survive a load, edit and save. A missing file loads as empty.
 */
using System.Globalization;
using System.IO;
using System.Text;

namespace TorbeVo;

internal sealed class ConfigTextFile
{
    /// <summary>
    /// Lines stay in file order, and lines without a key carry only their Raw text.
    /// </summary>
    private readonly List<Line> _lines = [];

    private sealed class Line
    {
        public string? Key { get; init; }
        public string? Value { get; set; }
        public string Raw { get; set; } = string.Empty;
    }

    public static ConfigTextFile Load(string path)
    {
        var file = new ConfigTextFile();
        if (!File.Exists(path))
            return file;
        foreach (var raw in File.ReadAllLines(path))
        {
            var trimmed = raw.TrimStart();
            var split = -1;
            for (int i = 0; i < trimmed.Length; i++)
                if (char.IsWhiteSpace(trimmed[i])) { split = i; break; }
            // Blank lines, single words with no value, and lines starting with # or ; are kept
            // verbatim with no key, so lookups skip them.
            if (split <= 0 || trimmed.StartsWith('#') || trimmed.StartsWith(';'))
            {
                file._lines.Add(new Line { Raw = raw });
                continue;
            }
            var key = trimmed[..split].Trim();
            var value = trimmed[split..].Trim();
            file._lines.Add(new Line { Raw = raw, Key = key, Value = value });
        }
        return file;
    }

    /// <summary>
    /// When a key repeats, the last occurrence wins.
    /// </summary>
    public string? Get(string key)
    {
        string? result = null;
        foreach (var line in _lines)
            if (string.Equals(line.Key, key, StringComparison.OrdinalIgnoreCase))
                result = line.Value;
        return result;
    }

    public int GetInt(string key, int fallback) => int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : fallback;
    public double GetDouble(string key, double fallback) => double.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : fallback;
    /// <summary>
    /// Any nonzero integer is true. Text such as "true" fails to parse and yields the fallback.
    /// </summary>
    public bool GetBool(string key, bool fallback) => GetInt(key, fallback ? 1 : 0) != 0;

    /// <summary>
    /// Every matching line is rewritten in the tab format and loses its original spacing. A new
    /// line is appended only when no line matched.
    /// </summary>
    public void Set(string key, string value)
    {
        bool found = false;
        foreach (var line in _lines)
        {
            if (!string.Equals(line.Key, key, StringComparison.OrdinalIgnoreCase))
                continue;
            line.Value = value;
            line.Raw = Format(key, value);
            found = true;
        }
        if (!found)
            _lines.Add(new Line { Key = key, Value = value, Raw = Format(key, value) });
    }

    public void Remove(string key) => _lines.RemoveAll(line => string.Equals(line.Key, key, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// Writes a uniquely named temp file beside the target, then moves it over the target, so the
    /// file is replaced whole. The finally block deletes the temp file if the move never happened.
    /// Lines end in CRLF, and the file has no BOM.
    /// </summary>
    public void SaveAtomic(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        var temp = path + ".tmp-" + Guid.NewGuid().ToString("N");
        try
        {
            var content = string.Join("\r\n", _lines.Select(x => x.Raw));
            if (_lines.Count > 0)
                content += "\r\n";
            File.WriteAllText(temp, content, new UTF8Encoding(false));
            File.Move(temp, path, overwrite: true);
        }
        finally
        {
            if (File.Exists(temp))
                File.Delete(temp);
        }
    }

    private static string Format(string key, string value) => key + "\t\t" + value;
}

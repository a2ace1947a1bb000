// Stand-in for the SmartLocalization package: key=value lines of the language file shipped with the
// main code under src/Resources/.
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace SmartLocalization;

public class LanguageManager
{
    public static readonly LanguageManager Instance = new LanguageManager();
    private Dictionary<string, string> texts = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "language.txt"))
        .Where(line => line.Contains('=')).ToDictionary(line => line.Split('=')[0], line => line.Substring(line.IndexOf('=') + 1));

    public string GetTextValue(string key) { string text; return texts.TryGetValue(key, out text) ? text : key; }
}

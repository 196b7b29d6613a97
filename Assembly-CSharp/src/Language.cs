/*
 * Returns localized text by id from tab-separated sheets, loading and caching each sheet on first
 * use.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Language
{
    static readonly Dictionary<string, Dictionary<string, string>> sheets = new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// Reads each sheet once from Resources/Localization, lines of "key TAB text". A missing key gives the key.
    /// </summary>
    public static string Get(string id, string sheetName)
    {
        Dictionary<string, string> sheet;
        // A missing asset is cached as an empty sheet, so later lookups return the id without
        // reloading.
        if (!sheets.TryGetValue(sheetName, out sheet))
        {
            sheet = new Dictionary<string, string>();
            TextAsset asset = Resources.Load("Localization/" + sheetName) as TextAsset;
            if (asset != null)
            {
                foreach (string line in asset.text.Split('\n'))
                {
                    // The split limit of 2 keeps tabs inside the text. Lines without a tab are
                    // skipped, and a repeated key keeps its last text.
                    string[] parts = line.TrimEnd('\r').Split('\t', 2);
                    if (parts.Length == 2)
                        sheet[parts[0]] = parts[1];
                }
            }
            sheets[sheetName] = sheet;
        }
        string text;
        return sheet.TryGetValue(id, out text) ? text : id;
    }
}

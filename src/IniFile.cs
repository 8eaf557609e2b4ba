using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Sets values in an INI file, keeping every other line as it is.
/// </summary>
public class IniFile
{
    private readonly string path;

    public IniFile(string path)
    {
        this.path = path;
    }

    public void WriteValue(string section, string key, string value)
    {
        List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        string entry = key + "=" + value;
        int insertAt = -1;
        bool inSection = false;
        for (int i = 0; i < lines.Count; i++)
        {
            string line = lines[i].Trim();
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                if (inSection)
                {
                    break;
                }
                inSection = string.Compare(line.Substring(1, line.Length - 2).Trim(), section, true) == 0;
                if (inSection)
                {
                    insertAt = i + 1;
                }
            }
            else if (inSection)
            {
                int equals = line.IndexOf('=');
                if (equals > 0 && string.Compare(line.Substring(0, equals).Trim(), key, true) == 0)
                {
                    lines[i] = entry;
                    File.WriteAllLines(path, lines);
                    return;
                }
                if (line.Length > 0)
                {
                    insertAt = i + 1;
                }
            }
        }
        if (insertAt < 0)
        {
            lines.Add("[" + section + "]");
            insertAt = lines.Count;
        }
        lines.Insert(insertAt, entry);
        File.WriteAllLines(path, lines);
    }
}

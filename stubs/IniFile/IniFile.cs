// Stand-in for the IniFile assembly that the product ships: only the members that PatchDownloader calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace IniFile
{
    /// <summary>
    /// Reads an .ini file: "[section]" lines, "key=value" lines, ';' comments. Section and key
    /// names are matched without regard to case.
    /// </summary>
    public class IniFile
    {
        private readonly Dictionary<string, Dictionary<string, string>> sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public IniFile(string path)
        {
            Dictionary<string, string> section = null;
            foreach (string rawLine in File.ReadAllLines(path))
            {
                string line = rawLine.Trim();
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        sections.Add(name, section);
                    }
                }
                else if (section != null && equals > 0 && !line.StartsWith(";"))
                {
                    section[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
        }

        /// <summary>
        /// The value of a key, or null when the section or the key is missing.
        /// </summary>
        public string this[string section, string key]
        {
            get
            {
                Dictionary<string, string> keys;
                string value;
                return sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out value) ? value : null;
            }
        }
    }
}

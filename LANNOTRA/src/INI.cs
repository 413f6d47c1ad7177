using System;
using System.Collections.Generic;
using System.IO;

namespace PlatForm
{
    /// <summary>
    /// An INI file: [section] and key=value lines, names without regard to case.
    /// A missing file reads as empty.
    /// </summary>
    public class INI
    {
        private readonly string path;
        private readonly bool autoSave;
        private readonly Dictionary<string, Dictionary<string, string>> sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <param name="path">the file</param>
        /// <param name="autoSave">true: each WriteINI lands on disk at once; false: Save writes them</param>
        public INI(string path, bool autoSave)
        {
            this.path = path;
            this.autoSave = autoSave;
            if (!File.Exists(path))
                return;
            Dictionary<string, string> section = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = GetSection(line.Substring(1, line.Length - 2).Trim());
                else if (section != null && line.IndexOf('=') > 0 && !line.StartsWith(";"))
                    section[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
        }

        private Dictionary<string, string> GetSection(string name)
        {
            Dictionary<string, string> section;
            if (!sections.TryGetValue(name, out section))
            {
                section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                sections[name] = section;
            }
            return section;
        }

        /// <summary>
        /// value: the key's value, or defaultValue where the file has none
        /// </summary>
        public void ReadINI(string section, string key, string defaultValue, ref string value)
        {
            Dictionary<string, string> keys;
            string found;
            if (sections.TryGetValue(section, out keys) && keys.TryGetValue(key, out found))
                value = found;
            else
                value = defaultValue;
        }

        public void WriteINI(string section, string key, string value)
        {
            GetSection(section)[key] = value ?? string.Empty;
            if (autoSave)
                Save(path);
        }

        /// <summary>
        /// Writes the file this INI was opened from; callers name it by its path, its bare name or ""
        /// </summary>
        public void Save(string file)
        {
            string dir = Path.GetDirectoryName(path.Replace('\\', Path.DirectorySeparatorChar));
            if (dir != string.Empty && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (StreamWriter sw = new StreamWriter(path, false))
            {
                foreach (KeyValuePair<string, Dictionary<string, string>> section in sections)
                {
                    sw.WriteLine("[" + section.Key + "]");
                    foreach (KeyValuePair<string, string> item in section.Value)
                        sw.WriteLine(item.Key + "=" + item.Value);
                    sw.WriteLine();
                }
            }
        }
    }
}

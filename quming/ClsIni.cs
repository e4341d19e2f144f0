/*
 * Reads UTF-8 ini files into memory and answers lookups by section and key. Each file path is
 * parsed once into a dictionary keyed by section + "\n" + key. That dictionary is kept in a static
 * cache shared by every ClsIni instance, so later calls for the same path never touch the disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace quming
{
    /// <summary>
    /// 读取ini文件（UTF-8）。每个文件只读一次，之后从内存取值。
    /// </summary>
    public class ClsIni
    {
        /// <summary>
        /// Keyed by the path string exactly as passed, so two spellings of one file are parsed and
        /// cached separately. Entries are never refreshed, so edits to a file after its first read
        /// are not seen.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> files = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// 读取[section]中key的值，没有时返回""
        /// </summary>
        public string IniReadValue(string section, string key, string file)
        {
            Dictionary<string, string> values;
            lock (files)
            {
                if (!files.TryGetValue(file, out values))
                {
                    values = new Dictionary<string, string>();
                    string sec = "";
                    // A missing file is cached as an empty dictionary, so every lookup on it
                    // returns "", even if the file appears later.
                    if (File.Exists(file))
                    {
                        foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
                        {
                            string line = raw.Trim();
                            // eq > 0 skips lines with no '=' and lines that start with '='.
                            int eq = line.IndexOf('=');
                            // Lines before the first [section] header fall into section "". A
                            // repeated key in one section keeps the last value, e.g. "[81]" then
                            // "吉凶=吉" stores key "81\n吉凶".
                            if (line.StartsWith("[") && line.EndsWith("]"))
                                sec = line.Substring(1, line.Length - 2);
                            else if (eq > 0)
                                values[sec + "\n" + line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                        }
                    }
                    files[file] = values;
                }
            }
            string value;
            // The lookup runs outside the lock. The dictionary is fully built before it is stored
            // and is not changed afterwards.
            return values.TryGetValue(section + "\n" + key, out value) ? value : "";
        }
    }
}

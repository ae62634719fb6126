/*
 * Reads and writes one value at a time in a text file of [section] headers and key=value lines. It
 * rereads the whole file on every call and rewrites it on every write. Section finds the line
 * range that both methods search, so a key is found only between its own header and the next line
 * starting with '['.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelviNix
{
    /// <summary>
    /// Файл настроек ini: строки "[секция]" и "ключ=значение".
    /// </summary>
    class IniFile
    {
        readonly string _path;

        public IniFile(string path)
        {
            _path = path;
        }

        static bool IsKey(string line, string key)
        {
            return line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim() == key;
        }

        /// <summary>
        /// Строки секции: от её заголовка до следующего; -1, если секции нет.
        /// </summary>
        static int Section(List<string> lines, string section, out int end)
        {
            int start = lines.FindIndex(l => l.Trim() == "[" + section + "]");
            // For the lines [A], k=1, [B], section A gives start 0 and end 2. A missing section
            // gives start -1 and end Count.
            end = start < 0 ? -1 : lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
            if (end < 0) end = lines.Count;
            return start;
        }

        /// <summary>
        /// Значение ключа; "" если нет файла, секции или ключа.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(_path)) return "";
            List<string> lines = File.ReadAllLines(_path).ToList();
            int end, start = Section(lines, section, out end);
            string line = start < 0 ? null : lines.Skip(start + 1).Take(end - start - 1).FirstOrDefault(l => IsKey(l, key));
            // Splits at the first '=' and trims, so "k = a=b" yields "a=b". With duplicate keys
            // the first one wins.
            return line == null ? "" : line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Записывает значение; если нет папки файла, ничего не делает.
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            if (!Directory.Exists(Path.GetDirectoryName(_path))) return;
            List<string> lines = File.Exists(_path) ? File.ReadAllLines(_path).ToList() : new List<string>();
            int end, start = Section(lines, section, out end);
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                start = lines.Count - 1;
                end = lines.Count;
            }
            int at = lines.FindIndex(start + 1, end - start - 1, l => IsKey(l, key));
            // A new key goes just before the next section header or at the file end. An existing
            // line is rewritten as key=value without spaces.
            if (at < 0) lines.Insert(end, key + "=" + value);
            else lines[at] = key + "=" + value;
            File.WriteAllLines(_path, lines);
        }
    }
}

using System;
using System.IO;
using System.Text;

namespace data_migration_desk.utils
{
    /// <summary>
    /// Reads values from sp3d.ini, which lies beside this assembly (where it was loaded from, also when the host
    /// runs a shadow copy); the file is read once, when the helper is made.
    /// </summary>
    public class IniFileHelper
    {
        string[] m_lines = File.ReadAllLines(Path.Combine(Path.GetDirectoryName(new Uri(typeof(IniFileHelper).Assembly.CodeBase).LocalPath), "sp3d.ini"), Encoding.Default);

        /// <summary>
        /// Puts the key's value from the section (or the default when absent) into retVal, cut to size - 1 characters.
        /// </summary>
        public void GetIniString(string section, string key, string def, StringBuilder retVal, int size)
        {
            string value = def;
            string current = "";
            foreach (string line in m_lines)
            {
                string text = line.Trim();
                int eq = text.IndexOf('=');
                if (text.StartsWith("[") && text.EndsWith("]"))
                    current = text.Substring(1, text.Length - 2).Trim();
                else if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(text.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    value = text.Substring(eq + 1).Trim();
                    break;
                }
            }
            retVal.Length = 0;
            retVal.Append(value.Length < size ? value : value.Substring(0, size - 1));
        }
    }
}

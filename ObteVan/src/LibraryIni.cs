using System;
using System.Collections.Generic;
using System.IO;

namespace ObteVan
{
    /// <summary>
    /// Library Ini: reads and writes values of a plain-text ini file ([Section] lines, Key=Value lines,
    /// lines starting with ';' are comments). Section and key names are matched without regard to case.
    /// </summary>
    public static class LibraryIni
    {
        /// <summary>
        /// Reads the value of a key; a missing file, section or key gives "".
        /// </summary>
        /// <param name="AFileName">Ini file name</param>
        /// <param name="ASection">Section name</param>
        /// <param name="AKey">Key name</param>
        /// <returns>The value, trimmed</returns>
        public static string IniReadValue(string AFileName, string ASection, string AKey)
        {
            if (!File.Exists(AFileName))
                return "";

            bool inSection = false;
            foreach (string line in File.ReadAllLines(AFileName))
            {
                string text = line.Trim();
                if (IsSectionLine(text))
                {
                    inSection = SectionName(text).Equals(ASection, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && IsKey(text, AKey))
                {
                    return text.Substring(text.IndexOf('=') + 1).Trim();
                }
            }
            return "";
        }

        /// <summary>
        /// Writes the value of a key: an existing key is replaced, otherwise the key is added at the end of
        /// its section, and a missing section or file is created.
        /// </summary>
        /// <param name="AFileName">Ini file name</param>
        /// <param name="ASection">Section name</param>
        /// <param name="AKey">Key name</param>
        /// <param name="AValue">Value to write</param>
        public static void IniWriteValue(string AFileName, string ASection, string AKey, string AValue)
        {
            List<string> lines = File.Exists(AFileName) ? new List<string>(File.ReadAllLines(AFileName)) : new List<string>();
            string keyLine = AKey + "=" + AValue;

            int sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string text = lines[i].Trim();
                if (IsSectionLine(text))
                {
                    if (inSection)
                        break;
                    inSection = SectionName(text).Equals(ASection, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        sectionEnd = i + 1;
                }
                else if (inSection)
                {
                    if (IsKey(text, AKey))
                    {
                        lines[i] = keyLine;
                        File.WriteAllLines(AFileName, lines);
                        return;
                    }
                    if (text.Length > 0)
                        sectionEnd = i + 1;
                }
            }

            if (sectionEnd < 0)
            {
                lines.Add("[" + ASection + "]");
                lines.Add(keyLine);
            }
            else
            {
                lines.Insert(sectionEnd, keyLine);
            }
            File.WriteAllLines(AFileName, lines);
        }

        private static bool IsSectionLine(string AText)
        {
            return AText.StartsWith("[") && AText.IndexOf(']') > 0;
        }

        private static string SectionName(string AText)
        {
            return AText.Substring(1, AText.IndexOf(']') - 1).Trim();
        }

        private static bool IsKey(string AText, string AKey)
        {
            int equalsAt = AText.IndexOf('=');
            return !AText.StartsWith(";") && equalsAt > 0
                && AText.Substring(0, equalsAt).Trim().Equals(AKey, StringComparison.OrdinalIgnoreCase);
        }
    }
}

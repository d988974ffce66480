using System;
using System.Collections.Generic;
using System.IO;

namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// Reads the items of an ECO Lab template file. The template is a sectioned text file: a
    /// section opens with a line "[NAME]" and closes with a line "EndSect", sections nest, a
    /// section holds "keyword = value" lines, and "//" starts a comment. Every item is a section
    /// of its kind (see <see cref="SectionNames"/>) whose "ID" keyword gives the item's name.
    /// </summary>
    public static class ECOLABTemplateParser
    {
        private static readonly Dictionary<ECOLABNodeType, string> SectionNames = new Dictionary<ECOLABNodeType, string>
        {
            { ECOLABNodeType.BL, "CONSTANT" },
            { ECOLABNodeType.Component, "STATE_VARIABLE" },
            { ECOLABNodeType.Forcing, "FORCING" }
        };

        /// <summary>
        /// Maps the name of every item of the given kind to its numeric ID, its position (from 1)
        /// among the items of that kind in the file. A missing file gives an empty map.
        /// </summary>
        public static Dictionary<string, int> GetECOLABTemplateIDByType(string templateFileName, ECOLABNodeType nodeType)
        {
            var ids = new Dictionary<string, int>();
            if (string.IsNullOrEmpty(templateFileName) || !File.Exists(templateFileName))
                return ids;

            string sectionName = SectionNames[nodeType];
            // Nesting depth inside the current item section; 0 when outside any item.
            int itemDepth = 0;
            string itemName = null;
            foreach (string rawLine in File.ReadLines(templateFileName))
            {
                string line = StripComment(rawLine).Trim();
                if (line.Length == 0)
                    continue;

                if (line.StartsWith("[", StringComparison.Ordinal) && line.EndsWith("]", StringComparison.Ordinal))
                {
                    if (itemDepth > 0)
                        itemDepth++;
                    else if (string.Equals(line.Substring(1, line.Length - 2).Trim(), sectionName, StringComparison.OrdinalIgnoreCase))
                    {
                        itemDepth = 1;
                        itemName = null;
                    }
                    continue;
                }

                if (line.StartsWith("EndSect", StringComparison.OrdinalIgnoreCase))
                {
                    if (itemDepth > 0 && --itemDepth == 0 && !string.IsNullOrEmpty(itemName) && !ids.ContainsKey(itemName))
                        ids.Add(itemName, ids.Count + 1);
                    continue;
                }

                // Only the item's own ID keyword names it, not one of a nested section.
                int equalSign = line.IndexOf('=');
                if (itemDepth == 1 && itemName == null && equalSign > 0
                    && string.Equals(line.Substring(0, equalSign).Trim(), "ID", StringComparison.OrdinalIgnoreCase))
                {
                    itemName = line.Substring(equalSign + 1).Trim().Trim('\'', '"');
                }
            }
            return ids;
        }

        // Removes a "//" comment that is not inside a quoted value.
        private static string StripComment(string line)
        {
            bool inQuotes = false;
            for (int i = 0; i < line.Length - 1; i++)
            {
                if (line[i] == '\'')
                    inQuotes = !inQuotes;
                else if (!inQuotes && line[i] == '/' && line[i + 1] == '/')
                    return line.Substring(0, i);
            }
            return line;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace Renrebex.WinUtils.Utils
{
    public static class StringUtils
    {
        /// <summary>
        /// True when the text holds at least one character that is not white space.
        /// </summary>
        public static bool HasText(string text)
        {
            return !String.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// "true" or "false", the form XML attributes and URLs take.
        /// </summary>
        public static string ToUniString(bool value)
        {
            return value ? "true" : "false";
        }

        public static string CollectionToCommaDelimitedString(IEnumerable<string> collection)
        {
            if (collection == null)
                return String.Empty;
            return String.Join(",", collection);
        }

        /// <summary>
        /// "{key=value, ...}" for log lines; "null" for no dictionary.
        /// </summary>
        public static string ToDebugString(this IDictionary<string, string> dictionary)
        {
            if (dictionary == null)
                return "null";
            return "{" + String.Join(", ", dictionary.Select(pair => pair.Key + "=" + pair.Value)) + "}";
        }
    }
}

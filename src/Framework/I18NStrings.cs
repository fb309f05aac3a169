/*
 * Static table from keys to display text. Get indexes it directly, so an unknown key throws
 * KeyNotFoundException, while a null key returns null.
 */
using System.Collections.Generic;

namespace Framework
{
    public static class I18NStrings
    {
        private static readonly Dictionary<string, string> AllStrings = new Dictionary<string, string>()
            {
				{ "", "" },
            };

        public static string Get(string key)
        {
            return key != null ? AllStrings[key] : null;
        }
    }
}

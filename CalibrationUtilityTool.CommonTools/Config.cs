/*
 * Lazily builds and caches the control characters with codes 0 through 31, except line feed, for
 * callers to treat as invalid.
 */
using System.Collections.Generic;
using System.Linq;

namespace CalibrationUtilityTool.CommonTools
{
    /// <summary>
    /// Simple class for managing Configs
    /// </summary>
    public static class Config
    {
        static char[] _invalidCharacters;

        /// <summary>
        /// Gets the invalid characters.
        /// </summary>
        /// <value>The invalid characters.</value>
        public static char[] InvalidCharacters
        {
            get
            {
                if (_invalidCharacters == null)
                {
                    List<char> c = new List<char>();
                    for (int i = 0; i < 32; i++)
                    {
                        // Only code 10 (line feed) is skipped, so tab (9) and carriage return (13)
                        // stay in the set.
                        if (i != 10)
                            c.Add((char)i);
                    }
                    // The cached array holds 31 characters.
                    _invalidCharacters = c.ToArray();
                }
                return _invalidCharacters;
            }
        }
    }
}

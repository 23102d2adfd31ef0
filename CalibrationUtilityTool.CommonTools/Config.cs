using System.Collections.Generic;
using System.Linq;

namespace CalibrationUtilityTool.CommonTools
{
    /// <summary>
    /// Simple class for managing Configs
    /// </summary>
    public static class Config
    {
        static char[] _invalidCharachters;

        /// <summary>
        /// Gets the invalid charachters.
        /// </summary>
        /// <value>The invalid charachters.</value>
        public static char[] InvalidCharachters
        {
            get
            {
                if (_invalidCharachters == null)
                {
                    List<char> c = new List<char>();
                    for (int i = 0; i < 32; i++)
                    {
                        if (i != 10)
                            c.Add((char)i);
                    }
                    _invalidCharachters = c.ToArray();
                }
                return _invalidCharachters;
            }
        }
    }
}

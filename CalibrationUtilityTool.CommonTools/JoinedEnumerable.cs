using System;

namespace CalibrationUtilityTool.CommonTools
{
    /// <summary>
    /// JoinedEnumerable class replaces String.Join
    /// </summary>
    public static class JoinedEnumerable
    {
        /// <summary>
        /// Replaces all.
        /// </summary>
        /// <returns>The all.</returns>
        /// <param name="s">S.</param>
        /// <param name="separators">Separators.</param>
        /// <param name="newVal">New value.</param>
        public static string ReplaceAll(this string s, char[] separators, string newVal)
        {
            return String.Join(newVal, s.Split(separators, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}

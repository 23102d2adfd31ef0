/*
 * Mutable holder grouping a Dev string, a Reg number and a Range sequence of integers.
 */
using System.Collections.Generic;

namespace CalibrationUtilityTool.CommonObject.Type
{
    public class SensRangeInf
    {
        public string Dev { get; set; }

        public int Reg { get; set; }

        public IEnumerable<int> Range { get; set; }
    }
}

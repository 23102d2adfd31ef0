/*
 * Exception for a failed calibration calculation; it carries no data of its own.
 */
using System;

namespace CalibrationUtilityTool.CommonObject.Exceptions
{
    public class CalibrationCalculationException : Exception
    {
        public CalibrationCalculationException()
        {
            
        }
    }
}

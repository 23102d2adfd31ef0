/*
 * Exception from the calibration service; its only constructor requires AdditionalData text, which
 * is not used as the message.
 */
using System;

namespace CalibrationUtilityTool.CommonObject.Exceptions
{
    public class CalibrationServiceException : Exception
    {
        public string AdditionalData { get; set; }

        public CalibrationServiceException(string data)
        {
            AdditionalData = data;
        }
    }
}

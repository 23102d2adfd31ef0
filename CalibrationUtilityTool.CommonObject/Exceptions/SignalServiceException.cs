/*
 * Exception for the signal service; it carries no data of its own.
 */
using System;

namespace CalibrationUtilityTool.CommonObject.Exceptions
{
    public class SignalServiceException : Exception
    {
        public SignalServiceException()
        {
            
        }
    }
}

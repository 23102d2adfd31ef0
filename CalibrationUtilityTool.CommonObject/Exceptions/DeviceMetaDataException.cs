/*
 * Exception for device metadata problems; it carries no data of its own.
 */
using System;

namespace CalibrationUtilityTool.CommonObject.Exceptions
{
    public class DeviceMetaDataException : Exception
    {
        public DeviceMetaDataException()
        {
            
        }
    }
}

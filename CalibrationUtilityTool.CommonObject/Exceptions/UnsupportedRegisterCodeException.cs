/*
 * Exception with no data of its own; callers get only the base message and stack trace.
 */
using System;

namespace CalibrationUtilityTool.CommonObject.Exceptions
{
    /// <summary>
    /// Ошибка превышения диапазона значений регистра
    /// </summary>
    public class UnsupportedRegisterCodeException : Exception
    {
        public UnsupportedRegisterCodeException()
        {
            
        }
    }
}

/*
 * Exception for a faulty archive file; the second constructor stores free text in AdditionalData,
 * not in the message.
 */
using System;

namespace CalibrationUtilityTool.CommonObject.Exceptions
{
    public class ArchiveFileErrorException : Exception
    {
        /// <summary>
        /// Дополнительные данные
        /// </summary>
        public string AdditionalData { get; set; }

        public ArchiveFileErrorException()
        {
        }

        public ArchiveFileErrorException(string data)
        {
            AdditionalData = data;
        }

    }
}

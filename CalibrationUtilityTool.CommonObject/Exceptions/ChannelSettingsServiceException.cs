/*
 * Exception from the channel settings service that carries free-text AdditionalData. The base
 * message stays the default one, because the text is never passed on to Exception.
 */
using System;

namespace CalibrationUtilityTool.CommonObject.Exceptions
{
    /// <summary>
    /// Ошибка в процессе работы сервиса настроек каналов
    /// </summary>
    public class ChannelSettingsServiceException : Exception
    {
        /// <summary>
        /// Дополнительные данные
        /// </summary>
        public string AdditionalData { get; set; }

        /// <summary>
        /// Конструктор для инициализации выбранных настроек
        /// </summary>
        public ChannelSettingsServiceException(string data)
        {
            AdditionalData = data;
        }
    }
}

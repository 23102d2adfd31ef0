using System;
using System.Runtime.Serialization;
using CalibrationUtilityTool.CommonObject.Communication;

namespace CalibrationUtilityTool.Interaction
{
    /// <summary>
    /// Параметры запуска, которые программа-хост записывает в файл AppParameters: язык интерфейса
    /// и подключение к прибору
    /// </summary>
    [DataContract]
    public class AdjustmentParametersInfo
    {
        /// <summary>
        /// Types the serializer needs for <see cref="CommunicationSettings"/>
        /// </summary>
        public static readonly Type[] KnownType = { typeof(SerialPortDeviceCommunicationSettings) };

        [DataMember]
        public string Culture { get; set; }

        [DataMember]
        public IDeviceCommunicationSettings CommunicationSettings { get; set; }
    }
}

/*
 * Immutable serial link settings, marked for data contract serialization: baud rate, parity, data
 * bits, stop bits, the port name and an Address identifying the port. The private setters are
 * filled by the constructor, or by the serializer when restoring.
 */
using System.IO.Ports;
using System.Runtime.Serialization;

namespace CalibrationUtilityTool.CommonObject.Communication
{
    /// <summary>
    /// Настройки COM порта
    /// </summary>
    [DataContract]
    public class SerialPortDeviceCommunicationSettings : IDeviceCommunicationSettings
    {
        /// <summary>
        /// Бод рейт
        /// </summary>
        [DataMember]
        public int BaudRate { get; private set; }

        /// <summary>
        /// Бит чётности
        /// </summary>
        [DataMember]
        public Parity Parity { get; private set; }

        /// <summary>
        /// Размер байта данных
        /// </summary>
        [DataMember]
        public int DataBits { get; private set; }

        /// <summary>
        /// Количество стоп-битов
        /// </summary>
        [DataMember]
        public StopBits StopBits { get; private set; }

        /// <summary>
        /// Имя СОМ-порта
        /// </summary>
        [DataMember]
        public string SerialPort { get; private set; }

        /// <summary>
        /// ID СОМ-порта
        /// </summary>
        [DataMember]
        public string Address { get; private set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="address">ID СОМ-порта</param>
        /// <param name="baudRate">Бод рейт</param>
        /// <param name="parity">Бит чётности</param>
        /// <param name="dataBits">Размер байта данных</param>
        /// <param name="stopBits">Количество стоп-битов</param>
        /// <param name="serialPort">Имя СОМ-порта</param>
        public SerialPortDeviceCommunicationSettings(string address, int baudRate, Parity parity, int dataBits, StopBits stopBits, string serialPort)
        {
            // The constructor takes the address first and the port name last, so callers must pass
            // the two strings in that order; no value is range-checked here, so a data bit count
            // outside what System.IO.Ports accepts is stored as is.
            BaudRate = baudRate;
            Parity = parity;
            DataBits = dataBits;
            StopBits = stopBits;
            SerialPort = serialPort;
            Address = address;
        }
    }
}

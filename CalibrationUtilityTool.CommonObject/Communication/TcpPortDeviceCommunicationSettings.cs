/*
 * Holds immutable TCP connection settings: the target IPAddress, the port number and an Address
 * string identifying the connection. Unlike the serial settings it carries no data contract
 * attributes.
 */
using System.Net;

namespace CalibrationUtilityTool.CommonObject.Communication
{
    /// <summary>
    /// Параметры подключения к устройству по TCP
    /// </summary>
    public class TcpPortDeviceCommunicationSettings : IDeviceCommunicationSettings
    {
        /// <summary>
        /// IP-адрес
        /// </summary>
        public IPAddress IpAddress { get; private set; }

        /// <summary>
        /// TCP-порт
        /// </summary>
        public int IpPort { get; private set; }

        /// <summary>
        /// ID TCP-порта
        /// </summary>
        public string Address { get; private set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="address">ID TCP-порта</param>
        /// <param name="ipAddress">IP-адрес</param>
        /// <param name="ipPort">TCP-порт</param>
        public TcpPortDeviceCommunicationSettings(string address, IPAddress ipAddress, int ipPort)
        {
            // Values are stored as given; nothing checks that ipPort lies in 0 to 65535 or that
            // ipAddress is non-null.
            IpPort = ipPort;
            IpAddress = ipAddress;
            Address = address;
        }
    }
}

/*
 * Discovers the PC's COM ports, preferring the Windows Management Instrumentation (WMI) view,
 * which supplies a display name per port. Port names from System.IO.Ports fill any gaps, or
 * replace the WMI result if the query fails. The private constructor means channels come only from
 * GetSerialPortChannels, each carrying a PortName besides the base title, Id and priority.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using CalibrationUtilityTool.Config.Logging;

namespace CalibrationUtilityTool.CommonObject.Communication
{
    /// <summary>
    /// Канал, описывающий параметры доступного порта
    /// </summary>
    public class SerialPortChannel : CommunicationChannel
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="title">Название канала для отображения</param>
        /// <param name="portName">Имя порта</param>
        /// <param name="portId">ID порта</param>
        /// <param name="priority">Приоритет выбора из списка</param>
        private SerialPortChannel(string title, string portName, string portId, byte priority = 255)
            : base(title, portId, priority)
        {
            PortName = portName;
        }

        /// <summary>
        /// Имя порта
        /// </summary>
        public string PortName { get; private set; }

        /// <summary>
        /// Получает список доступных COM-портов на ПК
        /// </summary>
        /// <param name="priority">Приоритет выбора из списка</param>
        /// <returns>Список доступных COM-портов на ПК</returns>
        public static IReadOnlyList<SerialPortChannel> GetSerialPortChannels(byte priority = 255)
        {
            var serialPortChannels = new List<SerialPortChannel>();

            // Добавляем все порты уже доступные в библиотеке
            var serialPorts = SerialPort.GetPortNames();
            
            //на случай, если библиотека "Management" недоступна
            try
            {
                // A ManagementException raised while querying switches to the fallback below;
                // other exceptions leave the method.
                using var searcher = new ManagementObjectSearcher(@"root\CIMV2", "SELECT * FROM Win32_SerialPort");
                using var ports = searcher.Get();
                
                foreach (var port in ports)
                {
                    // Title is the WMI Name, while PortName and Id both take DeviceId, such as
                    // "COM3", so they can be matched against System.IO.Ports names.
                    serialPortChannels.Add(new SerialPortChannel(port["Name"].ToString(), port["DeviceId"].ToString(), port["DeviceId"].ToString(), priority));
                }

                // Extras are added when GetPortNames has ports that WMI did not find: WMI COM1
                // against the names COM1 and COM5 adds COM5, titled by its name, with a fixed
                // priority of 255 whatever the priority argument.
                if (serialPorts.Any(name => serialPortChannels.All(serial => serial.PortName != name)))
                {
                    // Except drops names already matched by PortName and also removes duplicate
                    // names.
                    serialPortChannels.AddRange(serialPorts.Except(serialPortChannels.Select(serial => serial.PortName))
                        .Select(name => new SerialPortChannel(name, name, name, 255)));
                }

                if (serialPortChannels.Any())
                {
                    JalmenexLogging.LogTraceMessage(typeof(SerialPortChannel), nameof(GetSerialPortChannels),
                        string.Join(",", serialPortChannels.Select(e => e.Title)), "Com port interfaces found");
                }
                else
                {
                    JalmenexLogging.LogWarnMessage(typeof(SerialPortChannel), nameof(GetSerialPortChannels), "",
                        "Com port interfaces not found");
                }
            }
            catch (ManagementException)
            {
                // On failure any WMI entries are discarded, and every name from GetPortNames
                // becomes a channel titled by its name with the requested priority.
                var portsFromLib =
                    serialPorts.Select(port => new SerialPortChannel(port, port, port, priority)).ToList();
                serialPortChannels = portsFromLib;
                if (portsFromLib.Any())
                {
                    JalmenexLogging.LogTraceMessage(typeof(SerialPortChannel), nameof(GetSerialPortChannels),
                        string.Join(",", portsFromLib.Select(e => e.PortName)), "Com port interfaces found");
                }
                else
                {
                    JalmenexLogging.LogWarnMessage(typeof(SerialPortChannel), nameof(GetSerialPortChannels), "",
                        "Com port interfaces not found");
                }
            }

            // The list may be empty; it is never null.
            return serialPortChannels;
        }
    }
}

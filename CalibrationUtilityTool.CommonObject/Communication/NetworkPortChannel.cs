/*
 * Lists the PC's wired and wireless network adapters as CommunicationChannel entries for the user
 * to choose from, and logs what was found.
 */
using CalibrationUtilityTool.Config.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace CalibrationUtilityTool.CommonObject.Communication
{
    /// <summary>
    /// Параметры подключения к устройству по TCP
    /// </summary>
    public class NetworkPortChannel
    {
        /// <summary>
        /// Получает список доступных TCP-портов на ПК
        /// </summary>
        /// <returns>Список доступных TCP-портов на ПК</returns>
        public static IReadOnlyList<CommunicationChannel> GetNetworkPortChannels()
        {
            var networkPortChannels = new List<CommunicationChannel>();
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only Ethernet and Wi-Fi adapters qualify; loopback, tunnel and other interface
                // types are skipped, and operational status is not checked.
                if ((ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet) ||
                    (ni.NetworkInterfaceType == NetworkInterfaceType.Wireless80211))
                {
                    // The title is the interface type, with the DNS suffix in parentheses when one
                    // is set, e.g. "Ethernet (lan)"; Id is the adapter's Id, and every entry gets
                    // priority 1.
                    var suffix = ni.GetIPProperties().DnsSuffix;
                    if (String.IsNullOrEmpty(suffix))
                    {
                        networkPortChannels.Add(new CommunicationChannel(ni.NetworkInterfaceType.ToString(), ni.Id, 1));
                    }
                    else
                    {
                        networkPortChannels.Add(new CommunicationChannel(string.Format("{0} ({1})", ni.NetworkInterfaceType, ni.GetIPProperties().DnsSuffix), ni.Id, 1));
                    }
                }
            }

            // A trace lists the comma-joined titles; an empty result is logged as a warning
            // instead.
            if (networkPortChannels.Any())
            {
                JalmenexLogging.LogTraceMessage(typeof(NetworkPortChannel), nameof(GetNetworkPortChannels),
                    string.Join(",", networkPortChannels.Select(e => e.Title)), "Ethernet interfaces found");
            }
            else
            {
                JalmenexLogging.LogWarnMessage(typeof(NetworkPortChannel), nameof(GetNetworkPortChannels), "",
                    "Ethernet interfaces not found");
            }

            // Distinct uses the title-based equality of CommunicationChannel, so two adapters both
            // titled "Ethernet" collapse into the first one listed.
            return networkPortChannels.Distinct().ToList();
        }
    }
}

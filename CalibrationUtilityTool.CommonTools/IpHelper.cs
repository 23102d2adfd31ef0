using System.Net;
using System.Net.Sockets;

namespace CalibrationUtilityTool.CommonTools
{
    /// <summary>
    /// IP helper class for changing the last octet
    /// </summary>
    public static class IpHelper
    {
        /// <summary>
        /// Changes the last octet.
        /// </summary>
        /// <returns>The last octet.</returns>
        /// <param name="ip">Ip.</param>
        /// <param name="value">Value.</param>
        public static IPAddress ChangeLastOctet(this IPAddress ip, byte value)
        {
            // InterNetwork indicates that an IP version 4 address is expected
            // when a Socket connects to an endpoint
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
                byte[] addressBytes = ip.GetAddressBytes();
                addressBytes[addressBytes.Length - 1] = value;

                return new IPAddress(addressBytes);
            }
            return ip;
        }
    }
}

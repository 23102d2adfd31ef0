using System.Net;
using System.Net.Sockets;

namespace CalibrationUtilityTool.CommonTools
{
    public static class IpHelper
    {
        public static IPAddress ChangeLastOctet(this IPAddress ip, byte value)
        {
            if (ip.AddressFamily == AddressFamily.InterNetwork)
            {
                var addressBytes = ip.GetAddressBytes();
                addressBytes[addressBytes.Length - 1] = value;
                return new IPAddress(addressBytes);
            }
            return ip;
        }
    }
}

// Stand-in for the protocol plug-in: the ICommunication that the program imports with MEF.
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.Config;

namespace DeviceStandIn
{
    /// <summary>
    /// Finds the simulated device on any serial or network channel; it has no views of its own.
    /// </summary>
    [Export(typeof(ICommunication))]
    public class StandInCommunication : ICommunication
    {
        public Task<Device> GetDevice(CommunicationChannel channel, string password = "", object addition = null)
        {
            return new DeviceConnector().GetDevice(channel.Id?.ToString() ?? channel.Title, password);
        }

        public Task<Device> GetDevice(IDeviceCommunicationSettings settings, string password = "", object addition = null)
        {
            return new DeviceConnector().GetDevice(settings.Address, password);
        }

        public IEnumerable<CommunicationChannel> Channels =>
            SerialPortChannel.GetSerialPortChannels().Concat(NetworkPortChannel.GetNetworkPortChannels());

        public string Title => Default.Protocols.AutoDetection;

        public string ProtocolName => Default.Protocols.AutoDetection;

        public ContentControl FindDeviceContentControl => null;

        public ContentControl CommonProtocolView => null;

        public ContentControl PortContentControl => null;

        public bool CanSearchDevice => true;
    }
}

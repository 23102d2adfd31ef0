namespace CalibrationUtilityTool.CommonObject.Communication
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Controls;

    /// <summary>
    /// The Communication.
    /// </summary>
    public interface ICommunication
    {
        /// <summary>
        /// Find all of the avalilable devices.
        /// </summary>
        /// <param name="channel">Current channel. Gathered from property.</param>
        /// <param name="password">Password. Nullable.</param>  
        /// <returns>returns devices model.</returns>
        Task<Device> GetDevice(CommunicationChannel channel, string password = "", object addition = null);

        /// <summary>
        /// Find all of the avalilable devices.
        /// </summary>
        /// <param name="settings">Settings. Always in the main Ui and must be handled.</param>
        /// <param name="password">Password. Nullable.</param>  
        /// <returns>A Task with IDeviceCommunication.</returns>
        Task<Device> GetDevice(IDeviceCommunicationSettings settings, string password = "", object addition = null);

        /// <summary>
        /// All of the available channels this module is implemented to.
        /// </summary>
        IEnumerable<CommunicationChannel> Channels { get; }

        string Title { get; }

        string ProtocolName { get; }

        ContentControl FindDeviceContentControl { get; }

        ContentControl CommonProtocolView { get; }

        ContentControl PortContentControl { get; }

        bool CanSearchDevice { get; }
    }
}

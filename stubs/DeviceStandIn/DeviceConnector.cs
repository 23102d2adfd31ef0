// Stand-in for the protocol plug-in: connects to the simulated device and builds the program's Device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.CommonObject.Services;

namespace DeviceStandIn
{
    /// <summary>
    /// Opens the simulated device at an address, checks its password, loads its calibration tree
    /// from the archive named after it and checks the tree against the device. Without its
    /// description file the device does not answer.
    /// </summary>
    public class DeviceConnector
    {
        /// <summary>
        /// One simulated device per address for the whole run, so that it keeps what was written.
        /// </summary>
        private static readonly Dictionary<string, SimulatedDevice> Devices = new Dictionary<string, SimulatedDevice>();

        public Task<Device> GetDevice(string address, string password)
        {
            if (!File.Exists(DeviceDescription.Path))
                throw new TimeoutException();
            var description = DeviceDescription.Read();
            if (!string.IsNullOrEmpty(description.Password) && description.Password != password)
                throw new CryptographicException();

            if (!Devices.TryGetValue(address, out var deviceCommunication))
                Devices[address] = deviceCommunication = new SimulatedDevice(address, description);
            var identity = new DeviceMetaData { Name = deviceCommunication.Dev, FirmwareVersion = deviceCommunication.Ver, FactoryNumber = deviceCommunication.Id };
            var configurationManager = new CalibrationConfigurationManager(new DeviceLanguageRecognizeService().GetDeviceLanguage(identity));
            var calibrationTree = configurationManager.LookForConfiguration(identity.Name);

            if (!LinksValidator.IsValid(calibrationTree))
                throw new ArchiveFileErrorException();
            if (!configurationManager.AreDeviceMetaDataEqual(new DeviceMetaData { Name = calibrationTree.DeviceName.ParameterValue }, identity))
                throw new DeviceMetaDataException();

            return Task.FromResult(new Device(null, deviceCommunication, new ParameterConvertor()) { CalibrationTree = calibrationTree });
        }
    }
}

/*
 * Tests connecting to the simulated device and reading and writing through it. Describe copies the
 * shipped device description into a temporary file, applying any change, and points the static
 * DeviceDescription.Path at that copy; the simulated device reads it for its password, identity,
 * coefficients and measured values. Connect installs the archive, writes the description and
 * connects on a new COM name through Retry. LogicTests also uses Connect and Describe, so these
 * statics are shared by both test classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.CommonTools;
using CalibrationUtilityTool.CommonTools.Serialization;
using CalibrationUtilityTool.Config;
using DeviceStandIn;
using Xunit;

namespace CalibrationUtilityTool.Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// Captured once when the class is first used, before any test redirects Path, so Describe
        /// can always start from the shipped file.
        /// </summary>
        private static readonly string ShippedDescription = DeviceDescription.Path;
        /// <summary>
        /// Counts the connections made; Connect increments it for each new COM name, and a test
        /// reads it back to check the address.
        /// </summary>
        private static int _ports;

        /// <summary>
        /// Points the stand-in at a description of the test's own, made from the shipped one
        /// </summary>
        public static DeviceDescription Describe(Action<DeviceDescription> change = null)
        {
            // A previous test may have left Path on its own copy or on a missing file, so Path is
            // reset before reading.
            DeviceDescription.Path = ShippedDescription;
            var description = DeviceDescription.Read();
            change?.Invoke(description);
            DeviceDescription.Path = Path.Combine(Path.GetTempPath(), "TestDeviceDescription.json");
            File.WriteAllText(DeviceDescription.Path, Serialization.SerializeJson(description, new Type[0]));
            return description;
        }

        /// <summary>
        /// Connects as the main window does: the plug-in's GetDevice through Retry, to a port not
        /// used before, so that each connection has a device of its own
        /// </summary>
        public static Task<Device> Connect(Action<DeviceDescription> change = null)
        {
            ConfigurationTests.InstallShippedArchive();
            Describe(change);
            var port = $"COM{++_ports}";
            // Failures come back through Retry as an AggregateException, which ConnectionError
            // unwraps. "0000" is the password the connection sends.
            return Retry.Do(() => new DeviceConnector().GetDevice(port, "0000"), TimeSpan.Zero);
        }

        private static async Task<Exception> ConnectionError(Action<DeviceDescription> change)
        {
            // Only the first inner exception is checked, which is the failure of the first try.
            return (await Assert.ThrowsAsync<AggregateException>(() => Connect(change))).InnerException;
        }

        [Fact]
        public async Task Connect_GivesTheDeviceWithTheShippedTree()
        {
            var device = await Connect();
            Assert.Equal(("TMC-8", "1.0", $"COM{_ports}"), (device.DeviceName, device.DeviceVersion, device.DeviceCommunication.Address));
            Assert.Equal("TMC-8", device.CalibrationTree.DeviceName.ParameterValue);
            Assert.True(await device.DeviceCommunication.CheckIsOnline());
        }

        [Fact]
        public async Task Connect_ReportsAWrongPassword()
        {
            // The description asks for "1234" while "0000" is sent, so a CryptographicException is
            // expected; a matching password connects.
            Assert.IsType<CryptographicException>(await ConnectionError(d => d.Password = "1234"));
            Assert.NotNull(await Connect(d => d.Password = "0000"));
        }

        [Fact]
        public async Task Connect_ReportsAnArchiveOfAnotherDevice()
        {
            var template = Path.Combine(Default.CalibrationArchivesPath, "TMC-x.zip");
            ConfigurationTests.InstallShippedArchive();
            // A copy of the shipped archive under a template name, so a device reporting "TMC-9"
            // finds an archive whose metadata names another device and fails with
            // DeviceMetaDataException. The copy is deleted in finally so later tests don't match
            // it.
            File.Copy(Path.Combine(Default.CalibrationArchivesPath, "TMC-8.zip"), template, true);
            try
            {
                Assert.IsType<DeviceMetaDataException>(await ConnectionError(d => d.Dev = "TMC-9"));
            }
            finally { File.Delete(template); }
        }

        [Fact]
        public async Task Connect_ReportsAnUnknownDevice()
        {
            // No archive or template matches this name, so the expected failure is
            // FileNotFoundException.
            Assert.IsType<FileNotFoundException>(await ConnectionError(d => d.Dev = "UNKNOWN-1"));
        }

        [Fact]
        public async Task Device_ReadsBackWhatWasWrittenAndSkipsParametersWithoutCommunication()
        {
            var device = await Connect();
            var settings = device.CalibrationTree.Inputs.Sensors[0].Channels[0].Settings;
            settings.OfType<AinH>().Single().Value = 20000;
            settings.OfType<AinL>().Single().Value = 4000;
            // All four settings have registers, so all four are expected as updated.
            var result = await device.WriteParameters(settings);
            Assert.Equal(4, result.UpdatedParameters.Count);

            // The added setting has no communication and is expected to be left out. The four
            // values then come back in the tree's order: the timeout and the plain setting as
            // unsigned, and AinL and AinH as float.
            var values = await device.ReadParameters(settings.Concat(new[] { new ChannelSetting { Name = "not on the device" } }));
            Assert.Equal(new object[] { 200u, 0u, 4000f, 20000f }, values.Values);
        }
    }
}

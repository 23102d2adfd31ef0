/*
 * Runs whole calibration jobs on a connected simulated device. CalibrationTreeSelector finds the
 * sensors, channels and coefficients in the device's tree. Prepare backs up and then initializes a
 * channel, and CalibrateInputs measures every point and calculates the coefficients. WriteResults
 * writes or restores them, and ReadFromDevice reads back what the device holds. Measure sets what
 * the device reports by rewriting its description file through DeviceTests.Describe, which the
 * device reads again on each read of values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Managers;
using CalibrationUtilityTool.Models;
using DeviceStandIn;
using Xunit;

namespace CalibrationUtilityTool.Tests
{
    /// <summary>
    /// The calibration jobs through the managers, in the order the view models call them, on the
    /// device stand-in with the shipped archive.
    /// </summary>
    public class LogicTests
    {
        /// <summary>
        /// A new selector is built on each call. The tests rely on it returning the tree's own
        /// objects, so coefficients taken through one selector show values set through another.
        /// </summary>
        private static CalibrationTreeSelector Selector(Device device, IOType ioType = IOType.Inputs) => new CalibrationTreeSelector(device.CalibrationTree, ioType);

        /// <summary>
        /// First throws if the tree has no sensor of that name.
        /// </summary>
        private static Sensor Sensor(Device device, string name, IOType ioType = IOType.Inputs) => Selector(device, ioType).GetSensors().First(s => s.SensorName == name);

        /// <summary>
        /// Makes the simulated device measure the value on the signal's register
        /// </summary>
        private static void Measure(Parameter signal, object value) => DeviceTests.Describe(d => d.Signals.Concat(d.StatusRegisters).First(s => s.Register == signal.Communication.Register).Value = value);

        private static async Task<double[]> ReadFromDevice(Device device, Sensor sensor, string channel, IOType ioType = IOType.Inputs)
        {
            // The values are cleared first, so each value checked afterwards was read from the
            // device and not left over from the calculation.
            var coefficients = Selector(device, ioType).GetCalibrationCoefficients(sensor, channel);
            coefficients.ForEach(c => c.Value = null);
            await new CalibrationReader(device, channel, Selector(device, ioType).GetCalibrationServiceType()).ReadCalibrationCoefficients(coefficients);
            return coefficients.Select(c => Convert.ToDouble(c.Value)).ToArray();
        }

        private static void AssertClose(IEnumerable<double> expected, IEnumerable<double> actual)
        {
            // Zip stops at the shorter sequence, so extra actual values go unchecked. The
            // tolerance is relative 1e-6 above a size of 1.
            foreach (var (e, a) in expected.Zip(actual, (e, a) => (e, a)))
                Assert.Equal(e, a, 1e-6 * Math.Max(1, Math.Abs(e)));
        }

        /// <summary>
        /// Writes coefficients as the results step does: CalibrationSetter for a channel without
        /// errors, CalibrationRestorer for one with errors
        /// </summary>
        private static async Task WriteResults(Device device, Sensor sensor, string selectedChannel, IOType ioType = IOType.Inputs)
        {
            var selector = Selector(device, ioType);
            foreach (var channel in selector.GetChannelsList(sensor, selectedChannel))
            {
                // A channel with any flagged coefficient is restored, so the device keeps what it
                // held before initialization.
                var coefficients = selector.GetCalibrationCoefficients(sensor, channel);
                if (coefficients.All(c => !c.IsError))
                    Assert.True(await new CalibrationSetter(device, channel, selector.GetCalibrationServiceType()).SetCalibrationCoefficients(coefficients));
                else
                    await new CalibrationRestorer(device, channel, selector.GetCalibrationServiceType()).RestoreCalibrationCoefficients(coefficients);
            }
        }

        /// <summary>
        /// Backup comes before initialization, so a later restore puts back the device's own
        /// settings and coefficients and not the initialized ones.
        /// </summary>
        private static async Task Prepare(Device device, Sensor sensor, string channel, List<ChannelSetting> settings, IOType ioType = IOType.Inputs)
        {
            var selector = Selector(device, ioType);
            var coefficients = selector.GetCalibrationCoefficients(sensor, channel);
            var backuper = new CalibrationBackuper(device, channel, selector.GetCalibrationServiceType());
            await backuper.BackupChannelSettings(selector.GetChannelSettings(sensor, channel));
            await backuper.BackupCalibrationCoefficients(coefficients);
            var initializer = new CalibrationInitializer(device, channel, selector.GetCalibrationServiceType());
            await initializer.InitializeChannelSettings(settings);
            await initializer.InitializeCalibrationCoefficients(coefficients);
        }

        /// <summary>
        /// The input calibration of MeasurementViewModel: back up and initialize each channel, take
        /// Y (the point's value, or the entered one in the measuring case) and measure X at every
        /// point, then calculate
        /// </summary>
        private static async Task<bool> CalibrateInputs(Device device, Sensor sensor, string selectedChannel, Func<string, int, object> measured, Func<int, double> entered = null)
        {
            var selector = Selector(device);
            foreach (var channel in selector.GetChannelsList(sensor, selectedChannel))
            {
                // Each channel gets the settings it already has in the tree.
                await Prepare(device, sensor, channel, selector.GetChannelSettings(sensor, channel));
                var coefficients = selector.GetCalibrationCoefficients(sensor, channel);
                var points = selector.GetCurrentChannel(sensor, channel).CalibrationAlgorithm.CalibrationPoints;
                var signal = selector.GetSignal(sensor, channel);
                for (var i = 0; i < points.Count; i++)
                {
                    // Coefficient i holds point i, so the channel needs at least as many
                    // coefficients as points.
                    coefficients[i].YValue = entered?.Invoke(i) ?? points[i].Value;
                    // Measure must come before GetSignal, so that the device reports this point's
                    // value when it is read.
                    Measure(signal, measured(channel, i));
                    // The first failed point stops the whole job, and any later channels are not
                    // calibrated.
                    if (!await new CalibrationSignalMeasurer(device, sensor, channel, IOType.Inputs).GetSignal(signal, coefficients, i, selector.GetScalingType(sensor, channel)))
                        return false;
                }

                // A failed fit also stops the job before the next channel.
                if (!new CalibrationCalculator(channel, selector.GetTypeAlgorithm(sensor, channel)).CalculateCoefficients(coefficients, selector.GetCheckPoints(sensor, channel)))
                    return false;
            }
            return true;
        }

        [Fact]
        public async Task InputCalibration_AllChannels_WritesTheCalculatedCoefficients()
        {
            var device = await DeviceTests.Connect();
            var voltage = Sensor(device, "U");
            // Volts measured per channel at each of the two points.
            var measured = new Dictionary<string, double[]> { { "AI1", new[] { 1.01, 9.03 } }, { "AI2", new[] { 0.99, 8.97 } } };

            Assert.True(await CalibrateInputs(device, voltage, Resources.AllChannels, (channel, point) => measured[channel][point]));
            await WriteResults(device, voltage, Resources.AllChannels);

            // y = a·x + b through (1010, 1) and (9030, 9), x being the measured volts scaled into the signal range
            var coefficients = Selector(device).GetCalibrationCoefficients(voltage, "AI1");
            // 8/8020 ≈ 0.0009975 and 1 − 1010·8/8020 ≈ −0.00748.
            AssertClose(new[] { 8.0 / 8020, 1 - 1010 * 8.0 / 8020 }, coefficients.Select(c => (double)c.Value));
            Assert.All(coefficients, c => Assert.True(c.WasSet));
            var calculated = coefficients.Select(c => (double)c.Value).ToArray();
            // Checks that the values written are the ones the device gives back.
            AssertClose(calculated, await ReadFromDevice(device, voltage, "AI1"));
            Assert.True(Selector(device).GetCalibrationCoefficients(voltage, "AI2").All(c => c.WasSet));
        }

        [Fact]
        public async Task InputCalibration_OneChannel_FlagsACoefficientOutsideItsErrorAndKeepsTheDeviceValues()
        {
            var device = await DeviceTests.Connect();
            var voltage = Sensor(device, "U");
            var coefficients = Selector(device).GetCalibrationCoefficients(voltage, "AI1");
            coefficients[0].Value = 0.00102;
            coefficients[1].Value = 0.01;
            // The coefficients are preloaded on the device with a = 0.00102 and b = 0.01, so the
            // later restore has known values to keep.
            Assert.True(await new CalibrationSetter(device, "AI1", "Container system rule").SetCalibrationCoefficients(coefficients));

            // The fit through (1500, 1) and (9000, 9) gives a = 8/7500 ≈ 0.00107 and b = 1 −
            // 1500·a = −0.6. Only b is expected to be flagged.
            Assert.True(await CalibrateInputs(device, voltage, "AI1", (channel, point) => new[] { 1.5, 9.0 }[point]));
            Assert.Equal(new[] { false, true }, coefficients.Select(c => c.IsError));
            // Because b is flagged, WriteResults restores instead of setting, and the device keeps
            // 0.00102 and 0.01.
            await WriteResults(device, voltage, "AI1");

            AssertClose(new[] { 0.00102, 0.01 }, await ReadFromDevice(device, voltage, "AI1"));
        }

        [Fact]
        public async Task InputCalibration_MeasuringCase_ScalesResistanceAndLinearSignals()
        {
            var device = await DeviceTests.Connect();
            var resistance = Sensor(device, "R");
            // s = v·a/(b − v) with the default a = 1000, b = 2000: 100 Ω is 1000/19, 1000 Ω is 1000
            Assert.True(await CalibrateInputs(device, resistance, "AI1", (channel, point) => new[] { 100.0, 1000.0 }[point], point => new[] { 101.0, 1002.0 }[point]));
            var coefficients = Selector(device).GetCalibrationCoefficients(resistance, "AI1");
            // X holds the scaled measurement, while Y takes the entered values instead of the
            // points' values.
            AssertClose(new[] { 1000.0 / 19, 1000 }, coefficients.Select(c => c.XValue));
            Assert.Equal(new[] { 101.0, 1002 }, coefficients.Select(c => c.YValue));
            Assert.All(coefficients, c => Assert.False(c.IsError));

            var voltage = Sensor(device, "U");
            Assert.True(await CalibrateInputs(device, voltage, "AI2", (channel, point) => new[] { 1.0, 9.0 }[point], point => new[] { 1.02, 9.01 }[point]));
            // Voltage scales linearly: 1 V and 9 V become 1000 and 9000.
            AssertClose(new[] { 1000.0, 9000 }, Selector(device).GetCalibrationCoefficients(voltage, "AI2").Select(c => c.XValue));
        }

        [Fact]
        public async Task OutputCalibration_DrivesTheScaledPointsAndFitsTheEnteredValues()
        {
            var device = await DeviceTests.Connect();
            var selector = Selector(device, IOType.Outputs);
            var current = Sensor(device, "I", IOType.Outputs);
            var signalSetting = selector.GetSignalSetting(current, "AO1");
            var coefficients = selector.GetCalibrationCoefficients(current, "AO1");
            var points = selector.GetCurrentChannel(current, "AO1").CalibrationAlgorithm.CalibrationPoints;
            // Output channels are initialized with their own list of settings from the selector.
            await Prepare(device, current, "AO1", selector.GetChannelSettingsToInitializeForOutputs(current, "AO1"), IOType.Outputs);

            var driven = new List<object>();
            var entered = new[] { 4.02, 19.9 };
            for (var i = 0; i < points.Count; i++)
            {
                var measurer = new CalibrationSignalMeasurer(device, current, "AO1", IOType.Outputs);
                Assert.True(await measurer.SetSignal(signalSetting, coefficients, i, points[i], selector.GetScalingType(current, "AO1")));
                // Reads the setting the device was driven with, before the meter reading is
                // entered.
                driven.Add((await device.ReadParameters(new[] { signalSetting })).Values.Single());
                // For outputs X is the entered meter reading, and Y comes from the point.
                coefficients[i].XValue = entered[i];
            }

            // 4..20 mA drives the codes 4000..20000
            Assert.Equal(new object[] { 4000f, 20000f }, driven);
            Assert.True(new CalibrationCalculator("AO1", selector.GetTypeAlgorithm(current, "AO1")).CalculateCoefficients(coefficients, selector.GetCheckPoints(current, "AO1")));
            // The fit through (4.02, 4) and (19.9, 20) gives a = 16/15.88 ≈ 1.00756 and b = 4 −
            // 4.02·a.
            AssertClose(new[] { 16 / 15.88, 4 - 4.02 * 16 / 15.88 }, coefficients.Select(c => (double)c.Value));
        }

        [Fact]
        public async Task PointsCalibration_AcceptsTheResultCodes0And11Only()
        {
            var device = await DeviceTests.Connect();
            var registers = device.CalibrationTree.PointsInputs.Registers;
            var channelRegister = registers.First(r => r.Type == "channel");
            var pointRegister = registers.First(r => r.Type == "point");
            var measurer = new PointsCalibrationSignalMeasurer(device);

            Assert.True(await measurer.SetSignal(channelRegister, 2));
            // The channel number is read back as unsigned.
            Assert.Equal(2u, (await device.ReadParameters(new[] { channelRegister })).Values.Single());
            Assert.True(await measurer.SetSignal(pointRegister, device.CalibrationTree.PointsInputs.Points[0].Code));
            Assert.True(await measurer.GetSignal(pointRegister));
            // The point register's value in the shipped description is 0, which is an accepted
            // result code.
            Assert.Equal(0, pointRegister.Value);

            Measure(pointRegister, 11);
            Assert.True(await measurer.GetSignal(pointRegister));
            Assert.Equal(11, pointRegister.Value);

            Measure(pointRegister, 5);
            // A code other than 0 or 11 is expected to throw, not to return false.
            await Assert.ThrowsAsync<UnsupportedRegisterCodeException>(() => measurer.GetSignal(pointRegister));
        }

        [Fact]
        public async Task ViewCoefficients_ReadsWhatTheDeviceHolds()
        {
            var device = await DeviceTests.Connect();
            var resistance = Sensor(device, "R");
            var coefficients = Selector(device).GetCalibrationCoefficients(resistance, "AI2");
            coefficients[0].Value = 1010.5;
            coefficients[1].Value = 1990.25;
            // Preloads R's AI2 coefficients with a = 1010.5 and b = 1990.25.
            Assert.True(await new CalibrationSetter(device, "AI2", "Container system rule").SetCalibrationCoefficients(coefficients));

            AssertClose(new[] { 1010.5, 1990.25 }, await ReadFromDevice(device, resistance, "AI2"));
            // U's AI2 still reads 0.000998 and 0.004, so the write reached only R's coefficients
            // for that channel.
            AssertClose(new[] { 0.000998, 0.004 }, await ReadFromDevice(device, Sensor(device, "U"), "AI2"));
        }

        [Fact]
        public async Task SignalChecking_ThenRestore_PutsBackTheSettingsAndTheCoefficientsNotWritten()
        {
            var device = await DeviceTests.Connect();
            var voltage = Sensor(device, "U");
            var selector = Selector(device);
            var held = new Dictionary<string, double[]>();
            foreach (var channel in new[] { "AI1", "AI2" })
            {
                var settings = selector.GetChannelSettings(voltage, channel);
                // Every setting is set to 7 and the coefficients are recorded, so the restore has
                // values that differ from what initialization writes.
                settings.ForEach(s => s.Value = 7);
                await device.WriteParameters(settings);
                held[channel] = await ReadFromDevice(device, voltage, channel);
            }
            Assert.True(await CalibrateInputs(device, voltage, Resources.AllChannels, (channel, point) => new[] { 1.0, 9.0 }[point]));
            // AI1's coefficients are written; AI2 keeps the initialized ones, changed and not accepted
            await WriteResults(device, voltage, "AI1");
            var written = selector.GetCalibrationCoefficients(voltage, "AI1").Select(c => (double)c.Value).ToArray();

            var signal = selector.GetSignal(voltage, "AI2");
            Measure(signal, 3.25);
            // CheckSignal is expected both to return the reading and to store it on the signal.
            Assert.Equal(3.25f, await new CalibrationSignalMeasurer(device, voltage, "AI2", IOType.Inputs).CheckSignal(signal));
            Assert.Equal(3.25f, signal.Value);

            // One restore for all channels is expected to put back the settings of both channels.
            // It keeps AI1's written coefficients and returns AI2's to the values held before.
            await Restorer.GetInstance(device, IOType.Inputs, voltage, Resources.AllChannels).Restore();
            foreach (var channel in new[] { "AI1", "AI2" })
            {
                var settings = selector.GetChannelSettings(voltage, channel);
                // Converted to double because the settings come back as unsigned or float.
                Assert.All((await device.ReadParameters(settings)).Values, v => Assert.Equal(7.0, Convert.ToDouble(v)));
                AssertClose(channel == "AI1" ? written : held[channel], await ReadFromDevice(device, voltage, channel));
            }

            // a later calibration's Restorer puts back its own channel, not the first one's
            var resistance = Sensor(device, "R");
            var own = await ReadFromDevice(device, resistance, "AI2");
            await Prepare(device, resistance, "AI2", selector.GetChannelSettings(resistance, "AI2"));
            // The restorer is fetched for R and AI2; it is expected to restore that calibration's
            // backup, not the earlier one for U.
            await Restorer.GetInstance(device, IOType.Inputs, resistance, "AI2").Restore();
            AssertClose(own, await ReadFromDevice(device, resistance, "AI2"));
        }

        [Fact]
        public async Task Selector_ListsChannelsSumsTimeoutsAndPicksScalingAndMask()
        {
            var device = await DeviceTests.Connect();
            var selector = Selector(device);
            var voltage = Sensor(device, "U");
            Assert.Equal(new[] { "AI1", "AI2" }, selector.GetChannelsList(voltage, Resources.AllChannels));
            Assert.Equal(new[] { "AI2" }, selector.GetChannelsList(voltage, "AI2"));
            // 200 is the timeout setting read back as 200u in DeviceTests; the total also includes
            // the 1000.
            Assert.Equal(1000 + 200, selector.GetTimeout(selector.GetChannelSettings(voltage, "AI1")));
            // A channel missing from the tree gives the algorithm enum's zero value.
            Assert.Equal(0, (int)selector.GetTypeAlgorithm(voltage, "AI9"));
            Assert.Equal(new[] { ScalingType.LinearCharacteristic, ScalingType.Resistance, ScalingType.None },
                new[] { "U", "R", "TCJ" }.Select(name => selector.GetScalingType(Sensor(device, name), "AI1")).ToArray());
            var masks = new TargetSignalMaskSelector(device.CalibrationTree, IOType.Inputs);
            // Each sensor has its own mask, and outputs have a selector of their own.
            Assert.Equal(new[] { "N3", "N1" }, new[] { "U", "TCJ" }.Select(name => masks.GetMask(Sensor(device, name))));
            Assert.Equal("N3", new TargetSignalMaskSelector(device.CalibrationTree, IOType.Outputs).GetMask(Sensor(device, "I", IOType.Outputs)));
        }

        [Fact]
        public async Task ErrorPaths_ReportFailedReadsWritesErrorCodesAndFits()
        {
            var device = await DeviceTests.Connect();
            var voltage = Sensor(device, "U");
            var selector = Selector(device);
            var signal = selector.GetSignal(voltage, "AI1");
            var coefficients = selector.GetCalibrationCoefficients(voltage, "AI1");
            var measurer = new CalibrationSignalMeasurer(device, voltage, "AI1", IOType.Inputs);

            // The description value "E12" is text and not a number, so the device hands it back as
            // text. The measurement then fails and keeps the code on the signal.
            Measure(signal, "E12");
            Assert.False(await measurer.GetSignal(signal, coefficients, 0, ScalingType.LinearCharacteristic));
            Assert.Equal("E12", signal.Value);

            var badSetting = selector.GetChannelSettings(voltage, "AI1")[1];
            badSetting.DefaultValue = "high";
            // A default value that is not a number makes initialization throw, naming the setting
            // in AdditionalData.
            var error = await Assert.ThrowsAsync<ChannelSettingsServiceException>(() => new CalibrationInitializer(device, "AI1", "Container system rule").InitializeChannelSettings(new[] { badSetting }));
            Assert.Contains(badSetting.Name, error.AdditionalData);

            coefficients[0].Value = "high";
            // The setter reports a coefficient that can't be written as false instead of throwing.
            Assert.False(await new CalibrationSetter(device, "AI1", "Container system rule").SetCalibrationCoefficients(coefficients));

            // Equal X values at every point leave the linear fit undetermined, so
            // CalculateCoefficients is expected to return false.
            coefficients.ForEach(c => c.XValue = 1000);
            Assert.False(new CalibrationCalculator("AI1", selector.GetTypeAlgorithm(voltage, "AI1")).CalculateCoefficients(coefficients, selector.GetCheckPoints(voltage, "AI1")));

            // a device that answers no value for a coefficient fails the backup rather than keeping 0
            var blank = await DeviceTests.Connect(d => d.Coefficients.Clear());
            await Assert.ThrowsAsync<CalibrationServiceException>(() => new CalibrationBackuper(blank, "AI1", "Container system rule").BackupCalibrationCoefficients(Selector(blank).GetCalibrationCoefficients(Sensor(blank, "U"), "AI1")));

            // Path now names a missing file, so the device can no longer read its description. The
            // measurement is expected to fail and the backup of the settings to throw. The next
            // Describe resets Path.
            DeviceDescription.Path = Path.Combine(Path.GetTempPath(), "NoSuchDevice.json");
            Assert.False(await measurer.GetSignal(signal, coefficients, 0, ScalingType.None));
            await Assert.ThrowsAsync<ChannelSettingsServiceException>(() => new CalibrationBackuper(device, "AI1", "Container system rule").BackupChannelSettings(selector.GetChannelSettings(voltage, "AI1")));
        }
    }
}

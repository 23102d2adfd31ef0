/*
 * Tests loading the shipped calibration archive into a CalibrationTree, and the services that
 * check and describe it. InstallShippedArchive is also called by DeviceTests, which needs the
 * archive in place before connecting. LoadShippedTree always installs the archive first, so each
 * test gets a fresh tree. The other tests cover metadata matching, language detection,
 * ReadWriteResult text and the value types.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Calibration.Configuration.CalibrationTree;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
using CalibrationUtilityTool.CommonObject.Services;
using CalibrationUtilityTool.CommonObject.ValueTypes;
using CalibrationUtilityTool.Config;
using CalibrationUtilityTool.Configurations;
using Xunit;

namespace CalibrationUtilityTool.Tests
{
    public class ConfigurationTests
    {
        public const string DeviceName = "TMC-8";

        /// <summary>
        /// Puts the calibration archive that the program ships where ZipManager looks for it, as
        /// the program does at start
        /// </summary>
        internal static void InstallShippedArchive()
        {
            Extractor.ExtractResources();
        }

        internal static CalibrationTree LoadShippedTree()
        {
            InstallShippedArchive();
            // The manager is built for "en" and finds the archive by device name, through
            // ZipManager's exact or template matching.
            return new CalibrationConfigurationManager("en").LookForConfiguration(DeviceName);
        }

        [Fact]
        public void ShippedArchive_GivesTheDeviceTree()
        {
            var tree = LoadShippedTree();
            Assert.Equal(DeviceName, tree.DeviceName.ParameterValue);
            Assert.Equal(new[] { "U", "R", "TCJ" }, tree.Inputs.Sensors.Select(s => s.SensorName));
            var channel = tree.Inputs.Sensors[0].Channels[1];
            Assert.Equal("AI2", channel.ChannelName.FullName);
            // The expected order of the settings is timeout, plain ChannelSetting, AinL, AinH;
            // DeviceTests relies on this order for the values it reads back.
            Assert.Equal(new[] { typeof(SensorTimeout), typeof(Calibration.Configuration.CalibrationTree.Base.ChannelSetting), typeof(AinL), typeof(AinH) }, channel.Settings.Select(s => s.GetType()));
            Assert.Equal(new[] { 1.0, 9.0 }, channel.CalibrationAlgorithm.CalibrationPoints.Select(p => p.Value));
            var b = channel.CalibrationAlgorithm.CalibrationCoefficients[1];
            // One tuple checks the coefficient's name, its access rule type and the third access
            // code parameter together.
            Assert.Equal(("b", "Container system rule", 2), (b.Name, b.AccessRule.Type, b.AccessRule.AccessParameter.AccessCode.Param3));
            // Compared to 12 decimal places, since 0.05 is not exact in binary.
            Assert.Equal(0.05, b.Error, 12);
            Assert.IsType<SignalSetting>(tree.Outputs.Sensors[0].Channels[0].Settings[0]);
            Assert.Equal(new[] { "channel", "point" }, tree.PointsInputs.Registers.Select(r => r.Type));
            // Loading the tree is also expected to unpack the archive's images.
            Assert.True(File.Exists(Path.Combine(Default.ImageTempPath, "U_reference.svg")));
        }

        [Fact]
        public void LinksValidator_AcceptsTheShippedTreeAndRejectsAMissingLink()
        {
            var tree = LoadShippedTree();
            Assert.True(LinksValidator.IsValid(tree));
            // Removing one output channel's name breaks a link, and the validator is expected to
            // notice it.
            tree.Outputs.Sensors[0].Channels[0].ChannelName = null;
            Assert.False(LinksValidator.IsValid(tree));
        }

        [Fact]
        public void AreDeviceMetaDataEqual_TreatsEmptyArchiveFieldsAsWildcards()
        {
            var manager = new CalibrationConfigurationManager("en");
            // Archive metadata with only a name matches a device that also has a firmware version
            // and a factory number. A different firmware version does not match, and null archive
            // metadata does not match either.
            var device = new DeviceMetaData { Name = DeviceName, FirmwareVersion = "1.2", FactoryNumber = "7" };
            Assert.True(manager.AreDeviceMetaDataEqual(new DeviceMetaData { Name = DeviceName }, device));
            Assert.False(manager.AreDeviceMetaDataEqual(new DeviceMetaData { Name = DeviceName, FirmwareVersion = "1.3" }, device));
            Assert.False(manager.AreDeviceMetaDataEqual(null, device));
        }

        [Fact]
        public void DeviceLanguage_IsRussianForACyrillicName()
        {
            var service = new DeviceLanguageRecognizeService();
            // A Cyrillic name gives "ru"; the Latin device name gives "en".
            Assert.Equal("ru", service.GetDeviceLanguage(new DeviceMetaData { Name = "Прибор-8" }));
            Assert.Equal("en", service.GetDeviceLanguage(new DeviceMetaData { Name = DeviceName }));
        }

        [Fact]
        public void ReadWriteResult_ListsTheMessageAndTheFailedParameters()
        {
            var failed = new[] { new Parameter("AI1 signal low", ElementType.Float, null, 0f, null) };
            var result = new ReadWriteResult(new Parameter[0], failed, ReadWriteStatus.Failed, "Write failed");
            // Expects the message, then each failed parameter's name, each followed by
            // Environment.NewLine.
            Assert.Equal($"Write failed{Environment.NewLine}AI1 signal low{Environment.NewLine}", result.GetFailedParameterList());
        }

        [Fact]
        public void ValueTypes_EqualEnumValuesHashAlikeAndNegativeFixPointsPrintTheirValue()
        {
            // The local function builds two separate but equal instances, so the set keeps one
            // only if Equals and GetHashCode agree.
            EnumValue Switch() => new EnumValue(new[] { new CommonObject.ValueTypes.Enum("Off", 0), new CommonObject.ValueTypes.Enum("On", 1) }, new CommonObject.ValueTypes.Enum("On", 1));
            Assert.Single(new HashSet<EnumValue> { Switch(), Switch() });

            var culture = CultureInfo.CurrentCulture;
            // The invariant culture makes the decimal separator a dot. The culture is restored in
            // finally so that later tests on this thread don't run with it.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                // The expected text reads FixPoint as mantissa × 10^exponent: −12345 with −2 is
                // −123.45. The −0.12 and −0.005 cases check that the minus sign and the leading
                // zeros survive when the whole part is zero.
                Assert.Equal(new[] { "-123.45", "-0.12", "-0.005" }, new[] { new FixPoint(-12345, -2), new FixPoint(-12, -2), new FixPoint(-5, -3) }.Select(f => f.ToString()));
            }
            finally { CultureInfo.CurrentCulture = culture; }
        }
    }
}

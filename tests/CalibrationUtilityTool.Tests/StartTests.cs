/*
 * Checks that the parameters object survives a JSON round trip with its serial-port settings
 * subtype intact, and that command-line parsing sets the embedded flag and password.
 */
using System.IO.Ports;
using CalibrationUtilityTool.Common;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonTools.Serialization;
using CalibrationUtilityTool.Interaction;
using CommandLine;
using Xunit;

namespace CalibrationUtilityTool.Tests
{
    public class StartTests
    {
        [Fact]
        public void AppParameters_WrittenByTheHost_ReadBackWithCultureAndSerialSettings()
        {
            var written = new AdjustmentParametersInfo
            {
                Culture = "en-US",
                CommunicationSettings = new SerialPortDeviceCommunicationSettings("COM3", 19200, Parity.Even, 8, StopBits.One, "COM3")
            };
            // The same known-type list goes to both the serializer and the deserializer, so the
            // abstractly typed settings property can come back as its concrete class.
            var text = Serialization.SerializeJson(written, AdjustmentParametersInfo.KnownType);

            var info = (AdjustmentParametersInfo)Serialization.DeserializeJson(text, typeof(AdjustmentParametersInfo), AdjustmentParametersInfo.KnownType);
            // IsType fails unless the exact subtype is returned, then hands it back already cast.
            var settings = Assert.IsType<SerialPortDeviceCommunicationSettings>(info.CommunicationSettings);
            // Comparing two tuples checks all four values in one assertion.
            Assert.Equal(("en-US", "COM3", 19200, Parity.Even), (info.Culture, settings.Address, settings.BaudRate, settings.Parity));
        }

        [Fact]
        public void CommandLine_ParsedAsTheMainWindowDoes()
        {
            var options = new Parser().ParseArguments<CommandLineOptions>(new[] { @"C:\Program\CalibrationUtilityTool.exe", "--embedded", "--password", "1234" }).Value;
            Assert.True(options.IsEmbedded);
            Assert.Equal("1234", options.Password);
            // Without --embedded, IsEmbedded must stay false.
            Assert.False(new Parser().ParseArguments<CommandLineOptions>(new[] { @"C:\Program\CalibrationUtilityTool.exe" }).Value.IsEmbedded);
        }
    }
}

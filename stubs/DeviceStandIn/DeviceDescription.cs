// Stand-in for the measuring device: the description of the simulated device, read from a JSON file.
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization;
using CalibrationUtilityTool.CommonTools.Serialization;

namespace DeviceStandIn
{
    /// <summary>
    /// What the simulated device is and what it measures: its identity and password, the values
    /// of its input signal registers, the codes of its status registers and the calibration
    /// coefficients it holds.
    /// </summary>
    [DataContract]
    public class DeviceDescription
    {
        /// <summary>
        /// The description file: the setting "DeviceDescriptionPath" of the program, else the file
        /// beside the stand-in.
        /// </summary>
        public static string Path { get; set; } = ConfigurationManager.AppSettings["DeviceDescriptionPath"]
            ?? System.IO.Path.Combine(System.IO.Path.GetDirectoryName(new System.Uri(typeof(DeviceDescription).Assembly.CodeBase).LocalPath), "DeviceDescription.json");

        [DataMember] public string Dev { get; set; }
        [DataMember] public string Ver { get; set; }
        [DataMember] public string Id { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public List<RegisterValue> Signals { get; set; }
        [DataMember] public List<RegisterValue> StatusRegisters { get; set; }
        [DataMember] public List<CoefficientValue> Coefficients { get; set; }

        public static DeviceDescription Read()
        {
            return (DeviceDescription)Serialization.DeserializeJson(File.ReadAllText(Path), typeof(DeviceDescription), new System.Type[0]);
        }
    }

    [DataContract]
    public class RegisterValue
    {
        [DataMember] public ushort Register { get; set; }

        /// <summary>
        /// A number, or the text of an error code
        /// </summary>
        [DataMember] public object Value { get; set; }
    }

    /// <summary>
    /// A coefficient of the device's store: the access code that selects it and its value
    /// </summary>
    [DataContract]
    public class CoefficientValue
    {
        [DataMember] public uint AccessCode { get; set; }
        [DataMember] public float Value { get; set; }
    }
}

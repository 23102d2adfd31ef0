using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calibration.Configuration.CalibrationTree
{
    /// <summary>
    /// Kind of sensor a group of channels is calibrated for
    /// </summary>
    [DataContract]
    public class Sensor
    {
        /// <summary>
        /// Short code, e.g. "U", "R" or "TCJ"
        /// </summary>
        [DataMember]
        public string SensorName { get; set; }

        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string Unit { get; set; }

        /// <summary>
        /// Decimal places shown
        /// </summary>
        [DataMember]
        public int? Accuracy { get; set; }

        [DataMember]
        public object MaxLimit { get; set; }

        [DataMember]
        public object LowLimit { get; set; }

        [DataMember]
        public CalibrationSchemes CalibrationSchemes { get; set; }

        [DataMember]
        public List<Channel> Channels { get; set; }
    }

    /// <summary>
    /// Wiring images of the calibration cases, relative to the unpacked images
    /// </summary>
    [DataContract]
    public class CalibrationSchemes
    {
        [DataMember]
        public string ReferenceSignalSchemePath { get; set; }

        [DataMember]
        public string MeasuringSignalSchemePath { get; set; }
    }
}

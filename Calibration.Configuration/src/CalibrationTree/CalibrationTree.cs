using System.Collections.Generic;
using System.Runtime.Serialization;
using Calibration.Configuration.CalibrationTree.PointsInputsCalibration;

namespace Calibration.Configuration.CalibrationTree
{
    /// <summary>
    /// Calibration tree of a device: its name, the main measuring timeout and the calibratable
    /// inputs, outputs and point inputs; a part the device lacks is null.
    /// </summary>
    [DataContract]
    public class CalibrationTree
    {
        [DataMember]
        public DeviceName DeviceName { get; set; }

        [DataMember]
        public MainTimeout MainTimeout { get; set; }

        [DataMember]
        public SensorGroup Inputs { get; set; }

        [DataMember]
        public SensorGroup Outputs { get; set; }

        [DataMember]
        public PointsInputs PointsInputs { get; set; }
    }

    [DataContract]
    public class DeviceName
    {
        [DataMember]
        public string ParameterValue { get; set; }
    }

    [DataContract]
    public class MainTimeout
    {
        /// <summary>
        /// Milliseconds to wait before a signal is measured
        /// </summary>
        [DataMember]
        public int Value { get; set; }
    }

    /// <summary>
    /// The inputs or the outputs of a device
    /// </summary>
    [DataContract]
    public class SensorGroup
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<Sensor> Sensors { get; set; }
    }
}

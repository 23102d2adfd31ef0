using System.Collections.Generic;
using System.Runtime.Serialization;
using Calibration.Configuration.CalibrationTree.Base;
using Calibration.Configuration.CalibrationTree.ContainerSystem;

namespace Calibration.Configuration.CalibrationTree
{
    [DataContract]
    public class Channel
    {
        [DataMember]
        public ChannelName ChannelName { get; set; }

        [DataMember]
        public Signal Signal { get; set; }

        [DataMember]
        public List<ChannelSetting> Settings { get; set; }

        [DataMember]
        public CalibrationAlgorithm CalibrationAlgorithm { get; set; }
    }

    [DataContract]
    public class ChannelName
    {
        [DataMember]
        public string FullName { get; set; }
    }

    /// <summary>
    /// How a channel is calibrated: the formula number, the points to measure and one coefficient
    /// for each point.
    /// </summary>
    [DataContract]
    public class CalibrationAlgorithm
    {
        [DataMember]
        public int Formula { get; set; }

        [DataMember]
        public List<CalibrationPoint> CalibrationPoints { get; set; }

        [DataMember]
        public List<CalibrationCoefficient> CalibrationCoefficients { get; set; }
    }

    [DataContract]
    public class CalibrationPoint
    {
        /// <summary>
        /// Reference value of the point
        /// </summary>
        [DataMember]
        public double Value { get; set; }
    }

    /// <summary>
    /// Calibration coefficient of a channel, reached on the device through its access rule
    /// </summary>
    [DataContract]
    public class CalibrationCoefficient : Parameter
    {
        /// <summary>
        /// Largest deviation from the default value that the calculated value may have
        /// </summary>
        [DataMember]
        public double Error { get; set; }

        public bool IsError { get; set; }

        /// <summary>
        /// Measured value of the calibration point
        /// </summary>
        public double XValue { get; set; }

        /// <summary>
        /// Reference value of the calibration point
        /// </summary>
        public double YValue { get; set; }

        /// <summary>
        /// The calculated value was written to the device
        /// </summary>
        public bool WasSet { get; set; }

        [DataMember]
        public ContainerSystemParameter AccessRule { get; set; }
    }
}

using System.Collections.Generic;
using System.Runtime.Serialization;
using Calibration.Configuration.CalibrationTree.Base;

namespace Calibration.Configuration.CalibrationTree.PointsInputsCalibration
{
    /// <summary>
    /// Inputs that the device calibrates itself, point by point: the channels, the equipment to
    /// connect, the points and the registers that select channel and point.
    /// </summary>
    [DataContract]
    public class PointsInputs
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public PointsChannel Channel { get; set; }

        [DataMember]
        public List<SensorEquipment> Sensors { get; set; }

        [DataMember]
        public List<SensorPoint> Points { get; set; }

        [DataMember]
        public List<Register> Registers { get; set; }
    }

    [DataContract]
    public class PointsChannel
    {
        [DataMember]
        public string ChannelName { get; set; }

        /// <summary>
        /// Channel numbers written to the channel register
        /// </summary>
        [DataMember]
        public List<int> Values { get; set; }
    }

    [DataContract]
    public class SensorEquipment
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string EquipmentValue { get; set; }

        [DataMember]
        public string FullNameEquipmentValue { get; set; }

        [DataMember]
        public string FullNameValue { get; set; }

        [DataMember]
        public string UnitValue { get; set; }
    }

    [DataContract]
    public class SensorPoint
    {
        /// <summary>
        /// Code written to the point register
        /// </summary>
        [DataMember]
        public int Code { get; set; }

        /// <summary>
        /// Nominal value of the point
        /// </summary>
        [DataMember]
        public int Name { get; set; }

        /// <summary>
        /// Name of the <see cref="SensorEquipment"/> the point is set with
        /// </summary>
        [DataMember]
        public string Sensor { get; set; }

        [DataMember]
        public SensorPointType Type { get; set; }

        [DataMember]
        public string Image { get; set; }
    }

    public enum SensorPointType
    {
        Shared,
        PerChannel,
        ResistanceMin
    }

    /// <summary>
    /// Register of the point calibration; Type is "channel" or "point"
    /// </summary>
    [DataContract]
    public class Register : Parameter
    {
    }
}

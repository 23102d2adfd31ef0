using System.Runtime.Serialization;
using Calibration.Configuration.Communications;

namespace Calibration.Configuration.TreeNodes
{
    /// <summary>
    /// A tree node that stands for one device parameter: its value type, its values and where the
    /// device keeps it. A node without Communication is not read from or written to the device.
    /// </summary>
    [DataContract]
    public class Parameter
    {
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Kind of the node, e.g. the service type of an access rule
        /// </summary>
        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Name of a <see cref="DataTypes.ConfigValueType"/>
        /// </summary>
        [DataMember]
        public string ValueType { get; set; }

        [DataMember]
        public object Value { get; set; }

        [DataMember]
        public object DefaultValue { get; set; }

        /// <summary>
        /// Value read from the device before calibration, to be written back on restore
        /// </summary>
        [DataMember]
        public object BackupValue { get; set; }

        [DataMember]
        public ModbusCommunication Communication { get; set; }
    }
}

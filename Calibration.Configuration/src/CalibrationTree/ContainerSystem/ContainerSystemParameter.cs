using System.Runtime.Serialization;
using Calibration.Configuration.CalibrationTree.Base;

namespace Calibration.Configuration.CalibrationTree.ContainerSystem
{
    /// <summary>
    /// Access rule of a coefficient kept by the container system: the code that selects the
    /// coefficient before it is read or written.
    /// </summary>
    [DataContract]
    public class ContainerSystemParameter : Parameter
    {
        [DataMember]
        public AccessParameter AccessParameter { get; set; }
    }

    [DataContract]
    public class AccessParameter
    {
        [DataMember]
        public AccessCode AccessCode { get; set; }
    }

    [DataContract]
    public class AccessCode
    {
        [DataMember]
        public int Param1 { get; set; }

        [DataMember]
        public int Param2 { get; set; }

        [DataMember]
        public int Param3 { get; set; }
    }
}

using System.Runtime.Serialization;
using Calibration.Configuration.CalibrationTree.Base;

namespace Calibration.Configuration.CalibrationTree
{
    /// <summary>
    /// Time in milliseconds the sensor needs to settle, added to the main timeout
    /// </summary>
    [DataContract(Namespace = "")]
    public class SensorTimeout : ChannelSetting
    {
    }

    /// <summary>
    /// Upper end of the channel's signal range
    /// </summary>
    [DataContract(Namespace = "")]
    public class AinH : ChannelSetting
    {
    }

    /// <summary>
    /// Lower end of the channel's signal range
    /// </summary>
    [DataContract(Namespace = "")]
    public class AinL : ChannelSetting
    {
    }

    /// <summary>
    /// Signal that an output channel drives
    /// </summary>
    [DataContract(Namespace = "")]
    public class SignalSetting : ChannelSetting
    {
    }

    /// <summary>
    /// Signal that an input channel measures
    /// </summary>
    [DataContract]
    public class Signal : Parameter
    {
    }
}

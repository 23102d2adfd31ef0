using System.Runtime.Serialization;

namespace Calibration.Configuration.CalibrationTree.Base
{
    /// <summary>
    /// Parameter of the calibration tree
    /// </summary>
    [DataContract]
    public class Parameter : TreeNodes.Parameter
    {
    }

    /// <summary>
    /// Setting of a channel; the tree names its kind with a type hint
    /// </summary>
    [DataContract]
    [KnownType(typeof(SensorTimeout))]
    [KnownType(typeof(AinH))]
    [KnownType(typeof(AinL))]
    [KnownType(typeof(SignalSetting))]
    public class ChannelSetting : Parameter
    {
    }
}

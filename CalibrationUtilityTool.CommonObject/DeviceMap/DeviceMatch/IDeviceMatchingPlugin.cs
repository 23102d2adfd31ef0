/*
 * One matching entry that links an identity string to the name of a calibrator or editor plugin.
 */
namespace CalibrationUtilityTool.CommonObject.DeviceMap.DeviceMatch
{
    using CalibrationUtilityTool.CommonObject.Type;

    public interface IDeviceMatchingPlugin
    {
        string Identity { get; }

        TypePlugin PluginType { get; }

        string PluginName { get; }
    }
}

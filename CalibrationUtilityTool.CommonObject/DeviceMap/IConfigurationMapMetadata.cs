/*
 * Metadata describing a configuration map by protocol, device and description.
 */
namespace CalibrationUtilityTool.CommonObject.DeviceMap
{
    public interface IConfigurationMapMetadata
    {
        string ProtocolType { get; }

        string Dev { get; }

        string Description { get; }
    }
}

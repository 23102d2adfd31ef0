/*
 * Summary of a device map that is passed to LoadMapDataAsync to get the full map.
 */
namespace CalibrationUtilityTool.CommonObject.DeviceMap
{
    public interface IDeviceMapHeader
    {
        int Id { get; }

        string Name { get; }

        string Protocol { get; }

        string Dev { get; }

        string Description { get; }

        object Bundle { get; }

    }
}

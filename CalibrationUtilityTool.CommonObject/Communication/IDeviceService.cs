/*
 * Named service that a device communication exposes through its AvailableServices dictionary.
 */
namespace CalibrationUtilityTool.CommonObject.Communication
{
    public interface IDeviceService
    {
        string Name { get; }
    }
}

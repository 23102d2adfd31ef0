/*
 * Builds device matching plugin entries from a sequence of raw strings.
 */
namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{
    using System.Collections.Generic;

    using CalibrationUtilityTool.CommonObject.DeviceMap.DeviceMatch;

    public interface ICreatorMatch
    {
        IEnumerable<IDeviceMatchingPlugin> GetMatchData(IEnumerable<string> data);
    }
}

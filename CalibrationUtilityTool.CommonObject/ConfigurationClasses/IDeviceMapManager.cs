/*
 * Lists device map headers and loads or saves the full configuration maps behind them.
 */
namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using CalibrationUtilityTool.CommonObject.DeviceMap;

    public interface IDeviceMapManager
    {
        IEnumerable<IDeviceMapHeader> GetDeviceMappings();

        Task<IConfigurationMap> LoadMapDataAsync(IDeviceMapHeader config);

        /// <summary>
        /// Saving returns each resulting map paired with a string key.
        /// </summary>
        Task<IEnumerable<KeyValuePair<string, IConfigurationMap>>> SaveMapDataAsync(IEnumerable<string> data);
    }
}

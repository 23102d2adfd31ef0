/*
 * Device service that also resolves plugin names and exposes its matching entries as an indexed
 * list.
 */
namespace CalibrationUtilityTool.CommonObject.Services
{
    using System.Collections.Generic;

    using CalibrationUtilityTool.CommonObject.Communication;
    using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
    using CalibrationUtilityTool.CommonObject.DeviceMap.DeviceMatch;

    public interface IDevMatchingService : IDeviceService, IDeviceMatchingService
    {
        /// <summary>
        /// Uses a list of pairs rather than a dictionary, so entry order is kept.
        /// </summary>
        IReadOnlyList<KeyValuePair<int, IDeviceMatchingPlugin>> Items { get; }
    }
}

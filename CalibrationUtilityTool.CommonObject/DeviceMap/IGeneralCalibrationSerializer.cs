/*
 * Declares what a calibration serializer offers callers: an awaitable update of calibration files
 * from string data, plus lookups for container ids, a device-matching service and int-keyed sensor
 * ranges.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject.Type;
using CalibrationUtilityTool.CommonObject.Services;

namespace CalibrationUtilityTool.CommonObject.DeviceMap
{
    public interface IGeneralCalibrationSerializer
    {
        Task UpdateCalibrationsFiles(IEnumerable<string> data);

        IEnumerable<int> GetAvailableCalibContainerIds();

        IDevMatchingService GetDevMatchService();

        IDictionary<int, SensRangeInf> GetDevTypeSensorReg();
    }
}

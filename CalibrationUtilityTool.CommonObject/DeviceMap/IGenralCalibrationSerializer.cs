using CalibrationUtilityTool.CommonObject.Services;
using CalibrationUtilityTool.CommonObject.Type;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalibrationUtilityTool.CommonObject.DeviceMap
{
    public interface IGenralCalibrationSerializer
    {
        Task UpdateCalibrationsFiles(IEnumerable<string> data);

        IEnumerable<int> GetAvailableCalibContainerIds();

        IDevMatchingService GetDevMatchService();

        IDictionary<int, SensRangeInf> GetDevTypeSensorReg();
    }
}

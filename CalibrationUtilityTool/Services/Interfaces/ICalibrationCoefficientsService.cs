using System.Collections.Generic;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree.Base;

namespace CalibrationUtilityTool.Services.Interfaces
{
    public interface ICalibrationCoefficientsService
    {
        Task BackupDataAsync(IEnumerable<Parameter> parameters);

        Task RestoreDataAsync(IEnumerable<Parameter> parameters);

        Task InitializeAsync(IEnumerable<Parameter> parameters);

        Task SetDataAsync(IEnumerable<Parameter> parameters);

        Task ReadDataAsync(IEnumerable<Parameter> parameters);
    }
}

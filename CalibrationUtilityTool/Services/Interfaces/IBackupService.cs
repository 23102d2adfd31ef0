using System.Collections.Generic;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject.Communication;

namespace CalibrationUtilityTool.Services.Interfaces
{
    public interface IBackupService
    {
        Task<Dictionary<CommonObject.ConfigurationClasses.Parameter, object>> SaveDataAsync(IEnumerable<Parameter> parameters);

        Task<ReadWriteResult> RestoreDataAsync(IEnumerable<Parameter> parameters);
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject.Communication;

namespace CalibrationUtilityTool.Services.Interfaces
{
    public interface IInitializationService
    {
        Task<ReadWriteResult> InitializeAsync(IEnumerable<Parameter> parameters);
    }
}

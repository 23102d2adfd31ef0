using System.Collections.Generic;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree.Base;

namespace CalibrationUtilityTool.Services.Interfaces
{
    public interface IChannelSettingsService
    {
        Task InitializeChannelSettingsAsync(IEnumerable<Parameter> parameters);

        Task BackupChannelSettingsAsync(IEnumerable<Parameter> parameters);

        Task RestoreChannelSettingsAsync(IEnumerable<Parameter> parameters);
    }
}
